/*
 * Holds the state behind a Windows Forms dosing-information screen: the controls for dose amounts,
 * weekly schedule days, intake and return dates, returning-patient details, dosing messages and
 * prescription fields, plus working objects for dose, prescription and clinic-doctor data. The
 * constructor sets vertical centering and then builds the controls. Dispose detaches the form's
 * dose-info change listener from the main SDI form, when IsDoseInfoAware holds, before releasing
 * the component container and handing off to the base class.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Solsalio.Client.Pump;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.DoseInformation;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Prescriptions;

namespace Solsalio.Client
{
    public partial class DosingInformation : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Variables
        private Tortara.Framework.Common.CodeTable ctCodeTables;
        private Tortara.Framework.Remote.Shared.Enumerators.displayModes displayMode;
        private MainForm _mainForm;
        private Tortara.Framework.Forms.PopupDialog popupForm;
        /// <summary>
        /// Starts false explicitly; each bool field here without an initializer also starts false
        /// by C# default.
        /// </summary>
        private bool requiredFieldIsNull = false;
        private int errorcode;
        private bool isValid;
        private SplitInventory splitInventory;
        private bool bIsLoading;
        private bool isDirty;
        #endregion
        #region "Windows Controls"
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NGroupBox grpDoseInfo;
        private Tortara.Framework.Controls.NGroupBox grpDoseSchedule;
        private Tortara.Framework.Controls.NGroupBox grpIntakeInfo;
        private Tortara.Framework.Controls.NGroupBox grpReturningPatient;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel nLabel2;
        private Tortara.Framework.Controls.NLabel lblTimeInTx;
        private Tortara.Framework.Controls.NJanusCalendar dteIntakeDate;
        private Tortara.Framework.Controls.NJanusCalendar dteTimeInTreatmentDate;
        private Tortara.Framework.Controls.NJanusCalendar dteLatestReturnDate;
        private Tortara.Framework.Controls.NLabel nLabel4;
        private Tortara.Framework.Controls.NLabel nLabel5;
        private System.Windows.Forms.CheckBox chkReturningPatient;
        private Tortara.Framework.Controls.NNumericTextBox txtNumberOfReturns;
        private Tortara.Framework.Controls.NNumericTextBox txtIntakeDosage;
        private Tortara.Framework.Controls.NStandardCombo cboScheduleType;
        private Tortara.Framework.Controls.NGroupBox grpDosingMsgs;
        private Tortara.Framework.Controls.NSimpleTextBox txtDosingMessage2;
        private Tortara.Framework.Controls.NSimpleTextBox txtDosingMessage1;
        private Tortara.Framework.Controls.NLabel nLabel7;
        private Tortara.Framework.Controls.NLabel nLabel6;
        private Tortara.Framework.Controls.NGroupBox nGroupBox4;
        private Tortara.Framework.Controls.NGroupBox nGroupBox5;
        private Tortara.Framework.Controls.NGroupBox nGroupBox6;
        private Tortara.Framework.Controls.NGroupBox nGroupBox8;
        private Tortara.Framework.Controls.NNumericTextBox txtXXDays;
        private Tortara.Framework.Controls.NLabel lblDoseEvery;
        private Tortara.Framework.Controls.NLabel nLabel9;
        private Tortara.Framework.Controls.NLabel nLabel11;
        private Tortara.Framework.Controls.NLabel nLabel12;
        private Tortara.Framework.Controls.NCheckBox chkDaysS;
        private Tortara.Framework.Controls.NCheckBox chkDaysM;
        private Tortara.Framework.Controls.NCheckBox chkDaysT;
        private Tortara.Framework.Controls.NCheckBox chkDaysW;
        private Tortara.Framework.Controls.NCheckBox chkDaysR;
        private Tortara.Framework.Controls.NCheckBox chkDaysF;
        private Tortara.Framework.Controls.NCheckBox chkDaysA;
        private Tortara.Framework.Controls.NCheckBox chkSplitDose;
        private Tortara.Framework.Controls.NLabel nLabel14;
        private Tortara.Framework.Controls.NNumericTextBox txtMaxDose;
        private Tortara.Framework.Controls.NLabel nLabel15;
        private Tortara.Framework.Controls.NLabel nLabel16;
        private Tortara.Framework.Controls.NNumericTextBox txtDose1;
        private Tortara.Framework.Controls.NLabel nLabel17;
        private Tortara.Framework.Controls.NLabel lblDose2Mgs;
        private Tortara.Framework.Controls.NNumericTextBox txtDose2;
        private Tortara.Framework.Controls.NLabel lblDose2;
        private Tortara.Framework.Controls.NLabel lblDose3Mgs;
        private Tortara.Framework.Controls.NNumericTextBox txtDose3;
        private Tortara.Framework.Controls.NLabel lblDose3;
        private Tortara.Framework.Controls.NLabel lblDose4Mgs;
        private Tortara.Framework.Controls.NNumericTextBox txtDose4;
        private Tortara.Framework.Controls.NLabel lblDose4;
        private Tortara.Framework.Controls.NCheckBox chkMultiDoseBottle;
        private Tortara.Framework.Controls.NCheckBox chkBlindDose;
        private Tortara.Framework.Controls.NStandardCombo cboPhaseType;
        private Tortara.Framework.Controls.NStandardCombo cboDrugType;
        private Tortara.Framework.Controls.NStandardCombo cboDosageType;
        private Tortara.Framework.Controls.NJanusCalendar dteSetReturnDate;
        private Tortara.Framework.Controls.NLabel nLabel28;
        private Tortara.Framework.Controls.NLabel nLabel29;
        private Tortara.Framework.Controls.NLabel nLabel30;
        private Tortara.Framework.Controls.NLabel nLabel31;
        private Tortara.Framework.Controls.NLabel nLabel32;
        private Tortara.Framework.Controls.NLabel nLabel33;
        private Tortara.Framework.Controls.NCheckBox chkDoseInClinic;

        #endregion

        /// <summary>
        /// Container for designer-created components that need disposal; it may be null, which is
        /// why Dispose checks it before use.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Tortara.Framework.Controls.NCheckBox chkSplitClinicOnly;

        private Tortara.Framework.Controls.NGroupBox grpTrackOtherMeds;
        private Tortara.Framework.Controls.NButton btnAddMeds;
        private Tortara.Framework.Controls.NCheckBox chkTrackOtherMeds;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NCheckBox chkHolidayTakeoutEligible;
        private bool isLoading;
        private bool exists;
        private Tortara.Framework.Controls.NLabel txtCurrentDosage;
        private Tortara.Framework.Controls.NGroupBox grpRx;
        private Tortara.Framework.Controls.NStandardCombo cboRxDoctor;
        private Tortara.Framework.Controls.NLabel lblRxDr;
        private Tortara.Framework.Controls.NLabel lblRxDrPin;
        private Tortara.Framework.Controls.NNumericTextBox txtRxDrPIN;
        private Tortara.Framework.Controls.NLabel lblRxNbr;
        private Tortara.Framework.Controls.NSimpleTextBox txtRxNum;
        private Tortara.Framework.Controls.NLabel lblRxStartDt;
        private Tortara.Framework.Controls.NJanusCalendar dteRxStartDt;
        private Tortara.Framework.Controls.NLabel lblRxEndDt;
        private Tortara.Framework.Controls.NJanusCalendar dteRxEndDt;
        private Tortara.Framework.Controls.NSimpleTextBox txtRxComments;
        private Tortara.Framework.Controls.NLabel lblRxComment;
        private Tortara.Framework.Controls.NButton btnRxNumGen;
        private Tortara.Framework.Controls.NButton btnRxClincDrLaunch;
        private Tortara.Framework.Remote.Shared.Enumerators.FormModes currentMode;
        private Tortara.Framework.Controls.NLabel nLabel3;
        private Tortara.Framework.Controls.NTimeControl nTimeEnd;
        private Tortara.Framework.Controls.NTimeControl nTimeStart;
        private Tortara.Framework.Controls.NLabel nLabel8;
        private Tortara.Framework.Controls.NButton btnImport;

        /// <summary>
        /// The string value differs from the class name DosingInformation; use it as it stands
        /// wherever it is read.
        /// </summary>
        private string CLASS_NAME = "DoseInformation";
        /// <summary>
        /// Starts as DialogResult.No, so No is the value held until the field is reassigned.
        /// </summary>
        private DialogResult bDialogResult = DialogResult.No;

        /// <summary>
        /// Created at construction, so this field and the two below are non-null from the start
        /// rather than waiting for a load.
        /// </summary>
        DoseInfo doseInfo = new DoseInfo();
        PrescriptionInfo prescriptionInfo = new PrescriptionInfo();
        ClinicDrInfoCollection clinicDrInfoCollection = new ClinicDrInfoCollection();
        /// <summary>
        /// Public and created eagerly, so outside code reading it gets an empty DataSet, not null,
        /// until tables are added.
        /// </summary>
        public DataSet scheduletype = new DataSet();

        /// <summary>
        /// Defaults to 0.0 until assigned.
        /// </summary>
        private double initialMaxDose;
        /// <summary>
        /// These path, flag and document-type fields take the defaults null, false and 0 until set.
        /// </summary>
        private string _pdfFilePath;
        private string _ccdFilePath;
        private bool _linkPdfDocument;
        private int _linkPdfDocType;
        private int _linkPdfDocSubtype;
        private string _linkPdfFileName;

        /// <summary>
        /// Builds the form; the work is done by the two steps below, in this order.
        /// </summary>
        public DosingInformation()
        {
            // Set before InitializeComponent, so the base-class centering option is already in
            // place when the designer code creates and lays out the controls.
            CenterVertically = true;
            // Creates the controls and assigns the control fields declared above; until it runs,
            // those fields are null.
            InitializeComponent();
        }

        /// <summary>
        /// Standard disposal override: disposing is true when called through Dispose() and false
        /// from a finalizer, so managed objects such as event sources and the component container
        /// are touched only when it is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The unsubscribe runs only when IsDoseInfoAware is true. For a field-like event,
                // removing a handler that was never added does nothing.
                if (IsDoseInfoAware)
                {
                    // A new EventHandler over the same instance method compares equal to the one
                    // added earlier, so this removes that subscription. Without it, MainSDIForm's
                    // event would keep a reference to this form, keeping it alive and still
                    // invoking DoseInfoChangedListener after disposal.
                    MainSDIForm.DoseInfoChanged -= new EventHandler(DoseInfoChangedListener);
                }
                // Guards against a null container before disposing it.
                if (components != null)
                {
                    // Disposes every component the container holds, in one call.
                    components.Dispose();
                }
            }
            // Called last and outside the if block, so base cleanup runs on both the disposing and
            // finalizer paths, after this form's own resources are released.
            base.Dispose(disposing);
        }
    }
}
