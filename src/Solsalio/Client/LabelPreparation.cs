/*
 * Prepares and prints three kinds of labels on three tabs: dosing labels, inventory labels and
 * drug-screen (UA) labels. Display picks an entry mode from the argument count and runs InitForm
 * to load combos, dates and instruction text from preferences. FillLabelSheet then builds a grid
 * of numbered radio buttons for the starting position on the current printer layout.
 * btnPrintLabels_Click reads that position and the active tab's fields. It calls PrintLabels,
 * which prepares rows through LabelPrinter and then prints a report, or it creates and prints one
 * drug-screen sample per patient. Shared fields carry the patient, printer, label type and the
 * isloading flag, and every service call blocks on Task.Run(...).Result.
 */
using System; 
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX.EditControls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.DrugScreen.DrugScreens;
using Tortara.Framework.WebAPI.Core.Shared;
using appObject = Tortara.Framework.Common.Forms.App;
using mainForm = Solsalio.Client.MainForm;
using commonForms = Solsalio.Common.Forms.Common;
using MethEnumerators = Solsalio.Common.MethEnumerators;
using methCommon = Tortara.Framework.Common.CommonMethods;
using methCommonForms = Tortara.Framework.Common.Forms.CommonMethods;
using methError = Tortara.Framework.Common.Error;
using Tortara.Framework.Common.Forms;

namespace Solsalio.Client
{
	internal class LabelPreparation : MethCenteredSDIChildDoc, ISolsalioForm
	{
		#region private objects
		private NTabControl TCLabelPreparation;
		private TabPage tbpDosingLabels;
		private TabPage tbpInventoryLabels;
		private TabPage tbpDrugScreenLabels;
		private NButton btnClose;
		private NGroupBox grpDosing;		
		private NJanusCalendar dteDispenseEndDate;
		private NJanusCalendar dteTakeOnAfterDate;		
		private NLabel lblDispenseEndDate;
		private NLabel lblTakeOnAfterDate;
		private NLabel lblDispenseStartDate;
		private NGroupBox grpPrint;
		private NRadioButton radIndividualPatientLabel;
		private NCheckBox chkIncludeAbsent;
		private NRadioButton radAllPatients;
		private NGroupBox grpIndividualPatientLabelInfo;
		private NSimpleTextBox txtPatientId;
		private NSimpleTextBox txtCurrentDosage;
		private NSimpleTextBox txtDoseNumber;
		private NButton btnPatientId;
		/// <summary>
		/// Passed to PrintLabels as pbDeleteAllLabels. True builds fresh preparation rows, and
		/// false only inserts padding rows. DisplayForAllLabels sets it true,
		/// DisplayForLabelSelection sets it false, and DisplayForPatientLabel takes it from its
		/// caller.
		/// </summary>
		private bool mbDeletePreparation;		
		private NJanusCalendar dteDispenseStartDate;
		private NLabel lblNumOfDoses;
		private NLabel lblDoseType;
		private NStandardCombo cboDrugType;
		private NStandardCombo cboDoseType;
		private NLabel lblPatientId;
		private NLabel lblDrugType;
		private NLabel lblCurrentDosage;
		private NLabel lblDoseNum;
		
		private NGroupBox grpSpecialInstructions;
		private NLabel lblMultiDoseBottle;
		private NLabel lblSingleDoseBottle;
		private NSimpleTextBox txtMultiDoseBottle;
		private NButton btnPrintLabels;
		private NSimpleTextBox txtSingleDoseBottle;
		/// <summary>
		/// Set by each of the three Display entry methods and passed to PrintLabels as the user id
		/// by the dosing and inventory branches of btnPrintLabels_Click.
		/// </summary>
		private int miUserId;                               //vars for Label selection
		/// <summary>
		/// Taken from the app object's SiteID in Display and DisplayForLabelSelection, or from the
		/// caller in DisplayForPatientLabel. Of the print branches in btnPrintLabels_Click, only
		/// the bag-label branch passes this field; the others pass the site combo's value.
		/// </summary>
		private int miSiteId;
		/// <summary>
		/// The workstation id and program area are set by the Display entry methods and are passed
		/// unchanged into every PrintLabels call from this screen.
		/// </summary>
		private string msWorkstationId ;
		private string msProgramArea ;
		/// <summary>
		/// Empty unless DisplayForPatientLabel supplies one. Only the individual dosing print
		/// passes it on to PrintLabels.
		/// </summary>
		private string msRxNumber;
		/// <summary>
		/// True only after DisplayForLabelSelection. DisplayForAllLabels and DisplayForPatientLabel
		/// both reset it to false.
		/// </summary>
		private bool mbLabelSelection = false;
		/// <summary>
		/// Copied from the patient's dose info. PrintLabels uses it to decide whether multi-dose
		/// instructions are kept or blanked. ClearDoseLabelsFields resets it to false.
		/// </summary>
		private bool mbMultiDoseBottle = false;
		/// <summary>
		/// Copied from DoseInfo.bBlindDose. PrintLabels passes this field, not its own pbBlindDoser
		/// argument, to FillPrepIndividualLabels, so the preparation step always uses the last
		/// patient loaded on this form.
		/// </summary>
		private bool mbDetoxBlind = false;
		/// <summary>
		/// Set in Display and DisplayForLabelSelection before InitForm, because LoadCombos binds
		/// the drug type and dose type combos through it.
		/// </summary>
		private CodeTable ctCodeTables;
		/// <summary>
		/// The patient whose dose labels are prepared, 0 until one is chosen. The Display paths,
		/// RefreshScreen, the option handler, the patient id box and LookupFieldsPostPatientSearch
		/// all overwrite it, and LookupMessageFields reads it for the patient phase.
		/// </summary>
		private int miPatientId = 0;
		
		private NGroupBox grpOptions;
		/// <summary>
		/// Label type of the active tab. FillLabelSheet loads the printer layout for it and
		/// btnPrintLabels_Click switches on it. It holds the enum's default value until a tab
		/// change or a PrintLabels call sets it.
		/// </summary>
		private MethEnumerators.LabelOptions meLabelOptions;    
		/// <summary>
		/// Printer layout (rows, columns, report id) for the current label type. Display creates
		/// it, each assigned Retrieve call replaces it, and PrintLabels replaces it with the
		/// printer it is given.
		/// </summary>
		private LabelPrinter moLabelPrinter;
		private NPanel pnlBottom;
		private NGroupBox grpInventoryLabels;
		private NJanusCalendar dteInvDoseCreated;
		private NLabel lblInvDoseCreated;
		private NGroupBox grpInventoryLabelInformation;		
		private NLabel lblNoofDoses;
		private NLabel lblDoseAmount;		
		private NLabel lblDoseTypeInv;
		private NStandardCombo cboDoseTypeInv;
		private NStandardCombo cboDrugTypeInv;
		private NLabel lblDrugTypeInv;
		private NSimpleTextBox txtInvDosageAmount;
		private NSimpleTextBox txtInvNumofDoses;
		private NGroupBox grpSpecialInstructionsInv;
		private NLabel lblInstructionsInv;
		private NSimpleTextBox txtInvInstructions;
		private NGroupBox grpDrugScreenLabels;
		private NGroupBox nGroupBox3;
		private NRadioButton radIndividualPatientLabels;
		private NRadioButton radOneLabelforeachActivePatient;
		private NRadioButton radLabelforDate;
		private NRadioButton radOneLabelforCounselorPatient;
		private NJanusCalendar dteLabelsForDate;
		private NGroupBox grpIndvidualPatientLabelInformation;		
		private NLabel lblPatientIdDSc;
		private NLabel lblPatientName;
		private NLabel lblTestDate;
		private NSimpleTextBox txtDrugScPatientId;
		private NSimpleTextBox txtPatientName;
		private NButton btnSearchPatient;
		private NGroupBox grpSelectCounselor;
		private NJanusCalendar dteDrugScreenTestDate;
		private NGroupBox grpSpecialDrugScreenMessage;
		private NSimpleTextBox txtSpecialDrugScreenMess;
		private NStandardCombo cboCounselor;
		private NLabel lblCounselor;
		/// <summary>
		/// Number of start positions, rows × columns, set by FillLabelSheet. btnPrintLabels_Click
		/// scans optButton[1] to optButton[iCount], so it must match the grid that was built.
		/// </summary>
		private int iCount;
		private NNumericTextBox txtNoOfDoses;
		private NCheckBox chkPrintDispenseDate;
		/// <summary>
		/// Report id of the current printer. RunReport does nothing while it is 0.
		/// </summary>
		private int miReportId;
		/// <summary>
		/// Gets the Report Id for the label printer, the label printer is not instaniated until the display command is run.
		/// </summary>
		public int LabelPrinterReportID
		{
			// Returns 0 until Display has created the printer.
			get
			{
				if(moLabelPrinter == null)
					return 0;
				return moLabelPrinter.ReportId;
			}
		}
		//dose info
		private DoseInfo doseInfo;
		private DataSet _reportDefinition;
		private DataSet _dsReportSignatureParams;
		private NLabel lblSite;
		private NStandardCombo cboSite;
		private NSimpleTextBox txtWarningMsg;
		private NLabel lblWarningMsg;
		/// <summary>
		/// Read by PrintLabels to choose between this screen's instruction boxes and the
		/// preferences. It is false whenever PrintLabels is called from anywhere other than
		/// btnPrintLabels_Click.
		/// </summary>
		private bool PrintFromLabelPrep;
		/// <summary>
		/// Pushed with the method name onto each TortaraException's call stack so the error report
		/// shows where it passed through.
		/// </summary>
		private string CLASS_NAME = "LabelPreparation";
		/// <summary>
		/// Index 0 is the layout template and indexes 1 to 99 are the start-position buttons.
		/// </summary>
		private RadioButton[] optButton = new RadioButton[100];
		/// <summary>
		/// This stays true until Display has built the label sheet.
		/// </summary>
		private bool isloading = true;

		#endregion
		/// <summary>
		/// Builds the controls only. MainSDIForm is not assigned by this constructor.
		/// </summary>
		public LabelPreparation()
		{
			InitializeComponent();
		}
		/// <summary>
		/// The cast to MainForm runs before InitializeComponent, so passing any other SdiForm type
		/// throws InvalidCastException before any control exists.
		/// </summary>
		public LabelPreparation(Tortara.Framework.Forms.SdiForm SDIForm)
		{
			MainSDIForm = (MainForm)SDIForm;
			InitializeComponent();
		}

		/// <summary>
		/// Builds the three tab pages, the shared start-label group and the bottom buttons, and
		/// wires the event handlers. Text, sizes and positions come from the resource file through
		/// ApplyResources. radAllPatients and radOneLabelforeachActivePatient start checked, and
		/// txtNoOfDoses only accepts integers from 0 to 125.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LabelPreparation));
            this.TCLabelPreparation = new Tortara.Framework.Controls.NTabControl();
            this.tbpDosingLabels = new System.Windows.Forms.TabPage();
            this.grpSpecialInstructions = new Tortara.Framework.Controls.NGroupBox();
            this.txtWarningMsg = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblMultiDoseBottle = new Tortara.Framework.Controls.NLabel();
            this.lblWarningMsg = new Tortara.Framework.Controls.NLabel();
            this.txtMultiDoseBottle = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtSingleDoseBottle = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblSingleDoseBottle = new Tortara.Framework.Controls.NLabel();
            this.grpDosing = new Tortara.Framework.Controls.NGroupBox();
            this.lblSite = new Tortara.Framework.Controls.NLabel();
            this.chkPrintDispenseDate = new Tortara.Framework.Controls.NCheckBox();
            this.cboSite = new Tortara.Framework.Controls.NStandardCombo();
            this.grpIndividualPatientLabelInfo = new Tortara.Framework.Controls.NGroupBox();
            this.txtNoOfDoses = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblPatientId = new Tortara.Framework.Controls.NLabel();
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDosage = new Tortara.Framework.Controls.NLabel();
            this.lblDoseNum = new Tortara.Framework.Controls.NLabel();
            this.lblNumOfDoses = new Tortara.Framework.Controls.NLabel();
            this.lblDoseType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.cboDoseType = new Tortara.Framework.Controls.NStandardCombo();
            this.txtPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtCurrentDosage = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtDoseNumber = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnPatientId = new Tortara.Framework.Controls.NButton();
            this.dteDispenseStartDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteDispenseEndDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dteTakeOnAfterDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblDispenseEndDate = new Tortara.Framework.Controls.NLabel();
            this.lblTakeOnAfterDate = new Tortara.Framework.Controls.NLabel();
            this.lblDispenseStartDate = new Tortara.Framework.Controls.NLabel();
            this.grpPrint = new Tortara.Framework.Controls.NGroupBox();
            this.radIndividualPatientLabel = new Tortara.Framework.Controls.NRadioButton();
            this.chkIncludeAbsent = new Tortara.Framework.Controls.NCheckBox();
            this.radAllPatients = new Tortara.Framework.Controls.NRadioButton();
            this.tbpInventoryLabels = new System.Windows.Forms.TabPage();
            this.grpInventoryLabels = new Tortara.Framework.Controls.NGroupBox();
            this.grpSpecialInstructionsInv = new Tortara.Framework.Controls.NGroupBox();
            this.txtInvInstructions = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblInstructionsInv = new Tortara.Framework.Controls.NLabel();
            this.grpInventoryLabelInformation = new Tortara.Framework.Controls.NGroupBox();
            this.txtInvDosageAmount = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblDoseAmount = new Tortara.Framework.Controls.NLabel();
            this.txtInvNumofDoses = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblNoofDoses = new Tortara.Framework.Controls.NLabel();
            this.lblDoseTypeInv = new Tortara.Framework.Controls.NLabel();
            this.cboDoseTypeInv = new Tortara.Framework.Controls.NStandardCombo();
            this.cboDrugTypeInv = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDrugTypeInv = new Tortara.Framework.Controls.NLabel();
            this.dteInvDoseCreated = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblInvDoseCreated = new Tortara.Framework.Controls.NLabel();
            this.tbpDrugScreenLabels = new System.Windows.Forms.TabPage();
            this.grpDrugScreenLabels = new Tortara.Framework.Controls.NGroupBox();
            this.grpSpecialDrugScreenMessage = new Tortara.Framework.Controls.NGroupBox();
            this.txtSpecialDrugScreenMess = new Tortara.Framework.Controls.NSimpleTextBox();
            this.grpIndvidualPatientLabelInformation = new Tortara.Framework.Controls.NGroupBox();
            this.dteDrugScreenTestDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblPatientIdDSc = new Tortara.Framework.Controls.NLabel();
            this.lblPatientName = new Tortara.Framework.Controls.NLabel();
            this.lblTestDate = new Tortara.Framework.Controls.NLabel();
            this.txtDrugScPatientId = new Tortara.Framework.Controls.NSimpleTextBox();
            this.txtPatientName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnSearchPatient = new Tortara.Framework.Controls.NButton();
            this.grpSelectCounselor = new Tortara.Framework.Controls.NGroupBox();
            this.cboCounselor = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCounselor = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox3 = new Tortara.Framework.Controls.NGroupBox();
            this.dteLabelsForDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.radLabelforDate = new Tortara.Framework.Controls.NRadioButton();
            this.radOneLabelforCounselorPatient = new Tortara.Framework.Controls.NRadioButton();
            this.radIndividualPatientLabels = new Tortara.Framework.Controls.NRadioButton();
            this.radOneLabelforeachActivePatient = new Tortara.Framework.Controls.NRadioButton();
            this.grpOptions = new Tortara.Framework.Controls.NGroupBox();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.btnPrintLabels = new Tortara.Framework.Controls.NButton();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.pnlMain.SuspendLayout();
            this.TCLabelPreparation.SuspendLayout();
            this.tbpDosingLabels.SuspendLayout();
            this.grpSpecialInstructions.SuspendLayout();
            this.grpDosing.SuspendLayout();
            this.grpIndividualPatientLabelInfo.SuspendLayout();
            this.grpPrint.SuspendLayout();
            this.tbpInventoryLabels.SuspendLayout();
            this.grpInventoryLabels.SuspendLayout();
            this.grpSpecialInstructionsInv.SuspendLayout();
            this.grpInventoryLabelInformation.SuspendLayout();
            this.tbpDrugScreenLabels.SuspendLayout();
            this.grpDrugScreenLabels.SuspendLayout();
            this.grpSpecialDrugScreenMessage.SuspendLayout();
            this.grpIndvidualPatientLabelInformation.SuspendLayout();
            this.grpSelectCounselor.SuspendLayout();
            this.nGroupBox3.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Controls.Add(this.TCLabelPreparation);
            this.pnlMain.Controls.Add(this.grpOptions);
            // 
            // TCLabelPreparation
            // 
            this.TCLabelPreparation.Controls.Add(this.tbpDosingLabels);
            this.TCLabelPreparation.Controls.Add(this.tbpInventoryLabels);
            this.TCLabelPreparation.Controls.Add(this.tbpDrugScreenLabels);
            resources.ApplyResources(this.TCLabelPreparation, "TCLabelPreparation");
            this.TCLabelPreparation.Multiline = true;
            this.TCLabelPreparation.Name = "TCLabelPreparation";
            this.TCLabelPreparation.SelectedIndex = 0;
            this.TCLabelPreparation.SelectedIndexChanged += new System.EventHandler(this.TCLabelPreparation_SelectedIndexChanged);
            // 
            // tbpDosingLabels
            // 
            this.tbpDosingLabels.Controls.Add(this.grpSpecialInstructions);
            this.tbpDosingLabels.Controls.Add(this.grpDosing);
            resources.ApplyResources(this.tbpDosingLabels, "tbpDosingLabels");
            this.tbpDosingLabels.Name = "tbpDosingLabels";
            this.tbpDosingLabels.UseVisualStyleBackColor = true;
            // 
            // grpSpecialInstructions
            // 
            this.grpSpecialInstructions.AssociatedLabel = null;
            this.grpSpecialInstructions.CanGrowHorizontally = false;
            this.grpSpecialInstructions.CanGrowVertically = false;
            this.grpSpecialInstructions.Controls.Add(this.txtWarningMsg);
            this.grpSpecialInstructions.Controls.Add(this.lblWarningMsg);
            this.grpSpecialInstructions.Controls.Add(this.txtMultiDoseBottle);
            this.grpSpecialInstructions.Controls.Add(this.txtSingleDoseBottle);
            this.grpSpecialInstructions.Controls.Add(this.lblMultiDoseBottle);
            this.grpSpecialInstructions.Controls.Add(this.lblSingleDoseBottle);
            this.grpSpecialInstructions.FixedHeight = 0D;
            this.grpSpecialInstructions.FixedWidth = 0D;
            this.grpSpecialInstructions.HeightFactor = 1D;
            resources.ApplyResources(this.grpSpecialInstructions, "grpSpecialInstructions");
            this.grpSpecialInstructions.Name = "grpSpecialInstructions";
            this.grpSpecialInstructions.Required = false;
            this.grpSpecialInstructions.TabStop = false;
            this.grpSpecialInstructions.WidthFactor = 1D;
            // 
            // txtWarningMsg
            // 
            resources.ApplyResources(this.txtWarningMsg, "txtWarningMsg");
            this.txtWarningMsg.AssociatedLabel = this.lblMultiDoseBottle;
            this.txtWarningMsg.HiddenText = "";
            this.txtWarningMsg.IsDirty = false;
            this.txtWarningMsg.Name = "txtWarningMsg";
            this.txtWarningMsg.Required = false;
            this.txtWarningMsg.ShowCutCopyPasteContextMenu = false;
            this.txtWarningMsg.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtWarningMsg.UnderlineYOffset = 0;
            // 
            // lblMultiDoseBottle
            // 
            this.lblMultiDoseBottle.AssociatedLabel = null;
            this.lblMultiDoseBottle.IsDataLabel = false;
            resources.ApplyResources(this.lblMultiDoseBottle, "lblMultiDoseBottle");
            this.lblMultiDoseBottle.Name = "lblMultiDoseBottle";
            this.lblMultiDoseBottle.Required = false;
            // 
            // lblWarningMsg
            // 
            this.lblWarningMsg.AssociatedLabel = null;
            resources.ApplyResources(this.lblWarningMsg, "lblWarningMsg");
            this.lblWarningMsg.IsDataLabel = false;
            this.lblWarningMsg.Name = "lblWarningMsg";
            this.lblWarningMsg.Required = false;
            // 
            // txtMultiDoseBottle
            // 
            resources.ApplyResources(this.txtMultiDoseBottle, "txtMultiDoseBottle");
            this.txtMultiDoseBottle.AssociatedLabel = this.lblMultiDoseBottle;
            this.txtMultiDoseBottle.HiddenText = "";
            this.txtMultiDoseBottle.IsDirty = false;
            this.txtMultiDoseBottle.Name = "txtMultiDoseBottle";
            this.txtMultiDoseBottle.Required = false;
            this.txtMultiDoseBottle.ShowCutCopyPasteContextMenu = false;
            this.txtMultiDoseBottle.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtMultiDoseBottle.UnderlineYOffset = 0;
            // 
            // txtSingleDoseBottle
            // 
            resources.ApplyResources(this.txtSingleDoseBottle, "txtSingleDoseBottle");
            this.txtSingleDoseBottle.AssociatedLabel = this.lblSingleDoseBottle;
            this.txtSingleDoseBottle.HiddenText = "";
            this.txtSingleDoseBottle.IsDirty = false;
            this.txtSingleDoseBottle.Name = "txtSingleDoseBottle";
            this.txtSingleDoseBottle.Required = false;
            this.txtSingleDoseBottle.ShowCutCopyPasteContextMenu = false;
            this.txtSingleDoseBottle.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtSingleDoseBottle.UnderlineYOffset = 0;
            // 
            // lblSingleDoseBottle
            // 
            this.lblSingleDoseBottle.AssociatedLabel = null;
            this.lblSingleDoseBottle.IsDataLabel = false;
            resources.ApplyResources(this.lblSingleDoseBottle, "lblSingleDoseBottle");
            this.lblSingleDoseBottle.Name = "lblSingleDoseBottle";
            this.lblSingleDoseBottle.Required = false;
            // 
            // grpDosing
            // 
            this.grpDosing.AssociatedLabel = null;
            this.grpDosing.CanGrowHorizontally = false;
            this.grpDosing.CanGrowVertically = false;
            this.grpDosing.Controls.Add(this.lblSite);
            this.grpDosing.Controls.Add(this.chkPrintDispenseDate);
            this.grpDosing.Controls.Add(this.cboSite);
            this.grpDosing.Controls.Add(this.grpIndividualPatientLabelInfo);
            this.grpDosing.Controls.Add(this.dteDispenseStartDate);
            this.grpDosing.Controls.Add(this.dteDispenseEndDate);
            this.grpDosing.Controls.Add(this.dteTakeOnAfterDate);
            this.grpDosing.Controls.Add(this.lblDispenseEndDate);
            this.grpDosing.Controls.Add(this.lblTakeOnAfterDate);
            this.grpDosing.Controls.Add(this.lblDispenseStartDate);
            this.grpDosing.Controls.Add(this.grpPrint);
            this.grpDosing.FixedHeight = 0D;
            this.grpDosing.FixedWidth = 0D;
            this.grpDosing.HeightFactor = 1D;
            resources.ApplyResources(this.grpDosing, "grpDosing");
            this.grpDosing.Name = "grpDosing";
            this.grpDosing.Required = false;
            this.grpDosing.TabStop = false;
            this.grpDosing.WidthFactor = 1D;
            // 
            // lblSite
            // 
            this.lblSite.AssociatedLabel = null;
            resources.ApplyResources(this.lblSite, "lblSite");
            this.lblSite.IsDataLabel = false;
            this.lblSite.Name = "lblSite";
            this.lblSite.Required = false;
            // 
            // chkPrintDispenseDate
            // 
            this.chkPrintDispenseDate.AssociatedLabel = null;
            this.chkPrintDispenseDate.IsDirty = false;
            resources.ApplyResources(this.chkPrintDispenseDate, "chkPrintDispenseDate");
            this.chkPrintDispenseDate.Name = "chkPrintDispenseDate";
            this.chkPrintDispenseDate.Required = false;
            this.chkPrintDispenseDate.UseVisualStyleBackColor = true;
            this.chkPrintDispenseDate.CheckedChanged += new System.EventHandler(this.chkPrintDispenseDate_CheckedChanged);
            // 
            // cboSite
            // 
            this.cboSite.AssociatedLabel = this.lblSite;
            this.cboSite.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboSite.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSite.FormattingEnabled = true;
            this.cboSite.IsDirty = false;
            resources.ApplyResources(this.cboSite, "cboSite");
            this.cboSite.Name = "cboSite";
            this.cboSite.Required = false;
            // 
            // grpIndividualPatientLabelInfo
            // 
            this.grpIndividualPatientLabelInfo.AssociatedLabel = null;
            this.grpIndividualPatientLabelInfo.CanGrowHorizontally = false;
            this.grpIndividualPatientLabelInfo.CanGrowVertically = false;
            this.grpIndividualPatientLabelInfo.Controls.Add(this.txtNoOfDoses);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.lblPatientId);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.lblDrugType);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.lblCurrentDosage);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.lblDoseNum);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.lblNumOfDoses);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.lblDoseType);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.cboDrugType);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.cboDoseType);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.txtPatientId);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.txtCurrentDosage);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.txtDoseNumber);
            this.grpIndividualPatientLabelInfo.Controls.Add(this.btnPatientId);
            resources.ApplyResources(this.grpIndividualPatientLabelInfo, "grpIndividualPatientLabelInfo");
            this.grpIndividualPatientLabelInfo.FixedHeight = 0D;
            this.grpIndividualPatientLabelInfo.FixedWidth = 0D;
            this.grpIndividualPatientLabelInfo.HeightFactor = 1D;
            this.grpIndividualPatientLabelInfo.Name = "grpIndividualPatientLabelInfo";
            this.grpIndividualPatientLabelInfo.Required = false;
            this.grpIndividualPatientLabelInfo.TabStop = false;
            this.grpIndividualPatientLabelInfo.WidthFactor = 1D;
            // 
            // txtNoOfDoses
            // 
            this.txtNoOfDoses.AllowNegative = false;
            resources.ApplyResources(this.txtNoOfDoses, "txtNoOfDoses");
            this.txtNoOfDoses.AssociatedLabel = null;
            this.txtNoOfDoses.ForceDecimals = false;
            this.txtNoOfDoses.HiddenText = "";
            this.txtNoOfDoses.IsDirty = false;
            this.txtNoOfDoses.MaxValue = 125;
            this.txtNoOfDoses.MinValue = 0;
            this.txtNoOfDoses.Name = "txtNoOfDoses";
            this.txtNoOfDoses.NumberOfDecimalDigits = 2;
            this.txtNoOfDoses.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.IntegerNumber;
            this.txtNoOfDoses.Required = false;
            this.txtNoOfDoses.ShowCutCopyPasteContextMenu = false;
            this.txtNoOfDoses.UnderlineYOffset = 0;
            // 
            // lblPatientId
            // 
            this.lblPatientId.AssociatedLabel = null;
            this.lblPatientId.IsDataLabel = false;
            resources.ApplyResources(this.lblPatientId, "lblPatientId");
            this.lblPatientId.Name = "lblPatientId";
            this.lblPatientId.Required = false;
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.IsDataLabel = false;
            resources.ApplyResources(this.lblDrugType, "lblDrugType");
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            // 
            // lblCurrentDosage
            // 
            this.lblCurrentDosage.AssociatedLabel = null;
            this.lblCurrentDosage.IsDataLabel = false;
            resources.ApplyResources(this.lblCurrentDosage, "lblCurrentDosage");
            this.lblCurrentDosage.Name = "lblCurrentDosage";
            this.lblCurrentDosage.Required = false;
            // 
            // lblDoseNum
            // 
            this.lblDoseNum.AssociatedLabel = null;
            this.lblDoseNum.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseNum, "lblDoseNum");
            this.lblDoseNum.Name = "lblDoseNum";
            this.lblDoseNum.Required = false;
            // 
            // lblNumOfDoses
            // 
            this.lblNumOfDoses.AssociatedLabel = null;
            this.lblNumOfDoses.IsDataLabel = false;
            resources.ApplyResources(this.lblNumOfDoses, "lblNumOfDoses");
            this.lblNumOfDoses.Name = "lblNumOfDoses";
            this.lblNumOfDoses.Required = false;
            // 
            // lblDoseType
            // 
            this.lblDoseType.AssociatedLabel = null;
            this.lblDoseType.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseType, "lblDoseType");
            this.lblDoseType.Name = "lblDoseType";
            this.lblDoseType.Required = false;
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = this.lblDrugType;
            this.cboDrugType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            resources.ApplyResources(this.cboDrugType, "cboDrugType");
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = false;
            this.cboDrugType.SelectedIndexChanged += new System.EventHandler(this.cboDrugType_SelectedIndexChanged);
            // 
            // cboDoseType
            // 
            this.cboDoseType.AssociatedLabel = this.lblDoseType;
            this.cboDoseType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDoseType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseType.FormattingEnabled = true;
            this.cboDoseType.IsDirty = false;
            resources.ApplyResources(this.cboDoseType, "cboDoseType");
            this.cboDoseType.Name = "cboDoseType";
            this.cboDoseType.Required = false;
            this.cboDoseType.SelectedIndexChanged += new System.EventHandler(this.cboDoseType_SelectedIndexChanged);
            // 
            // txtPatientId
            // 
            resources.ApplyResources(this.txtPatientId, "txtPatientId");
            this.txtPatientId.AssociatedLabel = this.lblPatientId;
            this.txtPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientId.HiddenText = "";
            this.txtPatientId.IsDirty = false;
            this.txtPatientId.Name = "txtPatientId";
            this.txtPatientId.Required = false;
            this.txtPatientId.ShowCutCopyPasteContextMenu = false;
            this.txtPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.GenericNumericText;
            this.txtPatientId.UnderlineYOffset = 0;
            this.txtPatientId.Leave += new System.EventHandler(this.txtPatientId_Leave);
            // 
            // txtCurrentDosage
            // 
            resources.ApplyResources(this.txtCurrentDosage, "txtCurrentDosage");
            this.txtCurrentDosage.AssociatedLabel = this.lblCurrentDosage;
            this.txtCurrentDosage.HiddenText = "";
            this.txtCurrentDosage.IsDirty = false;
            this.txtCurrentDosage.Name = "txtCurrentDosage";
            this.txtCurrentDosage.Required = false;
            this.txtCurrentDosage.ShowCutCopyPasteContextMenu = false;
            this.txtCurrentDosage.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtCurrentDosage.UnderlineYOffset = 0;
            // 
            // txtDoseNumber
            // 
            resources.ApplyResources(this.txtDoseNumber, "txtDoseNumber");
            this.txtDoseNumber.AssociatedLabel = this.lblDoseNum;
            this.txtDoseNumber.HiddenText = "";
            this.txtDoseNumber.IsDirty = false;
            this.txtDoseNumber.Name = "txtDoseNumber";
            this.txtDoseNumber.Required = false;
            this.txtDoseNumber.ShowCutCopyPasteContextMenu = false;
            this.txtDoseNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtDoseNumber.UnderlineYOffset = 0;
            // 
            // btnPatientId
            // 
            this.btnPatientId.AssociatedLabel = null;
            this.btnPatientId.AssociatedMenuName = null;
            resources.ApplyResources(this.btnPatientId, "btnPatientId");
            this.btnPatientId.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Browse;
            this.btnPatientId.Name = "btnPatientId";
            this.btnPatientId.Required = false;
            this.btnPatientId.UseVisualStyleBackColor = true;
            this.btnPatientId.Click += new System.EventHandler(this.btnPatientId_Click);
            // 
            // dteDispenseStartDate
            // 
            this.dteDispenseStartDate.AssociatedLabel = null;
            this.dteDispenseStartDate.BindableValue = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            this.dteDispenseStartDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteDispenseStartDate.DropDownCalendar.Location")));
            this.dteDispenseStartDate.DropDownCalendar.Name = "";
            this.dteDispenseStartDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteDispenseStartDate.DropDownCalendar.Size")));
            this.dteDispenseStartDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteDispenseStartDate.DropDownCalendar.TabIndex")));
            this.dteDispenseStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.WithSpinButton;
            this.dteDispenseStartDate.IsDirty = false;
            resources.ApplyResources(this.dteDispenseStartDate, "dteDispenseStartDate");
            this.dteDispenseStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDispenseStartDate.Name = "dteDispenseStartDate";
            this.dteDispenseStartDate.Nullable = true;
            this.dteDispenseStartDate.Required = false;
            this.dteDispenseStartDate.Value = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            // 
            // dteDispenseEndDate
            // 
            this.dteDispenseEndDate.AssociatedLabel = null;
            this.dteDispenseEndDate.BindableValue = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            this.dteDispenseEndDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteDispenseEndDate.DropDownCalendar.Location")));
            this.dteDispenseEndDate.DropDownCalendar.Name = "";
            this.dteDispenseEndDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteDispenseEndDate.DropDownCalendar.Size")));
            this.dteDispenseEndDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteDispenseEndDate.DropDownCalendar.TabIndex")));
            this.dteDispenseEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.WithSpinButton;
            this.dteDispenseEndDate.IsDirty = false;
            resources.ApplyResources(this.dteDispenseEndDate, "dteDispenseEndDate");
            this.dteDispenseEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDispenseEndDate.Name = "dteDispenseEndDate";
            this.dteDispenseEndDate.Nullable = true;
            this.dteDispenseEndDate.Required = false;
            this.dteDispenseEndDate.Value = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            // 
            // dteTakeOnAfterDate
            // 
            this.dteTakeOnAfterDate.AssociatedLabel = null;
            this.dteTakeOnAfterDate.BindableValue = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            this.dteTakeOnAfterDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteTakeOnAfterDate.DropDownCalendar.Location")));
            this.dteTakeOnAfterDate.DropDownCalendar.Name = "";
            this.dteTakeOnAfterDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteTakeOnAfterDate.DropDownCalendar.Size")));
            this.dteTakeOnAfterDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteTakeOnAfterDate.DropDownCalendar.TabIndex")));
            this.dteTakeOnAfterDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.WithSpinButton;
            this.dteTakeOnAfterDate.IsDirty = false;
            resources.ApplyResources(this.dteTakeOnAfterDate, "dteTakeOnAfterDate");
            this.dteTakeOnAfterDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteTakeOnAfterDate.Name = "dteTakeOnAfterDate";
            this.dteTakeOnAfterDate.Nullable = true;
            this.dteTakeOnAfterDate.Required = false;
            this.dteTakeOnAfterDate.Value = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            // 
            // lblDispenseEndDate
            // 
            this.lblDispenseEndDate.AssociatedLabel = null;
            resources.ApplyResources(this.lblDispenseEndDate, "lblDispenseEndDate");
            this.lblDispenseEndDate.IsDataLabel = false;
            this.lblDispenseEndDate.Name = "lblDispenseEndDate";
            this.lblDispenseEndDate.Required = false;
            // 
            // lblTakeOnAfterDate
            // 
            this.lblTakeOnAfterDate.AssociatedLabel = null;
            resources.ApplyResources(this.lblTakeOnAfterDate, "lblTakeOnAfterDate");
            this.lblTakeOnAfterDate.IsDataLabel = false;
            this.lblTakeOnAfterDate.Name = "lblTakeOnAfterDate";
            this.lblTakeOnAfterDate.Required = false;
            // 
            // lblDispenseStartDate
            // 
            this.lblDispenseStartDate.AssociatedLabel = null;
            resources.ApplyResources(this.lblDispenseStartDate, "lblDispenseStartDate");
            this.lblDispenseStartDate.IsDataLabel = false;
            this.lblDispenseStartDate.Name = "lblDispenseStartDate";
            this.lblDispenseStartDate.Required = false;
            // 
            // grpPrint
            // 
            this.grpPrint.AssociatedLabel = null;
            this.grpPrint.CanGrowHorizontally = false;
            this.grpPrint.CanGrowVertically = false;
            this.grpPrint.Controls.Add(this.radIndividualPatientLabel);
            this.grpPrint.Controls.Add(this.chkIncludeAbsent);
            this.grpPrint.Controls.Add(this.radAllPatients);
            this.grpPrint.FixedHeight = 0D;
            this.grpPrint.FixedWidth = 0D;
            this.grpPrint.HeightFactor = 1D;
            resources.ApplyResources(this.grpPrint, "grpPrint");
            this.grpPrint.Name = "grpPrint";
            this.grpPrint.Required = false;
            this.grpPrint.TabStop = false;
            this.grpPrint.WidthFactor = 1D;
            // 
            // radIndividualPatientLabel
            // 
            this.radIndividualPatientLabel.AssociatedLabel = null;
            this.radIndividualPatientLabel.IsDirty = false;
            resources.ApplyResources(this.radIndividualPatientLabel, "radIndividualPatientLabel");
            this.radIndividualPatientLabel.Name = "radIndividualPatientLabel";
            this.radIndividualPatientLabel.Required = false;
            this.radIndividualPatientLabel.UseVisualStyleBackColor = true;
            this.radIndividualPatientLabel.CheckedChanged += new System.EventHandler(this.radIndividualPatientLabel_CheckedChanged);
            // 
            // chkIncludeAbsent
            // 
            this.chkIncludeAbsent.AssociatedLabel = null;
            this.chkIncludeAbsent.IsDirty = false;
            resources.ApplyResources(this.chkIncludeAbsent, "chkIncludeAbsent");
            this.chkIncludeAbsent.Name = "chkIncludeAbsent";
            this.chkIncludeAbsent.Required = false;
            this.chkIncludeAbsent.UseVisualStyleBackColor = true;
            // 
            // radAllPatients
            // 
            this.radAllPatients.AssociatedLabel = null;
            this.radAllPatients.Checked = true;
            this.radAllPatients.IsDirty = false;
            resources.ApplyResources(this.radAllPatients, "radAllPatients");
            this.radAllPatients.Name = "radAllPatients";
            this.radAllPatients.Required = false;
            this.radAllPatients.TabStop = true;
            this.radAllPatients.UseVisualStyleBackColor = true;
            this.radAllPatients.CheckedChanged += new System.EventHandler(this.radAllPatients_CheckedChanged);
            // 
            // tbpInventoryLabels
            // 
            this.tbpInventoryLabels.Controls.Add(this.grpInventoryLabels);
            resources.ApplyResources(this.tbpInventoryLabels, "tbpInventoryLabels");
            this.tbpInventoryLabels.Name = "tbpInventoryLabels";
            this.tbpInventoryLabels.UseVisualStyleBackColor = true;
            // 
            // grpInventoryLabels
            // 
            this.grpInventoryLabels.AssociatedLabel = null;
            this.grpInventoryLabels.CanGrowHorizontally = false;
            this.grpInventoryLabels.CanGrowVertically = false;
            this.grpInventoryLabels.Controls.Add(this.grpSpecialInstructionsInv);
            this.grpInventoryLabels.Controls.Add(this.grpInventoryLabelInformation);
            this.grpInventoryLabels.Controls.Add(this.dteInvDoseCreated);
            this.grpInventoryLabels.Controls.Add(this.lblInvDoseCreated);
            this.grpInventoryLabels.FixedHeight = 0D;
            this.grpInventoryLabels.FixedWidth = 0D;
            this.grpInventoryLabels.HeightFactor = 1D;
            resources.ApplyResources(this.grpInventoryLabels, "grpInventoryLabels");
            this.grpInventoryLabels.Name = "grpInventoryLabels";
            this.grpInventoryLabels.Required = false;
            this.grpInventoryLabels.TabStop = false;
            this.grpInventoryLabels.WidthFactor = 1D;
            // 
            // grpSpecialInstructionsInv
            // 
            this.grpSpecialInstructionsInv.AssociatedLabel = null;
            this.grpSpecialInstructionsInv.CanGrowHorizontally = false;
            this.grpSpecialInstructionsInv.CanGrowVertically = false;
            this.grpSpecialInstructionsInv.Controls.Add(this.txtInvInstructions);
            this.grpSpecialInstructionsInv.Controls.Add(this.lblInstructionsInv);
            this.grpSpecialInstructionsInv.FixedHeight = 0D;
            this.grpSpecialInstructionsInv.FixedWidth = 0D;
            this.grpSpecialInstructionsInv.HeightFactor = 1D;
            resources.ApplyResources(this.grpSpecialInstructionsInv, "grpSpecialInstructionsInv");
            this.grpSpecialInstructionsInv.Name = "grpSpecialInstructionsInv";
            this.grpSpecialInstructionsInv.Required = false;
            this.grpSpecialInstructionsInv.TabStop = false;
            this.grpSpecialInstructionsInv.WidthFactor = 1D;
            // 
            // txtInvInstructions
            // 
            resources.ApplyResources(this.txtInvInstructions, "txtInvInstructions");
            this.txtInvInstructions.AssociatedLabel = null;
            this.txtInvInstructions.HiddenText = "";
            this.txtInvInstructions.IsDirty = false;
            this.txtInvInstructions.Name = "txtInvInstructions";
            this.txtInvInstructions.Required = false;
            this.txtInvInstructions.ShowCutCopyPasteContextMenu = false;
            this.txtInvInstructions.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtInvInstructions.UnderlineYOffset = 0;
            // 
            // lblInstructionsInv
            // 
            this.lblInstructionsInv.AssociatedLabel = null;
            this.lblInstructionsInv.IsDataLabel = false;
            resources.ApplyResources(this.lblInstructionsInv, "lblInstructionsInv");
            this.lblInstructionsInv.Name = "lblInstructionsInv";
            this.lblInstructionsInv.Required = false;
            // 
            // grpInventoryLabelInformation
            // 
            this.grpInventoryLabelInformation.AssociatedLabel = null;
            this.grpInventoryLabelInformation.CanGrowHorizontally = false;
            this.grpInventoryLabelInformation.CanGrowVertically = false;
            this.grpInventoryLabelInformation.Controls.Add(this.txtInvDosageAmount);
            this.grpInventoryLabelInformation.Controls.Add(this.txtInvNumofDoses);
            this.grpInventoryLabelInformation.Controls.Add(this.lblNoofDoses);
            this.grpInventoryLabelInformation.Controls.Add(this.lblDoseAmount);
            this.grpInventoryLabelInformation.Controls.Add(this.lblDoseTypeInv);
            this.grpInventoryLabelInformation.Controls.Add(this.cboDoseTypeInv);
            this.grpInventoryLabelInformation.Controls.Add(this.cboDrugTypeInv);
            this.grpInventoryLabelInformation.Controls.Add(this.lblDrugTypeInv);
            this.grpInventoryLabelInformation.FixedHeight = 0D;
            this.grpInventoryLabelInformation.FixedWidth = 0D;
            this.grpInventoryLabelInformation.HeightFactor = 1D;
            resources.ApplyResources(this.grpInventoryLabelInformation, "grpInventoryLabelInformation");
            this.grpInventoryLabelInformation.Name = "grpInventoryLabelInformation";
            this.grpInventoryLabelInformation.Required = false;
            this.grpInventoryLabelInformation.TabStop = false;
            this.grpInventoryLabelInformation.WidthFactor = 1D;
            // 
            // txtInvDosageAmount
            // 
            resources.ApplyResources(this.txtInvDosageAmount, "txtInvDosageAmount");
            this.txtInvDosageAmount.AssociatedLabel = this.lblDoseAmount;
            this.txtInvDosageAmount.HiddenText = "";
            this.txtInvDosageAmount.IsDirty = false;
            this.txtInvDosageAmount.Name = "txtInvDosageAmount";
            this.txtInvDosageAmount.Required = false;
            this.txtInvDosageAmount.ShowCutCopyPasteContextMenu = false;
            this.txtInvDosageAmount.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtInvDosageAmount.UnderlineYOffset = 0;
            // 
            // lblDoseAmount
            // 
            this.lblDoseAmount.AssociatedLabel = null;
            this.lblDoseAmount.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseAmount, "lblDoseAmount");
            this.lblDoseAmount.Name = "lblDoseAmount";
            this.lblDoseAmount.Required = false;
            // 
            // txtInvNumofDoses
            // 
            resources.ApplyResources(this.txtInvNumofDoses, "txtInvNumofDoses");
            this.txtInvNumofDoses.AssociatedLabel = this.lblNoofDoses;
            this.txtInvNumofDoses.HiddenText = "";
            this.txtInvNumofDoses.IsDirty = false;
            this.txtInvNumofDoses.Name = "txtInvNumofDoses";
            this.txtInvNumofDoses.Required = false;
            this.txtInvNumofDoses.ShowCutCopyPasteContextMenu = false;
            this.txtInvNumofDoses.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtInvNumofDoses.UnderlineYOffset = 0;
            this.txtInvNumofDoses.TextChanged += new System.EventHandler(this.txtInvNumofDoses_TextChanged);
            // 
            // lblNoofDoses
            // 
            this.lblNoofDoses.AssociatedLabel = null;
            this.lblNoofDoses.IsDataLabel = false;
            resources.ApplyResources(this.lblNoofDoses, "lblNoofDoses");
            this.lblNoofDoses.Name = "lblNoofDoses";
            this.lblNoofDoses.Required = false;
            // 
            // lblDoseTypeInv
            // 
            this.lblDoseTypeInv.AssociatedLabel = null;
            this.lblDoseTypeInv.IsDataLabel = false;
            resources.ApplyResources(this.lblDoseTypeInv, "lblDoseTypeInv");
            this.lblDoseTypeInv.Name = "lblDoseTypeInv";
            this.lblDoseTypeInv.Required = false;
            // 
            // cboDoseTypeInv
            // 
            this.cboDoseTypeInv.AssociatedLabel = this.lblDoseTypeInv;
            this.cboDoseTypeInv.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDoseTypeInv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDoseTypeInv.FormattingEnabled = true;
            this.cboDoseTypeInv.IsDirty = false;
            resources.ApplyResources(this.cboDoseTypeInv, "cboDoseTypeInv");
            this.cboDoseTypeInv.Name = "cboDoseTypeInv";
            this.cboDoseTypeInv.Required = false;
            // 
            // cboDrugTypeInv
            // 
            this.cboDrugTypeInv.AssociatedLabel = this.lblDrugTypeInv;
            this.cboDrugTypeInv.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDrugTypeInv.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDrugTypeInv.FormattingEnabled = true;
            this.cboDrugTypeInv.IsDirty = false;
            resources.ApplyResources(this.cboDrugTypeInv, "cboDrugTypeInv");
            this.cboDrugTypeInv.Name = "cboDrugTypeInv";
            this.cboDrugTypeInv.Required = false;
            // 
            // lblDrugTypeInv
            // 
            this.lblDrugTypeInv.AssociatedLabel = null;
            this.lblDrugTypeInv.IsDataLabel = false;
            resources.ApplyResources(this.lblDrugTypeInv, "lblDrugTypeInv");
            this.lblDrugTypeInv.Name = "lblDrugTypeInv";
            this.lblDrugTypeInv.Required = false;
            // 
            // dteInvDoseCreated
            // 
            this.dteInvDoseCreated.AssociatedLabel = this.lblInvDoseCreated;
            this.dteInvDoseCreated.BindableValue = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            this.dteInvDoseCreated.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteInvDoseCreated.DropDownCalendar.Location")));
            this.dteInvDoseCreated.DropDownCalendar.Name = "";
            this.dteInvDoseCreated.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteInvDoseCreated.DropDownCalendar.Size")));
            this.dteInvDoseCreated.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteInvDoseCreated.DropDownCalendar.TabIndex")));
            this.dteInvDoseCreated.EditStyle = Janus.Windows.CalendarCombo.EditStyle.WithSpinButton;
            this.dteInvDoseCreated.IsDirty = false;
            resources.ApplyResources(this.dteInvDoseCreated, "dteInvDoseCreated");
            this.dteInvDoseCreated.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteInvDoseCreated.Name = "dteInvDoseCreated";
            this.dteInvDoseCreated.Nullable = true;
            this.dteInvDoseCreated.Required = false;
            this.dteInvDoseCreated.Value = new System.DateTime(2006, 2, 3, 0, 0, 0, 0);
            // 
            // lblInvDoseCreated
            // 
            this.lblInvDoseCreated.AssociatedLabel = null;
            this.lblInvDoseCreated.IsDataLabel = false;
            resources.ApplyResources(this.lblInvDoseCreated, "lblInvDoseCreated");
            this.lblInvDoseCreated.Name = "lblInvDoseCreated";
            this.lblInvDoseCreated.Required = false;
            // 
            // tbpDrugScreenLabels
            // 
            this.tbpDrugScreenLabels.Controls.Add(this.grpDrugScreenLabels);
            resources.ApplyResources(this.tbpDrugScreenLabels, "tbpDrugScreenLabels");
            this.tbpDrugScreenLabels.Name = "tbpDrugScreenLabels";
            this.tbpDrugScreenLabels.UseVisualStyleBackColor = true;
            // 
            // grpDrugScreenLabels
            // 
            this.grpDrugScreenLabels.AssociatedLabel = null;
            this.grpDrugScreenLabels.CanGrowHorizontally = false;
            this.grpDrugScreenLabels.CanGrowVertically = false;
            this.grpDrugScreenLabels.Controls.Add(this.grpSpecialDrugScreenMessage);
            this.grpDrugScreenLabels.Controls.Add(this.grpIndvidualPatientLabelInformation);
            this.grpDrugScreenLabels.Controls.Add(this.grpSelectCounselor);
            this.grpDrugScreenLabels.Controls.Add(this.nGroupBox3);
            this.grpDrugScreenLabels.FixedHeight = 0D;
            this.grpDrugScreenLabels.FixedWidth = 0D;
            this.grpDrugScreenLabels.HeightFactor = 1D;
            resources.ApplyResources(this.grpDrugScreenLabels, "grpDrugScreenLabels");
            this.grpDrugScreenLabels.Name = "grpDrugScreenLabels";
            this.grpDrugScreenLabels.Required = false;
            this.grpDrugScreenLabels.TabStop = false;
            this.grpDrugScreenLabels.WidthFactor = 1D;
            // 
            // grpSpecialDrugScreenMessage
            // 
            this.grpSpecialDrugScreenMessage.AssociatedLabel = null;
            this.grpSpecialDrugScreenMessage.CanGrowHorizontally = false;
            this.grpSpecialDrugScreenMessage.CanGrowVertically = false;
            this.grpSpecialDrugScreenMessage.Controls.Add(this.txtSpecialDrugScreenMess);
            this.grpSpecialDrugScreenMessage.FixedHeight = 0D;
            this.grpSpecialDrugScreenMessage.FixedWidth = 0D;
            this.grpSpecialDrugScreenMessage.HeightFactor = 1D;
            resources.ApplyResources(this.grpSpecialDrugScreenMessage, "grpSpecialDrugScreenMessage");
            this.grpSpecialDrugScreenMessage.Name = "grpSpecialDrugScreenMessage";
            this.grpSpecialDrugScreenMessage.Required = false;
            this.grpSpecialDrugScreenMessage.TabStop = false;
            this.grpSpecialDrugScreenMessage.WidthFactor = 1D;
            // 
            // txtSpecialDrugScreenMess
            // 
            resources.ApplyResources(this.txtSpecialDrugScreenMess, "txtSpecialDrugScreenMess");
            this.txtSpecialDrugScreenMess.AssociatedLabel = null;
            this.txtSpecialDrugScreenMess.HiddenText = "";
            this.txtSpecialDrugScreenMess.IsDirty = false;
            this.txtSpecialDrugScreenMess.Name = "txtSpecialDrugScreenMess";
            this.txtSpecialDrugScreenMess.Required = false;
            this.txtSpecialDrugScreenMess.ShowCutCopyPasteContextMenu = false;
            this.txtSpecialDrugScreenMess.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtSpecialDrugScreenMess.UnderlineYOffset = 0;
            // 
            // grpIndvidualPatientLabelInformation
            // 
            this.grpIndvidualPatientLabelInformation.AssociatedLabel = null;
            this.grpIndvidualPatientLabelInformation.CanGrowHorizontally = false;
            this.grpIndvidualPatientLabelInformation.CanGrowVertically = false;
            this.grpIndvidualPatientLabelInformation.Controls.Add(this.dteDrugScreenTestDate);
            this.grpIndvidualPatientLabelInformation.Controls.Add(this.lblPatientIdDSc);
            this.grpIndvidualPatientLabelInformation.Controls.Add(this.lblPatientName);
            this.grpIndvidualPatientLabelInformation.Controls.Add(this.lblTestDate);
            this.grpIndvidualPatientLabelInformation.Controls.Add(this.txtDrugScPatientId);
            this.grpIndvidualPatientLabelInformation.Controls.Add(this.txtPatientName);
            this.grpIndvidualPatientLabelInformation.Controls.Add(this.btnSearchPatient);
            resources.ApplyResources(this.grpIndvidualPatientLabelInformation, "grpIndvidualPatientLabelInformation");
            this.grpIndvidualPatientLabelInformation.FixedHeight = 0D;
            this.grpIndvidualPatientLabelInformation.FixedWidth = 0D;
            this.grpIndvidualPatientLabelInformation.HeightFactor = 1D;
            this.grpIndvidualPatientLabelInformation.Name = "grpIndvidualPatientLabelInformation";
            this.grpIndvidualPatientLabelInformation.Required = false;
            this.grpIndvidualPatientLabelInformation.TabStop = false;
            this.grpIndvidualPatientLabelInformation.WidthFactor = 1D;
            // 
            // dteDrugScreenTestDate
            // 
            this.dteDrugScreenTestDate.AssociatedLabel = null;
            this.dteDrugScreenTestDate.BindableValue = new System.DateTime(2006, 2, 13, 0, 0, 0, 0);
            this.dteDrugScreenTestDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteDrugScreenTestDate.DropDownCalendar.Location")));
            this.dteDrugScreenTestDate.DropDownCalendar.Name = "";
            this.dteDrugScreenTestDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteDrugScreenTestDate.DropDownCalendar.Size")));
            this.dteDrugScreenTestDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteDrugScreenTestDate.DropDownCalendar.TabIndex")));
            this.dteDrugScreenTestDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.WithSpinButton;
            this.dteDrugScreenTestDate.IsDirty = false;
            resources.ApplyResources(this.dteDrugScreenTestDate, "dteDrugScreenTestDate");
            this.dteDrugScreenTestDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteDrugScreenTestDate.Name = "dteDrugScreenTestDate";
            this.dteDrugScreenTestDate.Nullable = true;
            this.dteDrugScreenTestDate.Required = false;
            this.dteDrugScreenTestDate.Value = new System.DateTime(2006, 2, 13, 0, 0, 0, 0);
            // 
            // lblPatientIdDSc
            // 
            this.lblPatientIdDSc.AssociatedLabel = null;
            this.lblPatientIdDSc.IsDataLabel = false;
            resources.ApplyResources(this.lblPatientIdDSc, "lblPatientIdDSc");
            this.lblPatientIdDSc.Name = "lblPatientIdDSc";
            this.lblPatientIdDSc.Required = false;
            // 
            // lblPatientName
            // 
            this.lblPatientName.AssociatedLabel = null;
            this.lblPatientName.IsDataLabel = false;
            resources.ApplyResources(this.lblPatientName, "lblPatientName");
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Required = false;
            // 
            // lblTestDate
            // 
            this.lblTestDate.AssociatedLabel = null;
            this.lblTestDate.IsDataLabel = false;
            resources.ApplyResources(this.lblTestDate, "lblTestDate");
            this.lblTestDate.Name = "lblTestDate";
            this.lblTestDate.Required = false;
            // 
            // txtDrugScPatientId
            // 
            resources.ApplyResources(this.txtDrugScPatientId, "txtDrugScPatientId");
            this.txtDrugScPatientId.AssociatedLabel = this.lblPatientIdDSc;
            this.txtDrugScPatientId.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtDrugScPatientId.HiddenText = "";
            this.txtDrugScPatientId.IsDirty = false;
            this.txtDrugScPatientId.Name = "txtDrugScPatientId";
            this.txtDrugScPatientId.Required = false;
            this.txtDrugScPatientId.ShowCutCopyPasteContextMenu = false;
            this.txtDrugScPatientId.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.GenericNumericText;
            this.txtDrugScPatientId.UnderlineYOffset = 0;
            this.txtDrugScPatientId.Leave += new System.EventHandler(this.txtDrugScPatientId_Leave);
            // 
            // txtPatientName
            // 
            resources.ApplyResources(this.txtPatientName, "txtPatientName");
            this.txtPatientName.AssociatedLabel = this.lblPatientName;
            this.txtPatientName.HiddenText = "";
            this.txtPatientName.IsDirty = false;
            this.txtPatientName.Name = "txtPatientName";
            this.txtPatientName.Required = false;
            this.txtPatientName.ShowCutCopyPasteContextMenu = false;
            this.txtPatientName.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtPatientName.UnderlineYOffset = 0;
            // 
            // btnSearchPatient
            // 
            this.btnSearchPatient.AssociatedLabel = null;
            this.btnSearchPatient.AssociatedMenuName = null;
            this.btnSearchPatient.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Browse;
            resources.ApplyResources(this.btnSearchPatient, "btnSearchPatient");
            this.btnSearchPatient.Name = "btnSearchPatient";
            this.btnSearchPatient.Required = false;
            this.btnSearchPatient.UseVisualStyleBackColor = true;
            this.btnSearchPatient.Click += new System.EventHandler(this.btnSearchPatient_Click);
            // 
            // grpSelectCounselor
            // 
            this.grpSelectCounselor.AssociatedLabel = null;
            this.grpSelectCounselor.CanGrowHorizontally = false;
            this.grpSelectCounselor.CanGrowVertically = false;
            this.grpSelectCounselor.Controls.Add(this.cboCounselor);
            this.grpSelectCounselor.Controls.Add(this.lblCounselor);
            this.grpSelectCounselor.FixedHeight = 0D;
            this.grpSelectCounselor.FixedWidth = 0D;
            this.grpSelectCounselor.HeightFactor = 1D;
            resources.ApplyResources(this.grpSelectCounselor, "grpSelectCounselor");
            this.grpSelectCounselor.Name = "grpSelectCounselor";
            this.grpSelectCounselor.Required = false;
            this.grpSelectCounselor.TabStop = false;
            this.grpSelectCounselor.WidthFactor = 1D;
            // 
            // cboCounselor
            // 
            this.cboCounselor.AssociatedLabel = this.lblCounselor;
            this.cboCounselor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCounselor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboCounselor, "cboCounselor");
            this.cboCounselor.FormattingEnabled = true;
            this.cboCounselor.IsDirty = false;
            this.cboCounselor.Name = "cboCounselor";
            this.cboCounselor.Required = false;
            // 
            // lblCounselor
            // 
            this.lblCounselor.AssociatedLabel = null;
            resources.ApplyResources(this.lblCounselor, "lblCounselor");
            this.lblCounselor.IsDataLabel = false;
            this.lblCounselor.Name = "lblCounselor";
            this.lblCounselor.Required = false;
            // 
            // nGroupBox3
            // 
            this.nGroupBox3.AssociatedLabel = null;
            this.nGroupBox3.CanGrowHorizontally = false;
            this.nGroupBox3.CanGrowVertically = false;
            this.nGroupBox3.Controls.Add(this.dteLabelsForDate);
            this.nGroupBox3.Controls.Add(this.radLabelforDate);
            this.nGroupBox3.Controls.Add(this.radOneLabelforCounselorPatient);
            this.nGroupBox3.Controls.Add(this.radIndividualPatientLabels);
            this.nGroupBox3.Controls.Add(this.radOneLabelforeachActivePatient);
            this.nGroupBox3.FixedHeight = 0D;
            this.nGroupBox3.FixedWidth = 0D;
            this.nGroupBox3.HeightFactor = 1D;
            resources.ApplyResources(this.nGroupBox3, "nGroupBox3");
            this.nGroupBox3.Name = "nGroupBox3";
            this.nGroupBox3.Required = false;
            this.nGroupBox3.TabStop = false;
            this.nGroupBox3.WidthFactor = 1D;
            // 
            // dteLabelsForDate
            // 
            this.dteLabelsForDate.AssociatedLabel = null;
            this.dteLabelsForDate.BindableValue = new System.DateTime(2006, 2, 13, 0, 0, 0, 0);
            this.dteLabelsForDate.DropDownCalendar.Location = ((System.Drawing.Point)(resources.GetObject("dteLabelsForDate.DropDownCalendar.Location")));
            this.dteLabelsForDate.DropDownCalendar.Name = "";
            this.dteLabelsForDate.DropDownCalendar.Size = ((System.Drawing.Size)(resources.GetObject("dteLabelsForDate.DropDownCalendar.Size")));
            this.dteLabelsForDate.DropDownCalendar.TabIndex = ((int)(resources.GetObject("dteLabelsForDate.DropDownCalendar.TabIndex")));
            this.dteLabelsForDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.WithSpinButton;
            resources.ApplyResources(this.dteLabelsForDate, "dteLabelsForDate");
            this.dteLabelsForDate.IsDirty = false;
            this.dteLabelsForDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dteLabelsForDate.Name = "dteLabelsForDate";
            this.dteLabelsForDate.Nullable = true;
            this.dteLabelsForDate.Required = false;
            this.dteLabelsForDate.Value = new System.DateTime(2006, 2, 13, 0, 0, 0, 0);
            // 
            // radLabelforDate
            // 
            this.radLabelforDate.AssociatedLabel = null;
            this.radLabelforDate.IsDirty = false;
            resources.ApplyResources(this.radLabelforDate, "radLabelforDate");
            this.radLabelforDate.Name = "radLabelforDate";
            this.radLabelforDate.Required = false;
            this.radLabelforDate.UseVisualStyleBackColor = true;
            this.radLabelforDate.CheckedChanged += new System.EventHandler(this.radLabelforDate_CheckedChanged);
            // 
            // radOneLabelforCounselorPatient
            // 
            this.radOneLabelforCounselorPatient.AssociatedLabel = null;
            this.radOneLabelforCounselorPatient.IsDirty = false;
            resources.ApplyResources(this.radOneLabelforCounselorPatient, "radOneLabelforCounselorPatient");
            this.radOneLabelforCounselorPatient.Name = "radOneLabelforCounselorPatient";
            this.radOneLabelforCounselorPatient.Required = false;
            this.radOneLabelforCounselorPatient.UseVisualStyleBackColor = true;
            this.radOneLabelforCounselorPatient.CheckedChanged += new System.EventHandler(this.radOneLabelforCounselorPatient_CheckedChanged);
            // 
            // radIndividualPatientLabels
            // 
            this.radIndividualPatientLabels.AssociatedLabel = null;
            this.radIndividualPatientLabels.IsDirty = false;
            resources.ApplyResources(this.radIndividualPatientLabels, "radIndividualPatientLabels");
            this.radIndividualPatientLabels.Name = "radIndividualPatientLabels";
            this.radIndividualPatientLabels.Required = false;
            this.radIndividualPatientLabels.UseVisualStyleBackColor = true;
            this.radIndividualPatientLabels.CheckedChanged += new System.EventHandler(this.radIndividualPatientLabels_CheckedChanged);
            // 
            // radOneLabelforeachActivePatient
            // 
            this.radOneLabelforeachActivePatient.AssociatedLabel = null;
            this.radOneLabelforeachActivePatient.Checked = true;
            this.radOneLabelforeachActivePatient.IsDirty = false;
            resources.ApplyResources(this.radOneLabelforeachActivePatient, "radOneLabelforeachActivePatient");
            this.radOneLabelforeachActivePatient.Name = "radOneLabelforeachActivePatient";
            this.radOneLabelforeachActivePatient.Required = false;
            this.radOneLabelforeachActivePatient.TabStop = true;
            this.radOneLabelforeachActivePatient.UseVisualStyleBackColor = true;
            // 
            // grpOptions
            // 
            this.grpOptions.AssociatedLabel = null;
            this.grpOptions.CanGrowHorizontally = false;
            this.grpOptions.CanGrowVertically = false;
            this.grpOptions.FixedHeight = 0D;
            this.grpOptions.FixedWidth = 0D;
            this.grpOptions.HeightFactor = 1D;
            resources.ApplyResources(this.grpOptions, "grpOptions");
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Required = false;
            this.grpOptions.TabStop = false;
            this.grpOptions.WidthFactor = 1D;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnPrintLabels
            // 
            resources.ApplyResources(this.btnPrintLabels, "btnPrintLabels");
            this.btnPrintLabels.AssociatedLabel = null;
            this.btnPrintLabels.AssociatedMenuName = null;
            this.btnPrintLabels.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Browse;
            this.btnPrintLabels.Name = "btnPrintLabels";
            this.btnPrintLabels.Required = false;
            this.btnPrintLabels.UseVisualStyleBackColor = true;
            this.btnPrintLabels.Click += new System.EventHandler(this.btnPrintLabels_Click);
            // 
            // pnlBottom
            // 
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.btnPrintLabels);
            resources.ApplyResources(this.pnlBottom, "pnlBottom");
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // LabelPreparation
            // 
            this.Name = "LabelPreparation";
            this.pnlMain.ResumeLayout(false);
            this.TCLabelPreparation.ResumeLayout(false);
            this.tbpDosingLabels.ResumeLayout(false);
            this.grpSpecialInstructions.ResumeLayout(false);
            this.grpDosing.ResumeLayout(false);
            this.grpDosing.PerformLayout();
            this.grpIndividualPatientLabelInfo.ResumeLayout(false);
            this.grpIndividualPatientLabelInfo.PerformLayout();
            this.grpPrint.ResumeLayout(false);
            this.tbpInventoryLabels.ResumeLayout(false);
            this.grpInventoryLabels.ResumeLayout(false);
            this.grpSpecialInstructionsInv.ResumeLayout(false);
            this.grpInventoryLabelInformation.ResumeLayout(false);
            this.tbpDrugScreenLabels.ResumeLayout(false);
            this.grpDrugScreenLabels.ResumeLayout(false);
            this.grpSpecialDrugScreenMessage.ResumeLayout(false);
            this.grpIndvidualPatientLabelInformation.ResumeLayout(false);
            this.grpSelectCounselor.ResumeLayout(false);
            this.nGroupBox3.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		
		/// <summary>
		/// Exceptions here are shown to the user through methError rather than rethrown, so a
		/// failed close leaves the screen open.
		/// </summary>
		private void btnClose_Click(object sender, EventArgs e)
		{
			string psMethodName = "btnClose_Click";
			try
			{
				if (Tag != null)
				{
					// A tagged form is closed through the framework by its tag. An untagged one
					// closes its parent form.
					Close(Tag.ToString());
				}
				else
				{
					ParentForm.Close();
				}
			}
			catch (TortaraException nex)
			{
				// A TortaraException keeps its original details and only gains this method on its
				// call stack, while any other exception is wrapped in a new TortaraException with
				// the original as inner exception.
				nex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(nex);
			}
			catch (SqlException ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
			catch(Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		/// <summary>
		/// Code tables, a new LabelPrinter and the site id are set before InitForm, because
		/// InitForm and LoadCombos read them. Errors are wrapped and rethrown to the caller rather
		/// than shown, and in that case the form is not shown.
		/// </summary>
		public override void Display(params object[] arguments)
		{
			string psMethodName = "Display";
			try
			{
				ctCodeTables     = ((appObject)MainSDIForm.appObject).CodeTables;
				// The new printer has no layout yet. FillLabelSheet at the end of this method
				// loads it for meLabelOptions.
				moLabelPrinter   = new LabelPrinter(MainSDIForm.Server);
				miSiteId = ((appObject)MainSDIForm.appObject).SiteID;
				InitForm();

				// The overload is picked by argument count. Fifteen arguments open the screen for
				// one patient's dosing labels, four open it for label selection, and any other
				// count opens it for all patients. Slots 0 to 13 are cast in the order
				// DisplayForPatientLabel declares them, so a caller that reorders or retypes one
				// fails with an InvalidCastException. Slot 14 is never read, because the form's
				// own MainSDIForm is passed in its place.
				if (arguments.Length == 15)
				{
					DisplayForPatientLabel( (int)arguments[0],
						(string)arguments[1],
						(double)arguments[2],
						(int)arguments[3],
						(int)arguments[4],
						(int)arguments[5],
						(int)arguments[6],
						(int)arguments[7],
						(string)arguments[8],
						(string)arguments[9],
						(int)arguments[10],
						(bool)arguments[11],
						(int)arguments[12],
						(string)arguments[13],
						MainSDIForm
						);
					// Looks up the patient set by DisplayForPatientLabel on the server. With a
					// usable schedule it refreshes the display id, combos and label warnings;
					// otherwise it clears the dose fields, disables printing and shows a message
					// box before the form appears.
					LookupFieldsPostPatientSearch(miPatientId);
				}
				else if (arguments.Length == 4)
				{
					// Four-argument mode expects patient id, user id, workstation id and program
					// area in that order. Any other type in a slot throws InvalidCastException.
					DisplayForLabelSelection((int)arguments[0],
						(int)arguments[1],
						(string) arguments[2],
						(string)arguments[3]); 
					
				}
				else
				{
					// The all-patients mode uses the logged-in user and machine name, and passes
					// an empty program area so the LABEL_PREPARATION default applies.
					DisplayForAllLabels(((appObject)MainSDIForm.appObject).UserID,((appObject)MainSDIForm.appObject).MachineName,"");
					
					// Only this all-patients path sets IsPatientAware; the fifteen- and
					// four-argument paths leave it as it was.
					IsPatientAware = true;
					// When a patient is already in context, the screen switches to an individual
					// label for that patient. The check for not already checked prevents a second
					// load through the CheckedChanged handler.
					if (MainSDIForm.CurrentPatientID != 0 && radIndividualPatientLabel.Checked == false)
					{
						// Setting Checked raises radIndividualPatientLabel_CheckedChanged before
						// the next line runs, and that handler reads the same context patient from
						// MainSDIForm.
						radIndividualPatientLabel.Checked = true;
						txtPatientId.Text = MainSDIForm.CurrentDisplayID;
						miPatientId = MainSDIForm.CurrentPatientID;

						// The service call runs on the thread pool and is then waited on with
						// Result. Its continuations therefore never need the UI thread, which is
						// blocked here until the dose info returns.
						doseInfo = System.Threading.Tasks.Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(miPatientId)).Result;
						// A null result keeps individual mode selected but empties the dose fields
						// and resets the multi-dose and blind flags.
						if (doseInfo != null)
						{
							// The handler is detached while SelectedValue is set from the service
							// data. Otherwise the change would fire LookupMessageFields and
							// overwrite the instruction boxes halfway through the load. It is
							// attached again straight afterwards.
							cboDrugType.SelectedIndexChanged -= cboDrugType_SelectedIndexChanged;
							cboDrugType.SelectedValue = doseInfo.iDrugType;
							cboDrugType.SelectedIndexChanged += cboDrugType_SelectedIndexChanged;
							
							cboDoseType.SelectedIndexChanged -= cboDoseType_SelectedIndexChanged;
							cboDoseType.SelectedValue = doseInfo.iDoseType;
							cboDoseType.SelectedIndexChanged += cboDoseType_SelectedIndexChanged;

							txtCurrentDosage.Text = doseInfo.dblCurrentDosage.ToString();
							mbMultiDoseBottle = doseInfo.bMultiDoseBottle;
							mbDetoxBlind = doseInfo.bBlindDose;
							// Only a dose that is not split forces dose number 1. A split dose
							// keeps whatever number the box already holds.
							if (!doseInfo.bSplitDose)
								txtDoseNumber.Text = "1";

							// Fetches the dose info a second time, refreshes the display id from
							// the server, and loads the dispensing-rule warnings now that both
							// combos are set.
							LookupFieldsPostPatientSearch(miPatientId);
							txtNoOfDoses.Focus();
						}
						else
						{
							ClearDoseLabelsFields();
						}

					}
				}
				// FillLabelSheet builds the starting-label buttons for the current meLabelOptions.
				// isloading is cleared only afterwards, so combo changes made during the load do
				// not trigger warning lookups.
				FillLabelSheet();
                isloading = false;
				// Show runs only if every step above succeeded. Any exception skips it and
				// propagates wrapped to the caller.
				Show();
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
                throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
                throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Sets only fields: new preparation rows on print, no label-selection relaxations and no
		/// Rx number. It touches no controls.
		/// </summary>
		public void DisplayForAllLabels(int piUserId,string psWorkstationId, string psProgramArea)
		{
			string psMethodName = "DisplayForAllLabels";
			try
			{
				// True means a later print rebuilds the preparation rows instead of only adding
				// padding.
				mbDeletePreparation = true;
				mbLabelSelection = false;
				
				miUserId = piUserId;
				msWorkstationId = psWorkstationId;

				// An empty program area falls back to LABEL_PREPARATION, so the label rows are
				// always tagged with a program area.
				if (psProgramArea.Length > 0)
				{
					msProgramArea = psProgramArea;
				}
				else
				{
					msProgramArea = "LABEL_PREPARATION";
				}
				msRxNumber = "";
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
	}
		
		/// <summary>
		/// Reloads the dosing fields when the context patient has changed. Nothing happens unless
		/// NeedsPatientRefresh is set, a patient is in context and individual labels are selected.
		/// Errors are rethrown, and the cursor is reset in finally.
		/// </summary>
		public override void RefreshScreen()
		{
			string psMethodName = "RefreshScreen";
			try
			{
				// This only runs after the patient context changes, and only while individual
				// labels are selected. The dose count is cleared so that a count entered for the
				// previous patient is not reused.
				if (this.NeedsPatientRefresh)
				{
					// With all-patients selected, a patient change leaves the screen untouched.
					if (MainSDIForm.CurrentPatientID != 0 && this.radIndividualPatientLabel.Checked)
					{
						txtPatientId.Text = MainSDIForm.CurrentDisplayID;
						miPatientId = MainSDIForm.CurrentPatientID;

						// Blocks the UI thread until the dose-info service returns.
						doseInfo = System.Threading.Tasks.Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(miPatientId)).Result;
						if (doseInfo != null)
						{
							cboDrugType.SelectedIndexChanged -= cboDrugType_SelectedIndexChanged;
							cboDrugType.SelectedValue = doseInfo.iDrugType;
							cboDrugType.SelectedIndexChanged += cboDrugType_SelectedIndexChanged;

							cboDoseType.SelectedIndexChanged -= cboDoseType_SelectedIndexChanged;
							cboDoseType.SelectedValue = doseInfo.iDoseType;
							cboDoseType.SelectedIndexChanged += cboDoseType_SelectedIndexChanged;

							txtCurrentDosage.Text = doseInfo.dblCurrentDosage.ToString();
							mbMultiDoseBottle = doseInfo.bMultiDoseBottle;
							mbDetoxBlind = doseInfo.bBlindDose;
							if (!doseInfo.bSplitDose)
								txtDoseNumber.Text = "1";

							txtNoOfDoses.Text= "";
							txtNoOfDoses.Focus();

							// Runs after the combos and dosage are set. It fetches the dose info
							// again and loads the label warnings for the new patient.
							LookupFieldsPostPatientSearch(miPatientId);

						}
						else
						{
							ClearDoseLabelsFields();
						}

					}

				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Fills the dosing tab for one patient from values the caller already has, without
		/// fetching dose info itself. Display calls it after InitForm, so the dates, dose count and
		/// combos set here overwrite InitForm's defaults.
		/// </summary>
		public void DisplayForPatientLabel(int piPatientID,
			string psPatientDisplayId,
			double pdblCurrentDosage,
			int piNumDoses,
			int piDrugType,
			int piDoseType,
			int piUserId,
			int piSiteId,
			string psProgramArea,
			string psWorkstationID,
			int  peLabelOptions,
			bool pbDeletePreparation,
			int piDoseNumber,
			string psRxNumber,
			MainForm poMainForm)
		{
			string psMethodName = "DisplayForPatientLabel";
			try
			{
				// Display passes its own MainSDIForm, so on that path this assignment does not
				// change the form.
				MainSDIForm = poMainForm;
				miPatientId = piPatientID;
				miSiteId = piSiteId;
				mbDeletePreparation = pbDeletePreparation;
				miUserId = piUserId;

				msWorkstationId = psWorkstationID;
				mbLabelSelection = false;
				// This applies the same fallback as DisplayForAllLabels for an empty program area.
				if (psProgramArea.Length > 0)
				{
					msProgramArea = psProgramArea;
				}
				else
				{
					msProgramArea = "LABEL_PREPARATION";
				}
				msRxNumber = psRxNumber;

				// Values not listed keep the current tab. BagLabels opens the inventory tab and
				// RxLabels opens the drug-screen tab.
				switch (peLabelOptions)
				{
					case (int)MethEnumerators.LabelOptions.NormalDosingLabels:
						TCLabelPreparation.SelectedTab = tbpDosingLabels;
						break;
					case (int)MethEnumerators.LabelOptions.RxLabels:
						TCLabelPreparation.SelectedTab = tbpDrugScreenLabels;
						break;
					case (int)MethEnumerators.LabelOptions.BagLabels:
                        TCLabelPreparation.SelectedTab = tbpInventoryLabels;
                        break;
				}


				txtPatientId.Text         = psPatientDisplayId;
				txtCurrentDosage.Text     = pdblCurrentDosage.ToString();
				// The start and take-on dates come from the main form's current date, while
				// InitForm had set them to the machine's Today.
				dteDispenseStartDate.Value  = MainSDIForm.CurrentDate;				
				dteTakeOnAfterDate.Value    = MainSDIForm.CurrentDate;
				// When this option was not already checked, this raises
				// radIndividualPatientLabel_CheckedChanged. With a context patient in MainSDIForm,
				// that handler sets miPatientId and the dose fields from the context patient
				// before the caller's values are written below.
				radIndividualPatientLabel.Checked = true;								
				txtCurrentDosage.Text = pdblCurrentDosage.ToString();
				// When the PrintDispenseDateLabel preference is off, one label fewer is requested.
				// For example, 7 doses become 6. When it is on, the count passes through
				// unchanged.
				if (((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel"))
					txtNoOfDoses.Text = piNumDoses.ToString();
				else
					txtNoOfDoses.Text = (piNumDoses - 1).ToString();
					

				// A dose number of 0 or less leaves the dose number box as it was.
				if (piDoseNumber > 0)
					txtDoseNumber.Text = piDoseNumber.ToString();
				
				// These assignments are made with the combo handlers attached. If isloading has
				// already been cleared, they trigger warning lookups.
				cboDoseType.SelectedValue = piDoseType;
				cboDrugType.SelectedValue = piDrugType;

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}


		/// <summary>
		/// Binds the two drug type and two dose type combos from code tables, then the counselor
		/// and site lists from stored procedures. The type and counselor selections are cleared to
		/// -1 so nothing is preselected.
		/// </summary>
		private void LoadCombos()
		{
			string psMethodName = "LoadCombos";
			try
			{
				// Setting SelectedIndex to -1 raises the combo's change handler, which skips the
				// warning lookup while isloading is still true.
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDoseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);
				cboDoseType.SelectedIndex = -1;
				
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
				cboDrugType.SelectedIndex = -1;
				
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDrugTypeInv, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
				cboDrugTypeInv.SelectedIndex = -1;

				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDoseTypeInv, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);
				cboDoseTypeInv.SelectedIndex = -1;

				// The counselor combo shows the description column and stores the id column. Its
				// selected value later becomes the @counselor_id text for the UA patient list.
				methCommonForms.FillBoundCombo(cboCounselor, MainSDIForm.Server, "user_info_retrieve_p", "description", "id");
				cboCounselor.SelectedIndex = -1;

				methCommonForms.FillBoundCombo(cboSite, MainSDIForm.Server, "common_site_list_retrieve_p", "name", "id", false, new object[] { null, null, null, true  });

				// With more than one active site the user's default site is chosen. Otherwise the
				// first active site is used, which assumes at least one exists.
				if (((appObject)MainSDIForm.appObject).SiteList.UserActiveSites.Count > 1)
				{
					cboSite.SelectedValue = ((appObject)MainSDIForm.appObject).UserDefaultSiteID;
				}
				else
				{
					cboSite.SelectedValue = Convert.ToInt32(((appObject)MainSDIForm.appObject).SiteList.UserActiveSites[0].ID);
				}
			}
			catch(TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch(Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}
		
		
		
		/// <summary>
		/// Works in two phases: it prepares label rows through the printer, then prints the report
		/// for the label type. It replaces moLabelPrinter, miReportId and meLabelOptions with its
		/// arguments, so later clicks on this screen use them. Errors are wrapped and rethrown.
		/// </summary>
		public void PrintLabels(LabelPrinter poLabelPrinter, 
								int piStartingLabel,
								MethEnumerators.LabelOptions peLabelOptions,
								MethEnumerators.LabelSelection peLabelSelection,
								int piUserId,
								int piSiteId,
								string psWorkstationId,
								string psProgramArea,
								string pdteDispenseDate, 
								string pdteTakeOnDate,
								bool pbIncludeAbsent,
								int piNumDoses,
								double pdblDosageAmount,
								int piDoseNumber,
								int piPatientID,
								int piDoseType,
								int piDrugType,
								string psSDInstructions,
								string psMDInstructions,
								bool pbMultiDoseBottle,
								string pdteDispenseEndDate,
								bool pbDeleteAllLabels,
								string psRxNumber,
								string psDoseIdList,
								bool pbBlindDoser,
								bool pbDispenseDatePreference,
								bool checkForWarningMsgOverride,
								string labelWarningMsg)
		{
			string psMethodName = "PrintLabels";
			try
			{
				// The report id is captured from the given printer before preparation, and the
				// print step below reads moLabelPrinter.ReportId again.
				moLabelPrinter = poLabelPrinter;
				miReportId     = moLabelPrinter.ReportId;
				meLabelOptions = peLabelOptions;

				// When pbDeleteAllLabels is true, the label preparation rows are built for the
				// chosen label type. When it is false, only padding rows are inserted,
				// piStartingLabel - 1 of them. Starting at label 4 therefore inserts 3 blank
				// positions ahead of the first printed label.
				if (pbDeleteAllLabels)
				{
					// Blank single-dose instructions are filled from this screen's text box when
					// printing started here. Otherwise they come from the DoseLabelSpecialInst
					// preference.
					if (psSDInstructions.Length == 0)
					{
						if (PrintFromLabelPrep)
						{
							psSDInstructions = txtSingleDoseBottle.Text;
						}
						else
						{
							psSDInstructions = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DoseLabelSpecialInst");	
						}
						
					}
					
					// Multi-dose instructions are kept only for multi-dose bottles. They are
					// forced to an empty string otherwise, even when the caller passed text.
					if (pbMultiDoseBottle)
					{
						if (PrintFromLabelPrep)
						{
							psMDInstructions = txtMultiDoseBottle.Text;
						}
						else
						{
							psMDInstructions = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DoseLabelMultiDoseInst");
						}
						
					
					}
					else
					{
						psMDInstructions = "";
					}
					// Each label option chooses between building rows for all patients over a date
					// range and building one patient's run of doses. An option not listed prepares
					// nothing.
					switch (peLabelOptions)
					{
						case MethEnumerators.LabelOptions.NormalDosingLabels :
							// All-patients dosing takes the dispense start and end dates, the
							// site, user, workstation, program area and the include-absent flag.
							// The take-on date, dose values and instructions are not passed to it.
							if (peLabelSelection == MethEnumerators.LabelSelection.AllPatients)
								moLabelPrinter.FillPrepAllLabelsRange(pdteDispenseDate, 
									pdteDispenseEndDate, 
									piStartingLabel,
									piUserId,
									piSiteId,
									psWorkstationId,
									psProgramArea,
									pbIncludeAbsent,
									pbDeleteAllLabels);
							else if (peLabelSelection == MethEnumerators.LabelSelection.IndividualPatients)
							{
								// The blind flag passed here is mbDetoxBlind, and two fixed false
								// values are passed in every individual call in this method.
								moLabelPrinter.FillPrepIndividualLabels(piSiteId,
									piUserId,
									psWorkstationId,
									psProgramArea,
									pdteDispenseDate,
									pdteTakeOnDate,
									piPatientID,
									pdblDosageAmount,
									piDoseNumber,
									piNumDoses,
									piStartingLabel,
									piDrugType, 
									piDoseType,
									psSDInstructions,
									psMDInstructions,
									pbMultiDoseBottle,
									psRxNumber,
									pbDeleteAllLabels,
									mbDetoxBlind,
									false,
									peLabelOptions,
									false,
									pbDispenseDatePreference,
									checkForWarningMsgOverride,
									labelWarningMsg); 

							}
							break;

						case MethEnumerators.LabelOptions.BagLabels :
							// Bag and inventory labels fill blank single-dose instructions a
							// second time. For example, when the screen box was empty,
							// psSDInstructions stays empty after the step above and is then filled
							// from DoseLabelSpecialInst here.
							if (psSDInstructions.Length == 0)
							{
								psSDInstructions = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DoseLabelSpecialInst");	
							}
							moLabelPrinter.FillPrepIndividualLabels(piSiteId,
								piUserId,
								psWorkstationId,
								psProgramArea,
								pdteDispenseDate,
								pdteTakeOnDate,
								piPatientID,
								pdblDosageAmount,
								piDoseNumber,
								piNumDoses,
								piStartingLabel,
								piDrugType, 
								piDoseType,
								psSDInstructions,
								psMDInstructions,
								pbMultiDoseBottle,
								psRxNumber,
								pbDeleteAllLabels,
								mbDetoxBlind,
								false,
								peLabelOptions,
								false,
								pbDispenseDatePreference,
								checkForWarningMsgOverride,
								labelWarningMsg);
							break;

						case MethEnumerators.LabelOptions.InventoryLabels:
							if (psSDInstructions.Length == 0)
							{
								psSDInstructions = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DoseLabelSpecialInst");	
							}
							moLabelPrinter.FillPrepIndividualLabels(piSiteId,
								piUserId,
								psWorkstationId,
								psProgramArea,
								pdteDispenseDate,
								pdteTakeOnDate,
								piPatientID,
								pdblDosageAmount,
								piDoseNumber,
								piNumDoses,
								piStartingLabel,
								piDrugType, 
								piDoseType,
								psSDInstructions,
								psMDInstructions,
								pbMultiDoseBottle,
								psRxNumber,
								pbDeleteAllLabels,
								mbDetoxBlind,
								false,
								peLabelOptions,
								false,
								pbDispenseDatePreference,
								checkForWarningMsgOverride,
								labelWarningMsg);
							break;


						// UA labels have no second fill, so the single-dose instructions stay
						// empty when both the argument and the screen box were empty.
						case MethEnumerators.LabelOptions.UALabels :
							moLabelPrinter.FillPrepIndividualLabels(piSiteId,
								piUserId,
								psWorkstationId,
								psProgramArea,
								pdteDispenseDate,
								pdteTakeOnDate,
								piPatientID,
								pdblDosageAmount,
								piDoseNumber,
								piNumDoses,
								piStartingLabel,
								piDrugType, 
								piDoseType,
								psSDInstructions,
								psMDInstructions,
								pbMultiDoseBottle,
								psRxNumber,
								pbDeleteAllLabels,
								mbDetoxBlind,
								false,
								peLabelOptions,
								false,
								pbDispenseDatePreference,
								checkForWarningMsgOverride,
								labelWarningMsg);
							break;

						case MethEnumerators.LabelOptions.RxLabels :
							// A selection other than AllPatients or IndividualPatients prepares
							// nothing for Rx labels, yet the print step below still prints the Rx
							// report.
							if (peLabelSelection == MethEnumerators.LabelSelection.AllPatients)
								moLabelPrinter.FillPrepAllLabelsRange(pdteDispenseDate, 
									pdteDispenseEndDate, 
									piStartingLabel,
									piUserId,
									piSiteId,
									psWorkstationId,
									psProgramArea,
									pbIncludeAbsent,
									pbDeleteAllLabels); 

							if (peLabelSelection == MethEnumerators.LabelSelection.IndividualPatients)
							{
								moLabelPrinter.FillPrepIndividualLabels(piSiteId,
									piUserId,
									psWorkstationId,
									psProgramArea,
									pdteDispenseDate,
									pdteTakeOnDate,
									piPatientID,
									pdblDosageAmount,
									piDoseNumber,
									piNumDoses,
									piStartingLabel,
									piDrugType, 
									piDoseType,
									psSDInstructions,
									psMDInstructions,
									pbMultiDoseBottle,
									psRxNumber,
									pbDeleteAllLabels,
									mbDetoxBlind,
									false,
									peLabelOptions,
									false,
									pbDispenseDatePreference,
									checkForWarningMsgOverride,
									labelWarningMsg);
							}
							break;
					
						case MethEnumerators.LabelOptions.DrugScreenLabels :
							// Drug-screen labels prepare rows here, but the print switch below has
							// no case for them, so no report is printed from this method.
							if (peLabelSelection == MethEnumerators.LabelSelection.AllPatients)
								moLabelPrinter.FillPrepAllLabelsRange(pdteDispenseDate, 
									pdteDispenseEndDate, 
									piStartingLabel,
									piUserId,
									piSiteId,
									psWorkstationId,
									psProgramArea,
									pbIncludeAbsent,
									pbDeleteAllLabels); 
							if (peLabelSelection == MethEnumerators.LabelSelection.IndividualPatients)
							{
								moLabelPrinter.FillPrepIndividualLabels(piSiteId,
									piUserId,
									psWorkstationId,
									psProgramArea,
									pdteDispenseDate,
									pdteTakeOnDate,
									piPatientID,
									pdblDosageAmount,
									piDoseNumber,
									piNumDoses,
									piStartingLabel,
									piDrugType, 
									piDoseType,
									psSDInstructions,
									psMDInstructions,
									pbMultiDoseBottle,
									psRxNumber,
									pbDeleteAllLabels,
									mbDetoxBlind,
									false,
									peLabelOptions,
									false,
									pbDispenseDatePreference,
									checkForWarningMsgOverride,
									labelWarningMsg);
							}
							break;

						default:
							break;
					}
					
				}
				else
				{
					// This inserts the padding rows without deleting earlier preparation rows.
					moLabelPrinter.InsertPaddingLabels(piSiteId, (piStartingLabel - 1), piUserId, psWorkstationId, psProgramArea);
				}				
				
				// Only these four options produce a report here. The other options end after the
				// preparation step above, and UA labels are printed through PrintDrugScreenLabels
				// instead.
				switch (peLabelOptions)
				{
					case MethEnumerators.LabelOptions.NormalDosingLabels :
						// Both selections call PrintDosingLabels with the same arguments. The
						// selection only changes how the rows were prepared.
						if (peLabelSelection == MethEnumerators.LabelSelection.AllPatients)
						{
							// The report id argument is read from moLabelPrinter after
							// preparation, so it is the report of the printer passed into this
							// method.
							PrintDosingLabels(psWorkstationId,
								psProgramArea, 
								piUserId,
								piPatientID,  
								pbDispenseDatePreference,
								pdblDosageAmount,
								piDoseNumber,
								psRxNumber,
								pbMultiDoseBottle,
								pbBlindDoser,
								psDoseIdList, 
								moLabelPrinter.ReportId,
								piSiteId);
						}
						else if (peLabelSelection == MethEnumerators.LabelSelection.IndividualPatients)
						{
							PrintDosingLabels(psWorkstationId,
								psProgramArea, 
								piUserId,
								piPatientID,  
								pbDispenseDatePreference,
								pdblDosageAmount,
								piDoseNumber,
								psRxNumber,
								pbMultiDoseBottle,
								pbBlindDoser,
								psDoseIdList, 
								moLabelPrinter.ReportId,
								piSiteId);
									
							
						}
						break;
					// The inventory report gets no patient id, unlike the dosing, Rx and bag
					// reports.
					case MethEnumerators.LabelOptions.InventoryLabels :
						PrintInventoryLabels(psWorkstationId,
							psProgramArea, 
							piUserId,
							moLabelPrinter.ReportId,
							piSiteId);
						break;

					case MethEnumerators.LabelOptions.RxLabels :
						PrintRxLabels(psWorkstationId,
							psProgramArea, 
							piUserId,
							piPatientID,
							pbDispenseDatePreference,
							moLabelPrinter.ReportId,
							piSiteId);
						break;                                                                                         

					case MethEnumerators.LabelOptions.BagLabels:
						PrintBagLabels(psWorkstationId,
							psProgramArea, 
							piUserId,
							piPatientID,
							pbDispenseDatePreference,
							moLabelPrinter.ReportId,
							piSiteId);
						break;
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}
		
		/// <summary>
		/// Fetches the report's global parameters for the app object's SiteID, appends five dynamic
		/// parameters and prints. The wait cursor set here is reset in finally even when printing
		/// throws.
		/// </summary>
		public void PrintRxLabels(string workstationID, string programArea, int UserID, int PatientID, bool CheckPreference, int reportID, int siteID)
		{
			string psMethodName = "PrintRxLabels()";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// The count returned here fixes where the dynamic parameters start. For example,
				// with 3 global parameters, dynamicParam1 gets position 4 and dynamicParam5
				// position 8.
				List<ReportParameterInfo> parameters =
					Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
					((appObject)MainSDIForm.appObject).SiteID,
					reportID,
					"",
					null);
				// The dynamic parameters are appended after the global report parameters. Each
				// position is the count so far plus one, so the order of these Add calls decides
				// each parameter's position.
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), workstationID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), programArea, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), UserID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 4), PatientID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 5), CheckPreference, parameters.Count + 1));

				// The report is sent to PDF or straight to the printer, depending on the
				// UsePDFPrintForReports preference.
				using (PrintReportSelector reportPrinter = new PrintReportSelector(MainSDIForm, ((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 7, parameters))
				{
					// Print runs inside the using block, so the selector is disposed only after
					// printing returns or throws.
					reportPrinter.Print();
				}

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		
		/// <summary>
		/// Builds the same five dynamic parameters as PrintRxLabels, and differs only in the
		/// integer passed to PrintReportSelector.
		/// </summary>
		public void PrintBagLabels(string workstationID, string programArea, int UserID, int PatientID, bool CheckPreference, int reportID, int siteID)
		{
			string psMethodName = "PrintBagLabels()";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				List<ReportParameterInfo> parameters =
					Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
					((appObject)MainSDIForm.appObject).SiteID,
					reportID,
					"",
					null);
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), workstationID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), programArea, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), UserID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 4), PatientID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 5), CheckPreference, parameters.Count + 1));

				// Whether the output goes to PDF is read from UsePDFPrintForReports on every call,
				// so a preference change applies to the next print.
				using (PrintReportSelector reportPrinter = new PrintReportSelector(MainSDIForm, ((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 10, parameters))
				{
					reportPrinter.Print();
				}

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// Builds a sample for one patient and test date, saves it through the drug-screen service
		/// and returns the id the service gives back. PrintDrugScreenLabels prints by that id.
		/// Nothing is caught here, so failures reach the caller's handler.
		/// </summary>
		public int CreateDrugScreenSample(int patientId, DateTime testDate)
		{
			DrugScreenSample sample = new DrugScreenSample();
			sample.PatientId = patientId;
			// The default test type must be stored as an integer preference, or Convert throws.
			sample.TestTypeId = Convert.ToInt32(((appObject)MainSDIForm.appObject).Preferences.GetPreference("DefaultDSType"));
			// A blank message is replaced by the DrugScreenLabelMsg preference and written back
			// into the box. Later samples in the same batch then reuse that text.
			if (String.IsNullOrWhiteSpace(txtSpecialDrugScreenMess.Text))
				txtSpecialDrugScreenMess.Text = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DrugScreenLabelMsg");
			// Every sample in a batch carries the text of the message box as it stands when the
			// sample is created.
			sample.LabelInstructions = txtSpecialDrugScreenMess.Text;
			sample.TestDate = testDate;
			// The sample is attributed to the logged-in user from the app object, not to miUserId.
			sample.UserId = ((appObject)MainSDIForm.appObject).UserID;

			// Blocks until the service has saved the sample, so samples in a loop are created one
			// at a time.
			return System.Threading.Tasks.Task.Run(() => DrugScreenServiceWrapper.CreateDrugScreenSample(MainSDIForm.Server, sample)).Result;

		}
		/// <summary>
		/// Prints one report per sample. The sample id is the only dynamic parameter, so one call
		/// prints the labels for exactly one sample.
		/// </summary>
		public void PrintDrugScreenLabels(int sampleId, int reportID, int siteID)
		{
			string psMethodName = "PrintDrugScreenLabels()";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				List<ReportParameterInfo> parameters =
					Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
					((appObject)MainSDIForm.appObject).SiteID,
					reportID,
					"",
					null);
				// With N global parameters, the sample id gets position N + 1.
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), sampleId, parameters.Count + 1));
				
				using (PrintReportSelector reportPrinter = new PrintReportSelector(MainSDIForm, ((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 4, parameters))
				{
					reportPrinter.Print();
				}
				

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// Prints the dosing report from the global parameters, with RptOther1 set to the dose id
		/// list, plus ten dynamic parameters in a fixed order. The report reads them by position,
		/// so the order of the Add calls must not change.
		/// </summary>
		public void PrintDosingLabels(string WorkstationID, 
								string ProgramArea, 
								int UserID,
								int PatientID, 
								bool CheckPreference,
								double DoseAmount, 
								int DoseNumber,
								string RxNumber,
								bool MultiDoseBottle,
								bool BlindDoser,
								string DoseIDList,
								 int reportID,
								 int piSiteID)
		{
			string psMethodName = "PrintDosingLabels()";
			try
			{
				Stopwatch timer = Stopwatch.StartNew();
				
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				List<ReportParameterInfo> parameters =
					Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
					((appObject)MainSDIForm.appObject).SiteID,
					reportID,
					"",
					null);
				// Single requires exactly one RptOther1 parameter among the report's global
				// parameters. It throws if there are none or more than one.
				parameters.Single(r => r.ParameterName == "RptOther1").ParameterValue = DoseIDList;
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), WorkstationID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), ProgramArea, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), UserID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 4), PatientID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 5), CheckPreference, parameters.Count + 1));
				// Position example: with 4 global parameters, WorkstationID lands at 5, DoseAmount
				// at 10 and BlindDoser at 14.
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 6), DoseAmount, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 7), DoseNumber, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 8), RxNumber, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 9), MultiDoseBottle, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 10), BlindDoser, parameters.Count + 1));

                using (PrintReportSelector reportPrinter = new PrintReportSelector(MainSDIForm, ((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 1, parameters))
				{
					reportPrinter.Print();
				}

				
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}

		}
		/// <summary>
		/// Prints the inventory report with only workstation, program area and user as dynamic
		/// parameters.
		/// </summary>
		public void PrintInventoryLabels(string WorkstationID, 
							   string ProgramArea, 
							   int UserID,
							   int reportID,
							   int piSiteID)
		{
			string psMethodName = "PrintInventoryLabels()";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;


				
				List<ReportParameterInfo> parameters =
					Tortara.Framework.Report.Rendering.ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server,
					((appObject)MainSDIForm.appObject).SiteID,
					reportID,
					"",
					null);
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 1), WorkstationID, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 2), ProgramArea, parameters.Count + 1));
				parameters.Add(new ReportParameterInfo(String.Format("dynamicParam{0}", 3), UserID, parameters.Count + 1));

				using (PrintReportSelector reportPrinter = new PrintReportSelector(MainSDIForm, ((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("UsePDFPrintForReports"), reportID, 9, parameters))
				{
					reportPrinter.Print();
				}	
				
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}

		/// <summary>
		/// Rebuilds the start-position radio buttons to match the printer layout for
		/// meLabelOptions. It reloads the printer itself, so callers must set meLabelOptions first.
		/// Errors are wrapped and rethrown.
		/// </summary>
		private void FillLabelSheet()
		{
			string psMethodName = "FillLabelSheet";
			try
			{
				int liLoop, liLabelCount;
				// liViewerID is the next button number. It runs from 1 up to rows × columns across
				// both loops and doubles as the label position text.
				int liViewerID = 1;
				// The printer layout is reloaded for the active label type, and iCount becomes
				// rows × columns. For example, 3 rows × 2 columns gives 6 start positions.
				moLabelPrinter = moLabelPrinter.Retrieve(meLabelOptions, moLabelPrinter);
				iCount = moLabelPrinter.Rows * moLabelPrinter.Columns;
				miReportId = moLabelPrinter.ReportId;
				// A 1×1 sheet has only one possible start position, so the picker is hidden.
				// btnPrintLabels_Click then skips the start-label check because iCount is 1.
				if (moLabelPrinter.Rows == 1 && moLabelPrinter.Columns == 1)
				{
					grpOptions.Visible = false;
				}
				else 
				{
					grpOptions.Visible = true;
					// Buttons from an earlier layout are removed before the new set is added, so
					// that switching tabs does not stack two grids.
					if(grpOptions.Controls.Count > 1)
					{
						this.grpOptions.Controls.Clear();
					}
					// optButton[0] is only a template that fixes the first column's position and
					// size. It is never added to the group, so the visible buttons are numbered
					// from 1. rows × columns must stay below 100, which is the length of the
					// array.
					optButton[0] = new RadioButton();
					optButton[0].Size = new Size(50,20);
					// This sets the left offset to the free width divided by the column count. For
					// example, a width of 400 with 2 columns of 50 gives (400 - 100) / 2 = 150.
					optButton[0].Left = (grpOptions.Width - moLabelPrinter.Columns * optButton[0].Width)/moLabelPrinter.Columns;
					// The top offset uses the same free-space formula plus 25. For example, a
					// height of 200 with 3 rows of 20 gives (200 - 60) / 3 + 25 = 71.
					optButton[0].Top  = (grpOptions.Height - moLabelPrinter.Rows * optButton[0].Height)/moLabelPrinter.Rows + 25;
					
					// Buttons are numbered down each column before moving right. On a 3×2 sheet,
					// column one holds 1 to 3 and column two holds 4 to 6, and the number matches
					// the label position passed as the starting label.
					for (liLoop = 1; liLoop <= moLabelPrinter.Columns; liLoop++)
					{
						int liCurLeft, liCurTop;
						// The first column starts at the template's left. Each later column starts
						// 25 pixels right of the previous button, which is the last button of the
						// column before. With left 150 and width 50, column two starts at 225.
						if (liLoop == 1)
							liCurLeft = optButton[0].Left; 
						else
							liCurLeft = optButton[liViewerID - 1].Left + optButton[liViewerID - 1].Width + 25;
						// Every column restarts at the template's top.
						liCurTop = optButton[0].Top;

						for (liLabelCount = 1; liLabelCount <= moLabelPrinter.Rows; liLabelCount++)
						{
							optButton[liViewerID] = new RadioButton();
							optButton[liViewerID].Size = new Size(50,20);
							grpOptions.Controls.Add(optButton[liViewerID]);
							optButton[liViewerID].Left = liCurLeft;
							optButton[liViewerID].Top  = liCurTop;
							optButton[liViewerID].Text = liViewerID.ToString();
							optButton[liViewerID].Visible = true;
							// TabStop is off, so keyboard tabbing skips the grid buttons.
							optButton[liViewerID].TabStop = false;
							// Buttons in one column touch, with no gap. Each top is the previous
							// top plus the height of 20, so with top 71 the rows sit at 71, 91 and
							// 111.
							liCurTop = optButton[liViewerID].Top + optButton[liViewerID].Height;
							liViewerID ++;
						}
					}
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Resets all three tabs: site, combos, today's dates, instruction texts from preferences
		/// and the dispense-date caption. It overwrites anything set before it, so callers write
		/// patient-specific values afterwards. Errors are wrapped and rethrown.
		/// </summary>
		private void InitForm()
		{
			string psMethodName = "InitForm";
			try
			{


				// The default site is set before LoadCombos fills the site list. LoadCombos then
				// selects a site again.
				cboSite.SelectedValue = ((appObject)MainSDIForm.appObject).UserDefaultSiteID;
				// The site picker is shown only when there is more than one home site. With a
				// single site it stays hidden and keeps the default value.
				if (((appObject)MainSDIForm.appObject).SiteList.AllHomeSites.Count > 1)
				{
					lblSite.Visible = true;
					cboSite.Visible = true;
				}
				else
				{
					lblSite.Visible = false;
					cboSite.Visible = false;
					
				}

				LoadCombos();
				// These dates use the machine's Today. The patient paths later replace the dosing
				// dates with the main form's current date.
				dteDispenseEndDate.Value  = System.DateTime.Today;
				dteDispenseStartDate.Value= System.DateTime.Today;
				dteTakeOnAfterDate.Value  = System.DateTime.Today;

				dteDrugScreenTestDate.Value = System.DateTime.Today;
				dteInvDoseCreated.Value = System.DateTime.Today;
				dteLabelsForDate.Value = System.DateTime.Today;

				txtSingleDoseBottle.Text  = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DoseLabelSpecialInst");
				txtMultiDoseBottle.Text   = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DoseLabelMultiDoseInst");
				// These dosing texts may be cleared or reloaded straight away by
				// CheckAndDisableSpecialInstructions below.
				txtWarningMsg.Text        = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DoseLabelWarningMsg");
				txtInvInstructions.Text   = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("InventoryLabelSpecialInst");
				txtSpecialDrugScreenMess.Text = ((appObject)MainSDIForm.appObject).Preferences.GetPreference("DrugScreenLabelMsg");
				// The dispense-date preference sets both the checkbox and the date caption, which
				// chkPrintDispenseDate_CheckedChanged keeps in step afterwards.
				if (((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel"))
				{  
					lblTakeOnAfterDate.Text = "First Take on Date:";
					chkPrintDispenseDate.Checked = true;
				}
				else
				{
					lblTakeOnAfterDate.Text = "Take on After Date: ";
					chkPrintDispenseDate.Checked = false;
				}
				// The counselor group starts disabled and is enabled only while its option button
				// is checked.
				grpSelectCounselor.Enabled = false;

				CheckAndDisableSpecialInstructions();
            }
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		

		/// <summary>
		/// A search result of 0 means no patient was chosen, and the screen stays unchanged. Errors
		/// are shown, not rethrown.
		/// </summary>
		private void btnPatientId_Click(object sender, EventArgs e)
		{
			string psMethodName = "btnPatientId";
			try
			{
				PatientSearch loPatient = new PatientSearch(MainSDIForm);
				int liPatientId = loPatient.Display();
				if (liPatientId != 0)
				{
					LookupFieldsPostPatientSearch(liPatientId);
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch(Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		/// <summary>
		/// Makes the given patient current, fetches its dose info and either fills the dosing
		/// fields and warnings and enables printing, or clears them, disables printing and shows a
		/// message box. Errors are wrapped and rethrown to the caller.
		/// </summary>
		private void LookupFieldsPostPatientSearch(int patientID)
		{
			string psMethodName = "LookupFieldsPostPatientSearch";
			try
			{
				// This local shadows the doseInfo field, so the field keeps its earlier value.
				DoseInfo doseInfo = new DoseInfo();
				// The display id is refreshed from the server so that the text box matches the
				// patient id actually used.
				txtPatientId.Text = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, patientID);
				miPatientId = patientID;

				doseInfo = System.Threading.Tasks.Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(miPatientId)).Result;
				// A patient with no dose info, no schedule, or a schedule of type None disables
				// printing and clears the dose fields.
				if (doseInfo != null && doseInfo.oSchedule != null && doseInfo.oSchedule.iScheduleType != (int)MethEnumerators.SchedType.None)
				{
					btnPrintLabels.Enabled = true ;
					
					// If drug type or dose type is 0, the dosage is shown as 0. The warning lookup
					// is skipped, and the multi-dose and blind flags keep their previous values.
					if (doseInfo.iDrugType == 0 || doseInfo.iDoseType == 0)
					{
						txtPatientId.Text = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, patientID);
						cboDrugType.SelectedIndexChanged -= cboDrugType_SelectedIndexChanged;
						cboDrugType.SelectedValue = doseInfo.iDrugType;
						cboDrugType.SelectedIndexChanged += cboDrugType_SelectedIndexChanged;
						// Zero types are still written to the combos, which leaves nothing
						// selected when 0 is not a code value.
						cboDoseType.SelectedIndexChanged -= cboDoseType_SelectedIndexChanged;
						cboDoseType.SelectedValue = doseInfo.iDoseType;
						cboDoseType.SelectedIndexChanged += cboDoseType_SelectedIndexChanged;

						txtCurrentDosage.Text = "0";
					}
					else
					{
						cboDrugType.SelectedIndexChanged -= cboDrugType_SelectedIndexChanged;
						cboDrugType.SelectedValue = doseInfo.iDrugType;
						cboDrugType.SelectedIndexChanged += cboDrugType_SelectedIndexChanged;

						cboDoseType.SelectedIndexChanged -= cboDoseType_SelectedIndexChanged;
						cboDoseType.SelectedValue = doseInfo.iDoseType;
						cboDoseType.SelectedIndexChanged += cboDoseType_SelectedIndexChanged;

						txtCurrentDosage.Text = doseInfo.dblCurrentDosage.ToString();
						mbMultiDoseBottle = doseInfo.bMultiDoseBottle;
						mbDetoxBlind = doseInfo.bBlindDose;
						if (!doseInfo.bSplitDose)
							txtDoseNumber.Text = "1";
												
						// The warnings are looked up only after both combos hold the patient's
						// types, because the lookup needs both.
						LookupMessageFields();
						// Enabling the instruction group here undoes the lock set by
						// CheckAndDisableSpecialInstructions once a patient with types is loaded.
						grpSpecialInstructions.Enabled = true;
					}
				}
				else
				{
					btnPrintLabels.Enabled = false;
					MessageBox.Show("The currently selected patient has no dosing information. You will need to enter dosing info before printing labels.", "No Dose Info");
					ClearDoseLabelsFields();
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Finds the dispensing rule for the selected drug type, dose type, the patient's phase and
		/// the current location. It copies the rule's single-dose, multi-dose and dosing warnings
		/// into the three instruction boxes.
		/// </summary>
		private void LookupMessageFields()
		{
			string psMethodName = "LookupMessageFields";
			try
			{
				// The dispensing rule needs both a drug type and a dose type. If either is empty,
				// the instruction boxes are left as they are.
				if (cboDrugType.SelectedValue != null && cboDoseType.SelectedValue != null)
				{

					// The phase is fetched for miPatientId, so that field must already hold the
					// patient whose types are in the combos.
					int iPatientPhase = Solsalio.Common.Common.GetPatientPhaseFromID(MainSDIForm.Server, miPatientId);
					// The rule is looked up in the main form's inventoryDispenseCollection using
					// the site list's current location, not the site chosen in cboSite.
					Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense di = MainSDIForm.inventoryDispenseCollection.GetInventoryDispense(Convert.ToInt32(cboDrugType.SelectedValue), Convert.ToInt32(cboDoseType.SelectedValue), iPatientPhase, ((appObject)MainSDIForm.appObject).SiteList.UserActiveSites.CurrentLocation.ID);
					// With no matching dispensing rule for drug, dose, patient phase and current
					// location, the existing instruction text stays.
					if (di != null)
					{
						int id = di.ID;
						string singleWarning = "", multiWarning = "", dosingWarning = "";
						// The three warnings start empty and are filled through out parameters.
						// The boxes are overwritten even when a warning comes back empty.
						commonForms.GetLabelWarningsFromDispensingRuleID(MainSDIForm.Server, id, MainSDIForm.appObject, out singleWarning, out multiWarning, out dosingWarning);
						txtSingleDoseBottle.Text = singleWarning;
						txtMultiDoseBottle.Text = multiWarning;
						txtWarningMsg.Text = dosingWarning;

                    }
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Handles both checking and unchecking of the individual option. Unlike the drug-screen
		/// option handlers, its exceptions are rethrown rather than shown.
		/// </summary>
		private void radIndividualPatientLabel_CheckedChanged(object sender, System.EventArgs e)
		{
			string psMethodName = "radIndividualPatientLabel_CheckedChanged";
			try
			{
				if (radIndividualPatientLabel.Checked)
				{
					grpIndividualPatientLabelInfo.Enabled = true;
					grpSelectCounselor.Enabled = false;
					dteDispenseEndDate.Enabled = false;
					if (MainSDIForm.CurrentPatientID != 0)
					{
						// Setting Checked to the value it already has raises no second
						// CheckedChanged event.
						radIndividualPatientLabel.Checked = true;
						txtPatientId.Text = MainSDIForm.CurrentDisplayID;
						miPatientId = MainSDIForm.CurrentPatientID;

						doseInfo = System.Threading.Tasks.Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(miPatientId)).Result;
						if (doseInfo != null)
						{
							cboDrugType.SelectedIndexChanged -= cboDrugType_SelectedIndexChanged;
							cboDrugType.SelectedValue = doseInfo.iDrugType;
							cboDrugType.SelectedIndexChanged += cboDrugType_SelectedIndexChanged;

							cboDoseType.SelectedIndexChanged -= cboDoseType_SelectedIndexChanged;
							cboDoseType.SelectedValue = doseInfo.iDoseType;
							cboDoseType.SelectedIndexChanged += cboDoseType_SelectedIndexChanged;

							txtCurrentDosage.Text = doseInfo.dblCurrentDosage.ToString();
							mbMultiDoseBottle = doseInfo.bMultiDoseBottle;
							mbDetoxBlind = doseInfo.bBlindDose;
							if (!doseInfo.bSplitDose)
								txtDoseNumber.Text = "1";
												
							// The dose count is emptied, so a count typed for an earlier patient
							// is not reused.
							txtNoOfDoses.Text = "";
							txtNoOfDoses.Focus();
						}
						else
						{
							ClearDoseLabelsFields();
						}	
						
					}
				}

				else
				{
					// Leaving individual mode clears the patient's dose fields and re-enables the
					// end date. It also restores the shared instruction defaults.
					ClearDoseLabelsFields();
					// Disabling the group keeps the cleared fields from being edited while all
					// patients are selected.
					grpIndividualPatientLabelInfo.Enabled = false;
					dteDispenseEndDate.Enabled = true;
					CheckAndDisableSpecialInstructions();
				}

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		private void CheckAndDisableSpecialInstructions()
		{
			string psMethodName = "CheckAndDisableSpecialInstructions";
			try
			{
				// When any custom label messages exist, the shared instruction boxes are emptied
				// and locked. The text then comes from the dispensing-rule lookup in
				// LookupMessageFields. Otherwise the defaults are reloaded from the preferences.
				if (CheckForCustomInstructions())
				{
					txtSingleDoseBottle.Text = "";
					txtMultiDoseBottle.Text = "";
					txtWarningMsg.Text = "";
					grpSpecialInstructions.Enabled = false;
				}
				else
				{
                    // SingleOrDefault returns null when the preference is missing, and reading
                    // PreferenceValue then throws NullReferenceException. It also throws when two
                    // preferences share the name ignoring case.
                    txtSingleDoseBottle.Text = ((appObject)MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName.ToLower() == "DoseLabelSpecialInst".ToLower()).SingleOrDefault().PreferenceValue;
                    txtMultiDoseBottle.Text = ((appObject)MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName.ToLower() == "DoseLabelMultiDoseInst".ToLower()).SingleOrDefault().PreferenceValue;
                    txtWarningMsg.Text = ((appObject)MainSDIForm.appObject).Preferences.Where(p => p.PreferenceName.ToLower() == "DoseLabelWarningMsg".ToLower()).SingleOrDefault().PreferenceValue;

                    grpSpecialInstructions.Enabled = true;
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Returns true when the procedure's first result table has at least one row. A result with
		/// no tables throws at Tables[0], and the error is wrapped and rethrown.
		/// </summary>
		private bool CheckForCustomInstructions()
		{
			string psMethodName = "CheckForCustomInstructions";
			try
			{
                using (DataSet ds = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("inventory_dispense_label_messages_get_count_existing_p", false)).Result)
                {
                    // Any returned row counts as custom messages existing, whatever its values.
                    if (ds.Tables[0].Rows.Count > 0)
                        return true;
                    else
                        return false;
                }
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Maps the new tab to a label type and rebuilds the start-position grid for that type's
		/// printer layout. Errors are shown, not rethrown.
		/// </summary>
		private void TCLabelPreparation_SelectedIndexChanged(object sender, EventArgs e)
		{
			string psMethodName = "TCLabelPreparation_SelectedIndexChanged";
			try
			{

				// Printing is enabled on every tab change, even when a patient lookup had disabled
				// it.
				btnPrintLabels.Enabled = true;
				// Tab index maps to label type. 0 is dosing, 1 is inventory, and any other index
				// is the drug-screen tab, which prints UALabels.
				if (TCLabelPreparation.SelectedIndex == 0)
				{
					meLabelOptions = MethEnumerators.LabelOptions.NormalDosingLabels;

				}
				else if (TCLabelPreparation.SelectedIndex == 1)
				{
					meLabelOptions = MethEnumerators.LabelOptions.InventoryLabels;

				}
				else
				{
					meLabelOptions = MethEnumerators.LabelOptions.UALabels;

				}
				FillLabelSheet();

				
				// Only the dosing tab shows the patient's dose fields, so they are looked up again
				// only when that tab becomes active with individual labels selected.
				if (meLabelOptions == MethEnumerators.LabelOptions.NormalDosingLabels && radIndividualPatientLabel.Checked)
					LookupFieldsPostPatientSearch(miPatientId);

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch (Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}		
		
		/// <summary>
		/// Reloads the printer for another label type without rebuilding the grid. iCount and
		/// miReportId keep their earlier values.
		/// </summary>
		public void LoadMoLabelPrinter(MethEnumerators.LabelOptions labelType)
		{
			string psMethodName = "LoadMoLabelPrinter";
			try
			{
				moLabelPrinter = moLabelPrinter.Retrieve(labelType, moLabelPrinter);
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Reads the start position and the active tab's fields and dispatches to PrintLabels or
		/// the UA helpers. On a one-label sheet the check is skipped and -1 is passed as the start
		/// position.
		/// </summary>
		private void btnPrintLabels_Click(object sender, EventArgs e )
		{
			string psMethodName = "btnPrintLabels_Click";
			int piStartLabelNumber = -1;
			string strCounselorId = "";
			try
			{
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// On a multi-label sheet a start position is required. When several buttons read
				// as checked, the highest index wins because the loop keeps overwriting the value.
				if (iCount != 1)
				{
					// The loop reads optButton[1] to optButton[iCount], the buttons that
					// FillLabelSheet built for the same layout.
					for (int liIndex = 1; liIndex <= iCount; liIndex++)
					{
						if(optButton[liIndex].Checked == true)
						{
							piStartLabelNumber = liIndex;
						}
					}
					if (piStartLabelNumber < 0) 
					{
						MessageBox.Show("Starting Label is required field", "Application Messsage");

						this.Cursor = System.Windows.Forms.Cursors.Default;
						return ;
					}
				}
				// This flag makes PrintLabels take the instruction text from this screen's boxes
				// instead of the preferences. It is cleared again after the switch.
				PrintFromLabelPrep = true;
				switch (meLabelOptions)
				{
					case MethEnumerators.LabelOptions.NormalDosingLabels :
						// All-patients dosing passes zeros for every patient and dose value and
						// false for multi-dose, so PrintLabels blanks the multi-dose text.
						if (radAllPatients.Checked)	
						{
							PrintLabels(moLabelPrinter, 
								piStartLabelNumber, 
								MethEnumerators.LabelOptions.NormalDosingLabels,
								MethEnumerators.LabelSelection.AllPatients,
								this.miUserId,
								Convert.ToInt32(cboSite.SelectedValue),
								this.msWorkstationId,
								this.msProgramArea,
								dteDispenseStartDate.Value.ToString(),
								dteTakeOnAfterDate.Value.ToString(),
								chkIncludeAbsent.Checked,
								0,
								0,
								0,
           						0,							
								0,
								0,
								txtSingleDoseBottle.Text,
								txtMultiDoseBottle.Text,
								false,
								dteDispenseEndDate.Value.ToString(),
								this.mbDeletePreparation,
								"",
								"",
								false,
								chkPrintDispenseDate.Checked,
								false,
								txtWarningMsg.Text); 
						}
						else if (ValidateIndividualDoseLabels())
						{
							int liNumDoses = 0;
							double ldblDosageAmount = 0;
							// An empty or zero dose count stops the print with a message. The
							// early return still passes through the finally block, so the cursor
							// is reset.
							if (txtNoOfDoses.Text != "" && txtNoOfDoses.Text != "0")
							{
								// Convert.ToInt32 throws FormatException for text that is not an
								// integer, and the catch below shows it.
								liNumDoses = Convert.ToInt32(txtNoOfDoses.Text);								
							}
							else
							{
								liNumDoses = 0;
								MessageBox.Show("Please enter the number of Doses greater than zero and try again");
								return;
							}
							// An empty or "0" dosage is sent as 0. Any other text must parse as a
							// double, or Convert throws and the error is shown by the catch below.
							if (txtCurrentDosage.Text != "" && txtCurrentDosage.Text != "0")
							{
								ldblDosageAmount = Convert.ToDouble(txtCurrentDosage.Text);								
							}
							
							// The dose number text must be an integer. Convert.ToInt32 turns a
							// null SelectedValue into 0 for either combo.
							PrintLabels(moLabelPrinter, 
								piStartLabelNumber, 
								MethEnumerators.LabelOptions.NormalDosingLabels,
								MethEnumerators.LabelSelection.IndividualPatients,
								this.miUserId,
								Convert.ToInt32(cboSite.SelectedValue),
								this.msWorkstationId,
								this.msProgramArea,
								dteDispenseStartDate.Value.ToString(),
								dteTakeOnAfterDate.Value.ToString(),
								false,
								liNumDoses,
								ldblDosageAmount,
								Convert.ToInt32(txtDoseNumber.Text),
								miPatientId,
								Convert.ToInt32(cboDoseType.SelectedValue),
								Convert.ToInt32(cboDrugType.SelectedValue),
								txtSingleDoseBottle.Text,
								txtMultiDoseBottle.Text,
								mbMultiDoseBottle,
								dteDispenseEndDate.Value.ToString(),
								this.mbDeletePreparation,
								this.msRxNumber,
								"",
								mbDetoxBlind,
								chkPrintDispenseDate.Checked,
								false,
								txtWarningMsg.Text);
					}
						break;

					case MethEnumerators.LabelOptions.BagLabels :
						moLabelPrinter.ServerName = ((appObject)MainSDIForm.appObject).Server;
						moLabelPrinter.Retrieve(meLabelOptions, moLabelPrinter);
						// Both inventory-style branches require a dose count and an amount. When
						// either is empty, nothing prints and no message is shown.
						if (txtInvNumofDoses.Text != "" && txtInvDosageAmount.Text != "")
						{
							PrintLabels(moLabelPrinter, 
								piStartLabelNumber, 
								MethEnumerators.LabelOptions.BagLabels,
								MethEnumerators.LabelSelection.IndividualPatients,
								Convert.ToInt32(cboSite.SelectedValue),
								miSiteId,
								this.msWorkstationId,
								this.msProgramArea,
								dteInvDoseCreated.Value.ToString(),
								dteInvDoseCreated.Value.ToString(),
								false,
								Convert.ToInt32(txtInvNumofDoses.Text),
								Convert.ToDouble(txtInvDosageAmount.Text),
								1,
								0,
								Convert.ToInt32(cboDoseTypeInv.SelectedValue),
								Convert.ToInt32(cboDrugTypeInv.SelectedValue),
								txtInvInstructions.Text,
								"",
								false,
								null,
								this.mbDeletePreparation,
								"",
								"",
								false,
								((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel"),
								false,
								"");
							
						}
						break;

					case MethEnumerators.LabelOptions.InventoryLabels:
						moLabelPrinter.ServerName = ((appObject)MainSDIForm.appObject).Server;
						moLabelPrinter.Retrieve(meLabelOptions, moLabelPrinter);
						if (txtInvNumofDoses.Text != "" && txtInvDosageAmount.Text != "")
						{
							// Inventory labels use the dose-created date for both dates and pass a
							// null end date, dose number 1 and patient 0.
							PrintLabels(moLabelPrinter,
								piStartLabelNumber,
								MethEnumerators.LabelOptions.InventoryLabels,
								MethEnumerators.LabelSelection.IndividualPatients,
								this.miUserId,
								Convert.ToInt32(cboSite.SelectedValue),
								this.msWorkstationId,
								this.msProgramArea,
								dteInvDoseCreated.Value.ToString(),
								dteInvDoseCreated.Value.ToString(),
								false,
								Convert.ToInt32(txtInvNumofDoses.Text),
								Convert.ToDouble(txtInvDosageAmount.Text),
								1,
								0,
								Convert.ToInt32(cboDoseTypeInv.SelectedValue),
								Convert.ToInt32(cboDrugTypeInv.SelectedValue),
								txtInvInstructions.Text,
								"",
								false,
								null,
								this.mbDeletePreparation,
								"",
								"",
								false,
								((appObject)MainSDIForm.appObject).Preferences.GetBoolPreference("PrintDispenseDateLabel"),
								false,
								"");

						}
						break;
				
					case MethEnumerators.LabelOptions.UALabels :
						// UA labels use a fresh printer object, so the report id and layout belong
						// to UALabels and not to whatever tab was active earlier.
						moLabelPrinter = new LabelPrinter(MainSDIForm.Server);
						moLabelPrinter = moLabelPrinter.Retrieve(MethEnumerators.LabelOptions.UALabels, 
							moLabelPrinter);
						miReportId     = moLabelPrinter.ReportId;
						if (radIndividualPatientLabels.Checked)
						{
							int liDrugScreenPatientId=0;
							if (txtDrugScPatientId.Text != "")
							{
								// An empty patient id leaves the id at 0, and a sample is still
								// created and printed for it.
								liDrugScreenPatientId = Convert.ToInt32(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtDrugScPatientId.Text));							
							}

							// The date picked on the drug-screen tab becomes the sample's test
							// date.
							int iSampleId = CreateDrugScreenSample(liDrugScreenPatientId, dteDrugScreenTestDate.Value);
							PrintDrugScreenLabels(iSampleId, moLabelPrinter.ReportId, Convert.ToInt32(cboSite.SelectedValue));
						}
						else if (radOneLabelforeachActivePatient.Checked)
						{
							// Uses the same list call as the counselor option, with an empty
							// counselor id.
							PrintAllUALabels(piStartLabelNumber, "");
							
						}
						else if (radLabelforDate.Checked)
						{
							// The date is passed as text and parsed back with Convert.ToDateTime
							// in PrintUALabelsForDate, in the same culture.
							PrintUALabelsForDate(piStartLabelNumber, dteLabelsForDate.Value.ToString(), Convert.ToInt32(cboSite.SelectedValue));

						}
						else 
						{

							// No counselor selected means an empty counselor id. The list query
							// then receives "" for @counselor_id.
							if (cboCounselor.SelectedIndex >= 0)
								strCounselorId = cboCounselor.SelectedValue.ToString();
							else
								strCounselorId = "";

							PrintAllUALabels(piStartLabelNumber, strCounselorId);
						}

						break;
						
					// The Rx branch only reloads the printer layout and report id. Nothing is
					// printed from this button for Rx labels.
					case MethEnumerators.LabelOptions.RxLabels :
						moLabelPrinter.Retrieve(meLabelOptions,
							moLabelPrinter);

						miReportId     = moLabelPrinter.ReportId;
						break;


				}
				// The flag is cleared only on this normal path. A return or an exception inside
				// the switch skips this line.
				PrintFromLabelPrep = false;
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch (Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
			finally
			{
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}


		/// <summary>
		/// Looks up the report's detail row, runs its stored procedure for this machine and user,
		/// and opens a print preview document with the results. Errors are wrapped and rethrown.
		/// </summary>
		private void RunReport()
		{
			string psMethodName = "";
			try
			{
				if (miReportId != 0)
				{
					DataSet ds = new DataSet();
					DataSet dsResults = new DataSet();
					string psStoredProcedure = "";

					ArrayList arrayParameters = new ArrayList();

					arrayParameters.Add(methCommon.CreateParamObject("@report_id", SqlDbType.Int, 4, ParameterDirection.Input, miReportId));

					ds = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("retrieve_label_report_details_p", false, arrayParameters)).Result;
					// The report's procedure name comes from the first detail row. A report id
					// with no details throws here.
					psStoredProcedure = ds.Tables[0].Rows[0]["proc_name"].ToString();

					arrayParameters.Clear();
					arrayParameters.Add(methCommon.CreateParamObject("@workstation_id", SqlDbType.VarChar, 25, ParameterDirection.Input, ((appObject)MainSDIForm.appObject).MachineName));
					// The results are always tagged Label_Preparation and the current machine and
					// user, whatever program area the screen was opened with.
					arrayParameters.Add(methCommon.CreateParamObject("@program_area", SqlDbType.VarChar, 25, ParameterDirection.Input, "Label_Preparation"));					
					arrayParameters.Add(methCommon.CreateParamObject("@user_id", SqlDbType.Int, 4, ParameterDirection.Input, ((appObject)MainSDIForm.appObject).UserID));
					// The procedure name comes from the database row, so what runs here depends on
					// the proc_name stored for the report.
					dsResults = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData(psStoredProcedure, false, arrayParameters)).Result;

					PrintPreview prvw = new PrintPreview();
					// The report title and assembly name are read from the same first detail row
					// as the procedure name.
					MainSDIForm.ShowDoc("Tortara.Framework.Report.PrintPreview",
						"Print Preview",
						null,
						"0",
						false,
						miReportId,
						 1,
						ds.Tables[0].Rows[0]["report_title"],
						ds.Tables[0].Rows[0]["report_assembly_name"],
						"",
						"",
						0,
						dsResults);
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);

			}
		}
		
		/// <summary>
		/// Returns false at the first empty required field. Only the patient id check shows a
		/// message, so the other failures end the click silently without printing.
		/// </summary>
		private bool ValidateIndividualDoseLabels()
		{
			string psMethodName = "ValidateIndividualDoseLabels";
			try
			{
				if (txtPatientId.Text == "")
				{
					MessageBox.Show("Reqd", "Application Message");
					return false;
				}
				if (txtNoOfDoses.Text == "")
				{
					return false;
				}
				if (txtDoseNumber.Text == "")
				{
					
					return false;
				}
				if (cboDoseType.SelectedIndex == -1)
				{					
					return false;

				}
				// In label-selection mode a drug type is not required. Patient id, dose count,
				// dose number and dose type are always required.
				if (cboDrugType.SelectedIndex == -1 && mbLabelSelection == false)
				{
					return false;
				}
				return true;
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}
	
		
		/// <summary>
		/// Empties the dosing patient fields and also the drug-screen patient name box. The combo
		/// handlers are detached around the -1 assignments and attached again afterwards.
		/// </summary>
		private void ClearDoseLabelsFields()
		{
			string psMethodName = "ClearDoseLabelsFields";

			try
			{
				cboDrugType.SelectedIndexChanged -= cboDrugType_SelectedIndexChanged;
				// Clearing the combos with the handlers detached avoids a warning lookup for an
				// empty selection.
				cboDrugType.SelectedIndex = -1;
				cboDrugType.SelectedIndexChanged += cboDrugType_SelectedIndexChanged;

				cboDoseType.SelectedIndexChanged -= cboDoseType_SelectedIndexChanged;
				cboDoseType.SelectedIndex = -1;
				cboDoseType.SelectedIndexChanged += cboDoseType_SelectedIndexChanged;

				txtDoseNumber.Text = "";
				txtCurrentDosage.Text = "";
				txtPatientId.Text = "";
				txtPatientName.Text = "";
				// The multi-dose and blind flags are reset with the fields, so that a later
				// patient without dose info does not inherit them.
				mbMultiDoseBottle = false;
				mbDetoxBlind = false;
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}

		}

		
		private void ClearRxLabelsFields()
		{
		}

		
		/// <summary>
		/// Sets up label-selection mode for one patient on the dosing tab, with the patient's drug
		/// and dose types and the main form's current date. MainSDIForm is taken from SdiParent, so
		/// the form must already have an SDI parent.
		/// </summary>
		private void DisplayForLabelSelection(int piPatientId, int piUserId, 
			string psWorkstationId, string psProgramArea)
		{
			string psMethodName = "DisplayForLabelSelection";
			DoseInfo loDoseInfo = new DoseInfo();
			try
			{
				// Label selection keeps existing preparation rows. pbDeleteAllLabels is false, so
				// PrintLabels only inserts padding.
				mbDeletePreparation = false;
				mbLabelSelection    = true;
				miUserId            = piUserId;
				msWorkstationId     = psWorkstationId;
				// The SdiParent cast replaces any MainSDIForm set earlier. A parent of another
				// type throws InvalidCastException.
				MainSDIForm	        =(mainForm) this.SdiParent;
				ctCodeTables        = ((appObject)MainSDIForm.appObject).CodeTables;

				moLabelPrinter   = new LabelPrinter(MainSDIForm.Server);
				miSiteId = ((appObject)MainSDIForm.appObject).SiteID;
				if (psProgramArea.Length > 0)
				{
					msProgramArea = psProgramArea;
				}
				else
				{
					msProgramArea = "LABEL_PREPARATION";
				}
				// If no dose info comes back, the form is neither initialised nor shown.
				loDoseInfo = System.Threading.Tasks.Task.Run(() => DoseInfoServiceWrapper.GetDoseInfo(piPatientId)).Result;
				// The tab switches before the dose info check, so it changes even when the form is
				// then not shown.
				TCLabelPreparation.SelectedTab = tbpDosingLabels;
				if (loDoseInfo != null)
				{
					InitForm();
					// The combo handlers are attached here, but on the first Display isloading is
					// still true, so no warnings load.
					cboDoseType.SelectedValue = loDoseInfo.iDoseType;
					cboDrugType.SelectedValue = loDoseInfo.iDrugType;
					dteDispenseStartDate.Value= MainSDIForm.CurrentDate;
					dteTakeOnAfterDate.Value  = MainSDIForm.CurrentDate;
					// This starts the dose number at 0.
					txtDoseNumber.Text        = "0";
					// On the four-argument Display path this FillLabelSheet and Show run, and
					// Display then calls FillLabelSheet and Show again.
					FillLabelSheet();
					Show();
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
                throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
                throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}
		
		/// <summary>
		/// Lists patients through patient_retrieve_patient_list_p and creates and prints one
		/// drug-screen sample for each. Errors are wrapped and rethrown to btnPrintLabels_Click.
		/// </summary>
		private void PrintAllUALabels(int piStartingLabel, string psCounselorId)
		{
			string psMethodName = "PrintAllUALabels";
			DataSet ds = new DataSet();
			try
			{
				ArrayList arrayParameters = new ArrayList();
				// The list is asked for active patients only, the counselor id as text, phase 0
				// and an empty drug-screen group.
				arrayParameters.Add(methCommon.CreateParamObject("@include_inactive", System.Data.SqlDbType.Bit, 1, ParameterDirection.Input, false));
				arrayParameters.Add(methCommon.CreateParamObject("@counselor_id", System.Data.SqlDbType.VarChar, 4, ParameterDirection.Input, psCounselorId));
                arrayParameters.Add(methCommon.CreateParamObject("@phase_type_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, 0));
                arrayParameters.Add(methCommon.CreateParamObject("@drug_screen_group_id", System.Data.SqlDbType.VarChar, 12, ParameterDirection.Input, "" ));
                ds = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_retrieve_patient_list_p", false, arrayParameters)).Result;
				// One sample is created and one report printed for each returned patient row. The
				// patient id is read from column index 1, so the procedure's column order matters.
				// An empty result prints nothing.
				for (int li = 0; li < ds.Tables[0].Rows.Count; li++)
				{
					int iPatientId =  Convert.ToInt32(ds.Tables[0].Rows[li][1]);
					// Samples printed for all active patients, or for a counselor's patients, are
					// dated with the current moment and not with a chosen test date.
					int iSampleId = CreateDrugScreenSample(iPatientId, DateTime.Now);
					// Each row makes a service call and a print, so a failure partway through
					// leaves the earlier samples created and printed.
					PrintDrugScreenLabels(iSampleId, moLabelPrinter.ReportId, Convert.ToInt32(cboSite.SelectedValue));
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}


		/// <summary>
		/// Lists the items scheduled on one date and creates and prints one drug-screen sample for
		/// each returned patient id.
		/// </summary>
		private void PrintUALabelsForDate(int piStartingLabel, string psScheduledDate, int siteID)
		{
			string psMethodName = "PrintUALabelsForDate";
			DataSet ds = new DataSet();
			try
			{
                ArrayList arrayParameters = new ArrayList();
                // The same date is passed as start and end, so only items scheduled on that one
                // day are returned.
                arrayParameters.Add(methCommon.CreateParamObject("start_date", System.Data.SqlDbType.DateTime, 8, ParameterDirection.Input, psScheduledDate));
                arrayParameters.Add(methCommon.CreateParamObject("end_date", System.Data.SqlDbType.DateTime, 8, ParameterDirection.Input, psScheduledDate));
                arrayParameters.Add(methCommon.CreateParamObject("sched_event_object_id", System.Data.SqlDbType.Int, 4, ParameterDirection.Input, 2));
                
                ds = System.Threading.Tasks.Task.Run(() => RemoteDataAccessServiceWrapper.GetData("meth_scheduled_items_list_p", false, arrayParameters)).Result;
				for (int li = 0; li < ds.Tables[0].Rows.Count; li++)
				{
					// Here the patient id is read by the column name id, unlike PrintAllUALabels,
					// which reads by position.
					int iPatientId = Convert.ToInt32(ds.Tables[0].Rows[li]["id"]);
					// The scheduled date string is parsed back for the sample's test date. It
					// therefore has to round-trip through ToString and Convert.ToDateTime in the
					// current culture.
					int iSampleId = CreateDrugScreenSample(iPatientId, Convert.ToDateTime(psScheduledDate));
					// This uses the siteID argument, while PrintAllUALabels reads the site combo
					// directly.
					PrintDrugScreenLabels(iSampleId, moLabelPrinter.ReportId, siteID);
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				throw neex;
			}
			catch (SqlException sex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, sex);
			}
			catch (Exception ex)
			{
				throw new TortaraException("", CLASS_NAME, psMethodName, ex);
			}
		}

		/// <summary>
		/// Fills the drug-screen patient id and name from the search. It leaves miPatientId
		/// unchanged.
		/// </summary>
		private void btnSearchPatient_Click(object sender, EventArgs e)
		{
			string psMethodName = "btnSearchPatient";
			try
			{
				PatientSearch loPatient = new PatientSearch(MainSDIForm);
				int liPatientId = loPatient.Display();
				if (liPatientId != 0)
				{
					txtDrugScPatientId.Text = Solsalio.Common.Common.GetClientDisplayId(MainSDIForm.Server, liPatientId);
					txtPatientName.Text = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, liPatientId);
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch(Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		private void radIndividualPatientLabels_CheckedChanged(object sender, System.EventArgs e)
		{
			string psMethodName = "radIndividualPatientLabels_CheckedChanged";
			try
			{
				if (radIndividualPatientLabels.Checked)
				{

					grpIndvidualPatientLabelInformation.Enabled = true;
				}
				else
					grpIndvidualPatientLabelInformation.Enabled = false;

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch(Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		/// <summary>
		/// Enables the counselor group and its two controls together, and disables all three when
		/// the option is cleared.
		/// </summary>
		private void radOneLabelforCounselorPatient_CheckedChanged(object sender, System.EventArgs e)
		{
			string psMethodName = "radOneLabelforCounselorPatient_CheckedChanged";
			try
			{
				if (radOneLabelforCounselorPatient.Checked)
				{
					
					cboCounselor.Enabled = true;
					lblCounselor.Enabled = true;
					grpSelectCounselor.Enabled = true;
				}
				else
				{
					grpSelectCounselor.Enabled = false;
					cboCounselor.Enabled = false;
					lblCounselor.Enabled = false;
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch (Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}


		private void radLabelforDate_CheckedChanged(object sender, System.EventArgs e)
		{
			string psMethodName = "radLabelforDate_CheckedChanged";
			try
			{

				if (radLabelforDate.Checked)
				{
					dteLabelsForDate.Enabled = true;
				}
				else
				{
					dteLabelsForDate.Enabled = false;
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch (Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		/// <summary>
		/// Resolves the typed display id to an actual id when focus leaves the box, and an empty
		/// box does nothing. The lookup result is converted to text and parsed, so a result that is
		/// not an integer throws FormatException, which the catch shows.
		/// </summary>
		private void txtPatientId_Leave(object sender, System.EventArgs e)
		{
			string psMethodName = "txtPatientId_Leave()";
			int liPatientId = 0;

			try
			{
				if (txtPatientId.Text != "")
				{
					// Only ids greater than 0 are accepted as a patient. Other values leave
					// miPatientId unchanged and show a message.
					liPatientId = int.Parse(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtPatientId.Text).ToString());
				
					if (liPatientId > 0)
					{
						miPatientId = liPatientId;
						LookupFieldsPostPatientSearch(miPatientId);
					}
					else
					{
						MessageBox.Show("Please enter a valid PatientId and try again. ","Invalid PatientID");
					}
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch (Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		private void txtDrugScPatientId_Leave(object sender, System.EventArgs e)
		{
			string psMethodName = "txtDrugScPatientId_Leave";
			int liPatientId = 0;
			
			try
			{
				if (txtDrugScPatientId.Text.Length > 0)
				{
					// A negative id counts as valid here and fetches a name, while
					// txtPatientId_Leave rejects it.
					liPatientId = int.Parse(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, txtDrugScPatientId.Text).ToString());
					
					// Any nonzero id is accepted here, unlike the dosing tab, which requires an id
					// greater than 0.
					if (liPatientId != 0)
					{
						txtPatientName.Text = Solsalio.Common.Common.GetNameFromActualId(MainSDIForm.Server, liPatientId);
					}
					else
					{
						MessageBox.Show("Please enter a valid PatientID and Try again.", "Invalid PatientId");
					}
				}

			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch (Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		/// <summary>
		/// Only the caption changes. The checkbox value itself is read at print time as the
		/// dispense-date flag.
		/// </summary>
		private void chkPrintDispenseDate_CheckedChanged(object sender, System.EventArgs e)
		{
			string psMethodName = "chkPrintDispenseDate_CheckedChanged";
			try
			{
				if (chkPrintDispenseDate.Checked)
				{
					lblTakeOnAfterDate.Text = "First Take on Date:";
				}
				else
				{
					lblTakeOnAfterDate.Text = "Take on After Date: ";
				}
			}
			catch (TortaraException neex)
			{
				neex.CallStack.Push(CLASS_NAME, psMethodName);
				methError.Show(neex);
			}
			catch (SqlException sex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
			}
			catch (Exception ex)
			{
				methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
			}
		}

		private void txtInvNumofDoses_TextChanged(object sender, System.EventArgs e)
		{
		
		}

		private void radAllPatients_CheckedChanged(object sender, System.EventArgs e)
		{
		
		}

        /// <summary>
        /// Runs on every index change made while it is attached, including the SelectedValue
        /// assignments in DisplayForPatientLabel and DisplayForLabelSelection.
        /// </summary>
        private void cboDrugType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string psMethodName = "cboDrugType_SelectedIndexChanged";
            try
            {
                // Combo changes made while the form is loading do not fetch warnings. The handlers
                // only run after Display has finished.
                if (!isloading)
                {
                    LookupMessageFields();
                }
            }
            catch (TortaraException neex)
            {
                neex.CallStack.Push(CLASS_NAME, psMethodName);
                methError.Show(neex);
            }
            catch (SqlException sex)
            {
                methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
            }
            catch (Exception ex)
            {
                methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
            }
        }

        /// <summary>
        /// Follows the same rule as the drug type handler. A change in either combo reruns the
        /// lookup with both current selections.
        /// </summary>
        private void cboDoseType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string psMethodName = "cboDoseType_SelectedIndexChanged";
            try
            {
                if (!isloading)
                {
                    LookupMessageFields();
                }
            }
            catch (TortaraException neex)
            {
                neex.CallStack.Push(CLASS_NAME, psMethodName);
                methError.Show(neex);
            }
            catch (SqlException sex)
            {
                methError.Show(new TortaraException("", CLASS_NAME, psMethodName, sex));
            }
            catch (Exception ex)
            {
                methError.Show(new TortaraException("", CLASS_NAME, psMethodName, ex));
            }
        }

        /// <summary>
        /// The values follow tab order. Index 3 has no matching tab page on this form.
        /// </summary>
        private enum FormTabs : int
        {
            tabPatientDoseLabels = 0,
            tabDoseLabels = 1,
            tabUALabels = 2,
            tabRxLabels = 3,
        }
    }
}
