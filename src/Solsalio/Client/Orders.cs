/*
 * Declares the state of an order-entry Windows Forms document that edits one patient's pharmacy
 * order: message templates for input checks, SQL parameter and stored procedure names, dose and
 * patient values, datasets, and the fields for its tabbed controls. Whether batch entry is offered
 * for an order type depends on two instance fields, the order mode and whether dose information is
 * present. Both are read live each time the batch-support map is fetched. Batch patient selections
 * sit in a collection that is created on first use. Disposal releases the component container
 * before handing off to the base document.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Janus.Windows.GridEX;
using Tortara.Framework.ExceptionManagement;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using static Solsalio.Common.MethEnumerators;
using GemBox.Spreadsheet;
using Solsalio.Client.Pump;
using Tortara.Framework.Controls;
using Tortara.Framework.Report;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Xceed.Editors;
using Xceed.Grid;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Controls.Enums;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Identity.Client;

namespace Solsalio.Client
{
    /// <summary>
    /// Summary description for Orders.
    /// </summary>
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
		/// This is the class name (as it appears in the Database) for this particular Document.
		/// This is also how it would appear in the ISolsalioForm publickey if you were to call this
		/// class directly. Not all classes use this in the ISolsalioForm publickey (some use the actual C# name) 
		/// so check to make sure that this one is setup this way before using this example.
		/// (Refer to ISolsalioForm.cs to see how this class should be setup)
		/// </summary>
        public string CLASS_NAME = "Orders";

        #region : Protected Vars :

        /// <summary>
        /// Byte-typed security codes compiled into the class as constants; code that compares
        /// against them picks up any change only when it is recompiled.
        /// </summary>
        protected const byte SECURITY_TYPE_OTHER = 7;
        protected const byte SECURITY_TYPE_ORDERTYPES = 13;
        /// <summary>
        /// SqlClient parameter names keep their leading '@'. The same spelling must be used when
        /// parameters are added to a command, or SQL Server will not bind them.
        /// </summary>
        protected const string SQL_PARAM_ORDERID = "@orderID";
        /// <summary>
        /// Uses the same '@' convention as SQL_PARAM_ORDERID. The name is kept exactly as the
        /// stored procedure declares it.
        /// </summary>
        protected const string SQL_PARAM_HAS_ACTIVE = "@has_active";

        // Notices
        protected const string PREFERENCE_PRE_APPROVE_ORDERS = "PreApproveOrders";

        // Errors
        protected const string ERR_EXISTING_ORDER =
@"Patient {0} has an existing {1} change order scheduled for {2}. Please change the existing order, or pick a different Process On Date for this particular Order.";
        /// <summary>
        /// The messages from here on are verbatim (@) literals, so a backslash stays literal text.
        /// Those with {n} markers are composite format strings and must go through string.Format
        /// with enough arguments, or a FormatException is thrown.
        /// </summary>
        protected const string ERR_REQUIRED_FIELDS =
@"One or more fields are required. Please fill in the required fields and Save again.";
        protected const string ERR_PROCESS_DATE_PAST =
@"The Order Processing date cannot be set to a date in the past. Please change the date and save again.";
        protected const string ERR_PROCESS_DATE_PAST_2 =
@"You cannot have a processing date set to a day in the past. Check all processing dates and make sure they are for today or a date in the future.";
        /// <summary>
        /// The single {0} appears twice, so one argument fills both places. For example
        /// string.Format(ERR_DUPE_PROCESS_DATES, "Dose") yields "...clear out one of these Dose
        /// Changes, or set the processing date on one of the Dose Changes...".
        /// </summary>
        protected const string ERR_DUPE_PROCESS_DATES =
@"You cannot have two processing dates set to the same date.  You must either clear out one of these {0} Changes, or set the processing date on one of the {0} Changes to a different Date.";
        protected const string ERR_CHRONO_ORDER =
@"Processing Dates must be listed in chronological order.  Please make sure the Processing Date are in Chronological order.";
        /// <summary>
        /// Takes three arguments, and {1} is used twice. For example, with 120, 100 and a dose type
        /// name, the text reads "(120) cannot be greater than 100 mgs. ... Max Dose allowed is
        /// 100", so the limit shown is the same in both places.
        /// </summary>
        protected const string ERR_DAILY_DOSE_EXCEEDS_MAX =
@"The total Daily Dose Amount ({0}) cannot be greater than {1} mgs. because the patient's {2} Max Dose allowed is {1}. You must change this patient's Max Dose amount before saving this order.";
        protected const string ERR_SELECT_SCHEDULE_TYPE =
@"The patient's phase was not changed. You must select a Schedule Type to enter a Schedule Change order.";
        protected const string ERR_SELECT_ONE_DAY =
@"You must select at least one day that the patient(s) will be attending the clinic each week. Please choose at least one day and Save again.";
        protected const string ERR_FREQUENCY_MISSING =
@"For 'Every XX Days' Schedule Types, you must enter the frequency of the patient's visits to the clinic.  Please enter the frequency of the patient's visits to the clinic and Save again.";
        protected const string ERR_TAKEOUTS_ZERO =
@"Your Total Takeouts must be greater than zero.";
        protected const string ERR_SPEC_TAKEOUTS_ZERO =
@"Your Special Takeouts must be greater than zero.";
        protected const string ERR_SPEC_TAKEOUTS_TOTAL_TAKEOUTS =
@"Special Takeouts must be less than or equal to the Total Takeouts.  Please adjust the Total Takeouts or Special Takeouts accordingly.";
        protected const string ERR_EXPIRATION_DATE =
@"The Expiration Date cannot be earlier than the Process On Date. Please adjust the expiration date accordingly.";
        /// <summary>
        /// Unlike its neighbours this is a regular literal, so \n becomes a real line break in the
        /// displayed message. ERR_DOSE_AMOUNT_SCHEDULE_ZERO below is a verbatim literal with no
        /// line break.
        /// </summary>
        protected const string ERR_DOSE_REQUIRED =
"You must have at least one Dose Number(Dose #1-#4) set to a valid Dose Amount before  you can generate this\n schedule. Please set at least one dose amount change.";
        protected const string ERR_STOP_DOSE_MISSING =
@"You must set the 'Stop Dose At' value for any dose amounts that you are changing. Please set the 'Stop Dose At' amount.";
        protected const string ERR_APPLY_DOSE_CHANGE =
@"You must enter a 'Apply dose change every XX days' amount.";
        protected const string ERR_DOSE_MGS_ZERO =
@"You cannot change a dose amount by 0 mgs. Please Enter a value larger than zero.";
        /// <summary>
        /// {0} follows "patient" directly. The argument supplies whatever identifies the patient in
        /// the sentence, and no space or punctuation is added around it.
        /// </summary>
        protected const string ERR_DETOX_TITRATE_ACTIVE =
@"This patient {0} currently has a scheduled Titrate/Detox order in the system.  Please remove this order from the system before attempting to enter another Titrate or Detox order.";
        /// <summary>
        /// Contains no placeholders, so it can be shown as is without string.Format.
        /// </summary>
        protected const string ERR_DOSE_AMOUNT_SCHEDULE_ZERO =
@"You must have at least one Dose Number (Dose #1-#4) set to a valid Dose Amount before you can generate this schedule.  Please set at least one dose amount change.";
        /// <summary>
        /// {0} takes the dose type and {1} the allowed step. For example, a step of 5 produces "The
        /// change amount must be in increments of 5 mgs."
        /// </summary>
        protected const string ERR_CHANGE_DOSE_BY_XX_NOT_CORRECT =
@"The Current 'Change Dose by XX mgs' value is not correct.  The Dose Type ({0}) that this patient is on does not allow his or her dose to change by this increment. The change amount must be in increments of {1} mgs. Please adjust the change amount accordingly.";

        #endregion


        /// <summary>
        /// Uses the framework's OrderTypes enum, the same key type as OrderTypesBatchOrderSupport,
        /// so a value held here can be looked up there directly.
        /// </summary>
        private Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes miOrderType;
        /// <summary>
        /// Starts as New. Together with bHasDoseInfo starting true, this means a freshly built form
        /// reports ChangePhase, DetoxTitrate and StandardOrder as batch-capable until one of the
        /// two fields changes.
        /// </summary>
        private Solsalio.Common.MethEnumerators.OrderMode miOrderMode = Solsalio.Common.MethEnumerators.OrderMode.New;
        /// <summary>
        /// Both ids start at 0 and stay 0 until a value is assigned to them.
        /// </summary>
        private long mlPatientId = 0;
        private long mlOrderId = 0;
        private bool bLoading = false;
        private bool bBinding = false;
        /// <summary>
        /// OrderTypesBatchOrderSupport reads this flag on every access. Setting it to false
        /// switches batch support off for all three batch-capable types at once, whatever the mode.
        /// </summary>
        private bool bHasDoseInfo = true; //assume true unless we prove otherwise


        // used for the dose amounts, to allow restrictions when entering
        private double iDose1 = 0;
        /// <summary>
        /// The dose fields are doubles, so fractional milligram amounts are held as entered, within
        /// double precision.
        /// </summary>
        private double iDose2 = 0;
        private double iDose3 = 0;
        private double iDose4 = 0;
        private double dMaxDose = 0;	// this is the patient's max dose
        /// <summary>
        /// The type and phase ids are ints that default to 0. iPhaseType is separate from
        /// PatientPhaseType, which rereads the dataset on each access. The two can differ if the
        /// dataset changes and this field is not updated.
        /// </summary>
        private int iCurrentDoseType = 0;
        private int iCurrentDrugType = 0;
        private int iPhaseType = 0;

        // batch order processing
        private SelectionFormCollection _batchOrder_selectedPatients;
        /// <summary>
        /// Expression-bodied, so every read builds a new dictionary and reevaluates miOrderMode and
        /// bHasDoseInfo at that moment. Caching the result would freeze the answer. In mode New
        /// with dose info, ChangePhase, DetoxTitrate and StandardOrder map to true. In any other
        /// mode, or without dose info, every entry is false. Reading a type missing from this list
        /// with the indexer throws KeyNotFoundException, whereas TryGetValue returns false.
        /// Overrides replace the whole map.
        /// </summary>
        protected virtual IReadOnlyDictionary<Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes, bool> OrderTypesBatchOrderSupport
            => new Dictionary<Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes, bool>
                {
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.ChangeDose, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.ChangePhase, miOrderMode == OrderMode.New && bHasDoseInfo },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.ComprehensiveChange, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.CustomOrder, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DetoxTitrate, miOrderMode == OrderMode.New && bHasDoseInfo },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DoseForceChange, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.MultipleDoseChange, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.ScheduleChange, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.SpecialTakeout, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.StandardOrder, miOrderMode == OrderMode.New && bHasDoseInfo },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DrugHo, false },
                    { Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.OpioidRotation, false },
                };

        /// <summary>
        /// Never returns null. The first read creates the collection and later reads return that
        /// same instance, so selections added through it build up across reads.
        /// </summary>
        protected virtual SelectionFormCollection BatchOrderSelectedPatients
        {
            get
            {
                // Lazy creation means no collection is allocated for forms that never use batch
                // entry.
                if (_batchOrder_selectedPatients == null)
                {
                    // Created only when the field is null, so an instance already present is not
                    // replaced by a later read.
                    _batchOrder_selectedPatients = new SelectionFormCollection();
                }
                return _batchOrder_selectedPatients;
            }
        }

        #region : Private Vars :
        /// <summary>
        /// A readonly instance field fixed to Firebrick. A subclass can read it but cannot reassign
        /// it after construction.
        /// </summary>
        protected readonly Color RequiredFieldColor = Color.Firebrick;

        /// <summary>
        /// These datasets start empty with no tables. Code that indexes Tables[0] must run after a
        /// table has been added.
        /// </summary>
        private DataSet dsDosingInfo = new DataSet();
        private DataSet dsOrderDetail = new DataSet();
        /// <summary>
        /// Starts as No, so it holds No until it is set to another DialogResult.
        /// </summary>
        private DialogResult bDialogResult = DialogResult.No;
        /// <summary>
        /// The typed collections and the Order objects are created empty when the form is
        /// constructed, so they are non-null before any load.
        /// </summary>
        private DoseTypeCollection doseTypeCollection = new DoseTypeCollection();
        private OrderDoseChangeDtlCollection orderDoseChangeDtlCollection = new OrderDoseChangeDtlCollection();
        private Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order editOrder = new Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order();
        private DataSet dsTitrateType = new DataSet();


        /// <summary>
        /// Reads phase_type_id from the first row of the first table. On the initial empty
        /// dsDosingInfo, Tables[0] throws IndexOutOfRangeException, and an empty table fails the
        /// same way on Rows[0]. A DBNull value makes Convert.ToInt32 throw InvalidCastException. A
        /// stored value such as 3 comes back as 3.
        /// </summary>
        protected virtual int PatientPhaseType
            => Convert.ToInt32(dsDosingInfo.Tables[0].Rows[0]["phase_type_id"]);
        #endregion

        #region : Constants :

        /// <summary>
        /// Stored procedure names are held as constants next to the '@' parameter names above.
        /// Renaming a procedure in the database means changing the string here.
        /// </summary>
        private const string SP_ORDER_CHECK_FOR_TYPE_DATE = "order_check_for_order_type_on_date_p";
        private const string SP_ORDER_ACTIVE_TITRATE_DETOX = "ord_has_active_titrate_detox_p";
        #endregion

        #region : Controls :
        /// <summary>
        /// Control fields follow. Each one is a single instance owned by this form for its
        /// lifetime, and most are reached through the component container disposed in Dispose.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtRecommendations;
        private Tortara.Framework.Controls.NPanel pnlTop;
        private Tortara.Framework.Controls.NPanel pnlGrid;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NButton btnPrint;

        private Xceed.Grid.VisualGridElementStyle visualGridElementStyle1;
        private Xceed.Grid.VisualGridElementStyle visualGridElementStyle2;
        private Tortara.Framework.Controls.NTabControl tabDetails;
        private System.Windows.Forms.TabPage tabSpecialTakeouts;
        private System.Windows.Forms.TabPage tabDoseChange;
        private System.Windows.Forms.TabPage tabPhaseChange;
        private System.Windows.Forms.TabPage tabDoseTypeChange;
        private System.Windows.Forms.TabPage tabTitrateDetox;
        private System.Windows.Forms.TabPage tabCustom;
        private Tortara.Framework.Controls.NLabel lblTotalTakeouts;
        private Tortara.Framework.Controls.NLabel lblSpecialTakeouts;
        private Tortara.Framework.Controls.NLabel lblProcessOn;
        private Tortara.Framework.Controls.NLabel lblReturnDate;
        private Tortara.Framework.Controls.NLabel lblVerification;
        private Tortara.Framework.Controls.NSimpleTextBox txtVerification;
        private Tortara.Framework.Controls.NNumericTextBox txtTotalTakeouts;
        private Tortara.Framework.Controls.NNumericTextBox txtSpecialTakeouts;
        private Tortara.Framework.Controls.NLabel lblTotalDose;
        private Tortara.Framework.Controls.NLabel lbl1;
        private Tortara.Framework.Controls.NLabel lbl2;
        private Tortara.Framework.Controls.NLabel lbl3;
        private Tortara.Framework.Controls.NLabel lbl4;
        private Tortara.Framework.Controls.NLabel txt1;
        private Tortara.Framework.Controls.NLabel txt2;
        private Tortara.Framework.Controls.NLabel txt3;
        private Tortara.Framework.Controls.NLabel txt4;
        private Tortara.Framework.Controls.NLabel lblNote;
        /// <summary>
        /// The four dose-change groups follow one pattern: grpDoseChange{n} with
        /// dteDC{n}ProcessDate and txtDC{n}NewDose1 through 4, giving four dated rows of four dose
        /// values. The date-order and duplicate-date messages above refer to these rows.
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox grpDoseChange1;
        private Tortara.Framework.Controls.NLabel lblDC1ProcessOn;
        private Tortara.Framework.Controls.NLabel lblDCDoseNumber;
        private Tortara.Framework.Controls.NLabel lblDC11;
        private Tortara.Framework.Controls.NLabel lblDC12;
        private Tortara.Framework.Controls.NLabel lblDC13;
        private Tortara.Framework.Controls.NLabel lblDC14;
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NLabel txtEnteredBy;
        private Tortara.Framework.Controls.NLabel txtLastDoseChange;
        private Tortara.Framework.Controls.NLabel txtOrderDate;
        private Tortara.Framework.Controls.NLabel txtDoseWhenEntered;
        private Tortara.Framework.Controls.NLabel txtIntakeDate;
        private Tortara.Framework.Controls.NLabel txtIntakeDose;
        private Tortara.Framework.Controls.NLabel txtPreviousDose;
        private Tortara.Framework.Controls.NLabel txtCurrentDose;
        private Tortara.Framework.Controls.NLabel lblEnteredBy;
        private Tortara.Framework.Controls.NLabel lblLastDoseChange;
        private Tortara.Framework.Controls.NLabel lblOrderDate;
        private Tortara.Framework.Controls.NLabel lblDoseWhenEntered;
        private Tortara.Framework.Controls.NLabel lblIntakeDate;
        private Tortara.Framework.Controls.NLabel lblIntakeDose;
        private Tortara.Framework.Controls.NLabel lblPreviousDose;
        private Tortara.Framework.Controls.NLabel lblCurrentDose;
        private Tortara.Framework.Controls.NLabel lblPhaseChangeProcessDate;
        private Tortara.Framework.Controls.NGroupBox grpPhase;
        private Tortara.Framework.Controls.NLabel lblCurrentPhase;
        private Tortara.Framework.Controls.NLabel lblNewPhase;
        private Tortara.Framework.Controls.NLabel txtCurrentPhase;
        private Tortara.Framework.Controls.NGroupBox grpDays;
        /// <summary>
        /// Seven day checkboxes, Sunday to Saturday, match the seven day combos further down.
        /// ERR_SELECT_ONE_DAY expects at least one of them to be ticked.
        /// </summary>
        private Tortara.Framework.Controls.NCheckBox chkSunday;
        private Tortara.Framework.Controls.NCheckBox chkMonday;
        private Tortara.Framework.Controls.NCheckBox chkTuesday;
        private Tortara.Framework.Controls.NCheckBox chkWednesday;
        private Tortara.Framework.Controls.NCheckBox chkThursday;
        private Tortara.Framework.Controls.NCheckBox chkFriday;
        private Tortara.Framework.Controls.NCheckBox chkSaturday;
        private Tortara.Framework.Controls.NLabel lblCurrentDrugType;
        private Tortara.Framework.Controls.NLabel txtCurrentDrugType;
        private Tortara.Framework.Controls.NLabel lblCurrentDoseType;
        private Tortara.Framework.Controls.NLabel txtCurrentDoseType;
        private Tortara.Framework.Controls.NLabel lblDoseTypeDate;
        private Tortara.Framework.Controls.NLabel lblNewDrugType;
        private Tortara.Framework.Controls.NLabel lblNewDoseType;
        private Tortara.Framework.Controls.NSimpleTextBox txtDoseTypeNotes;
        private Tortara.Framework.Controls.NLabel lblCustomProcessOn;
        private Tortara.Framework.Controls.NLabel lblExpiryDate;
        private Tortara.Framework.Controls.NLabel lblDisplayDaily;
        private Tortara.Framework.Controls.NCheckBox chkDisplayDaily;
        private Tortara.Framework.Controls.NLabel lblCustomOrder;
        private Tortara.Framework.Controls.NLabel lblSummary;
        private Tortara.Framework.Controls.NSimpleTextBox txtSummary;
        private Tortara.Framework.Controls.NLabel lblTDScheduleType;
        private Tortara.Framework.Controls.NLabel lblTDProcessOn;
        private Tortara.Framework.Controls.NLabel lblGenerateSchedule;
        private Tortara.Framework.Controls.NCheckBox chkGenerateSchedule;
        private Tortara.Framework.Controls.NLabel lblTDReason;
        /// <summary>
        /// The interval schedule group holds the per-dose fields txtChangeBy1 to 4 and
        /// txtStopDoseAt1 to 4, together with txtFixedInterval. These are the values the stop-dose,
        /// change-by and apply-every messages refer to.
        /// </summary>
        private Tortara.Framework.Controls.NGroupBox grpIntervalSchedule;
        private Tortara.Framework.Controls.NLabel lblDoseNumber;
        private Tortara.Framework.Controls.NLabel lblTD1;
        private Tortara.Framework.Controls.NLabel lblTD2;
        private Tortara.Framework.Controls.NLabel lblTD3;
        private Tortara.Framework.Controls.NLabel lblTD4;
        private Tortara.Framework.Controls.NLabel lblChangeDose;
        private Tortara.Framework.Controls.NLabel lblDoseStop;
        private Tortara.Framework.Controls.NLabel lblDoseChageApply;
        private Tortara.Framework.Controls.NLabel lbldays;
        private Tortara.Framework.Controls.NGroupBox grpDrugTestResults;
        private Tortara.Framework.Controls.NGroupBox grpGeneralInformation;
        private Tortara.Framework.Controls.NLabel lblRecommendations;
        private Tortara.Framework.Controls.NSimpleTextBox txtReason;
        private NGrid grdDetails;
        protected Tortara.Framework.Common.CodeTable ctCodeTables;
        private Tortara.Framework.Controls.NGroupBox grpDoseFrequency;
        private Tortara.Framework.Controls.NLabel lblDoseFrequency;
        private Tortara.Framework.Controls.NNumericTextBox txtDoseFrequency;
        private Tortara.Framework.Controls.NLabel lblDoseDays;
        private Tortara.Framework.Controls.NLabel txtReturnDate;

        /// <summary>
        /// Uses the framework's ColumnInfo struct. The array is null until it is assigned, so its
        /// length cannot be read before then.
        /// </summary>
        private Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[] columnInfo;
        private Tortara.Framework.Controls.NNumericTextBox txtDC1NewDose4;
        private Tortara.Framework.Controls.NNumericTextBox txtDC1NewDose2;
        private Tortara.Framework.Controls.NNumericTextBox txtDC1NewDose1;
        private Tortara.Framework.Controls.NNumericTextBox txtDC1NewDose3;
        private MainForm _mainForm;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NPanel pnlTabs;
        private Tortara.Framework.Controls.NPanel pnlReasons;
        private Tortara.Framework.Controls.NGroupBox grpDoseChange2;
        private Tortara.Framework.Controls.NNumericTextBox txtDC2NewDose4;
        private Tortara.Framework.Controls.NNumericTextBox txtDC2NewDose2;
        private Tortara.Framework.Controls.NNumericTextBox txtDC2NewDose1;
        private Tortara.Framework.Controls.NNumericTextBox txtDC2NewDose3;
        private Tortara.Framework.Controls.NGroupBox grpDoseChange3;
        private Tortara.Framework.Controls.NNumericTextBox txtDC3NewDose4;
        private Tortara.Framework.Controls.NNumericTextBox txtDC3NewDose2;
        private Tortara.Framework.Controls.NNumericTextBox txtDC3NewDose1;
        private Tortara.Framework.Controls.NNumericTextBox txtDC3NewDose3;
        private Tortara.Framework.Controls.NGroupBox grpDoseChange4;
        private Tortara.Framework.Controls.NNumericTextBox txtDC4NewDose4;
        private Tortara.Framework.Controls.NNumericTextBox txtDC4NewDose2;
        private Tortara.Framework.Controls.NNumericTextBox txtDC4NewDose1;
        private Tortara.Framework.Controls.NNumericTextBox txtDC4NewDose3;
        private Tortara.Framework.Controls.NLabel lblDC4NewDose;
        private Tortara.Framework.Controls.NLabel lblDC44;
        private Tortara.Framework.Controls.NLabel lblDC43;
        private Tortara.Framework.Controls.NLabel lblDC42;
        private Tortara.Framework.Controls.NLabel lblDC41;
        private Tortara.Framework.Controls.NLabel lblDC4ProcessOn;
        private Tortara.Framework.Controls.NLabel lblDC3NewDose;
        private Tortara.Framework.Controls.NLabel lblDC34;
        private Tortara.Framework.Controls.NLabel lblDC33;
        private Tortara.Framework.Controls.NLabel lblDC32;
        private Tortara.Framework.Controls.NLabel lblDC31;
        private Tortara.Framework.Controls.NLabel lblDC3ProcessOn;
        private Tortara.Framework.Controls.NLabel lblDC2NewDose;
        private Tortara.Framework.Controls.NLabel lblDC24;
        private Tortara.Framework.Controls.NLabel lblDC23;
        private Tortara.Framework.Controls.NLabel lblDC22;
        private Tortara.Framework.Controls.NLabel lblDC21;
        private Tortara.Framework.Controls.NLabel lblDC2ProcessOn;
        private Tortara.Framework.Controls.NLabel lblDC1NewDose;
        private Tortara.Framework.Controls.NNumericTextBox txtFixedInterval;
        /// <summary>
        /// Stop and change-by boxes are numbered 1 to 4 to line up with dose numbers 1 to 4 and the
        /// labels lblTD1 to lblTD4.
        /// </summary>
        private Tortara.Framework.Controls.NNumericTextBox txtStopDoseAt4;
        private Tortara.Framework.Controls.NNumericTextBox txtStopDoseAt3;
        private Tortara.Framework.Controls.NNumericTextBox txtStopDoseAt2;
        private Tortara.Framework.Controls.NNumericTextBox txtStopDoseAt1;
        private Tortara.Framework.Controls.NNumericTextBox txtChangeBy4;
        private Tortara.Framework.Controls.NNumericTextBox txtChangeBy3;
        private Tortara.Framework.Controls.NNumericTextBox txtChangeBy2;
        private Tortara.Framework.Controls.NNumericTextBox txtChangeBy1;
        private Tortara.Framework.Controls.NStandardCombo cboTitrateUpDownType;
        private Tortara.Framework.Controls.NStandardCombo cboNewDrugType;
        private Tortara.Framework.Controls.NStandardCombo cboNewDoseType;
        private Tortara.Framework.Controls.NStandardCombo cboPhaseType;
        private Tortara.Framework.Controls.NStandardCombo cboScheduleType;
        /// <summary>
        /// Seven per-day combos pair one-to-one with the day checkboxes above by weekday name.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboSunday;
        private Tortara.Framework.Controls.NStandardCombo cboMonday;
        private Tortara.Framework.Controls.NStandardCombo cboTuesday;
        private Tortara.Framework.Controls.NStandardCombo cboWednesday;
        private Tortara.Framework.Controls.NStandardCombo cboThursday;
        private Tortara.Framework.Controls.NStandardCombo cboFriday;
        private Tortara.Framework.Controls.NStandardCombo cboSaturday;
        private Tortara.Framework.Controls.NStandardCombo cboPreselectedOrders;
        private Tortara.Framework.Controls.NGroupBox grpChangeDoseBy;
        /// <summary>
        /// The two radio buttons share grpChangeDoseBy, so WinForms keeps at most one of them
        /// checked at a time.
        /// </summary>
        private Tortara.Framework.Controls.NRadioButton optFixedPercentage;
        private Tortara.Framework.Controls.NRadioButton optFixedAmount;
        private Tortara.Framework.Controls.NPanel pnlForGrpChangeDoseBy;
        /// <summary>
        /// NJanusCalendar pickers hold the process and expiry dates. ERR_EXPIRATION_DATE expects
        /// dteCustomExpiryDate to be no earlier than dteCustomProcessDate.
        /// </summary>
        private NJanusCalendar dteTDProcessDate;
        private NJanusCalendar dtePhaseChangeProcessDate;
        private NJanusCalendar dteDoseTypeProcessDate;
        private NJanusCalendar dteCustomProcessDate;
        private NJanusCalendar dteDC1ProcessDate;
        private NJanusCalendar dteDC2ProcessDate;
        private NJanusCalendar dteDC3ProcessDate;
        private NJanusCalendar dteDC4ProcessDate;
        private NJanusCalendar dteCustomExpiryDate;
        private Tortara.Framework.Controls.NPanel pnlRecommendations;
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        private Tortara.Framework.Controls.NButton nbtnComments;
        private Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order objOrder;
        private System.Data.DataSet dsdrugTypes;
        private Tortara.Framework.Controls.NLabel lblScheduleType;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private Tortara.Framework.Controls.NPanel pnlBtns;
        private Tortara.Framework.WebAPI.Inventory.Shared.InventoryDispense invDispense;
        /// <summary>
        /// Protected, so derived forms can move through the order detail rows with this manager.
        /// </summary>
        protected System.Windows.Forms.CurrencyManager cmOrderDetail;
        private Tortara.Framework.Controls.NButton btnClear;
        /// <summary>
        /// Starts false. It is a plain field, so nothing here sets it when controls change.
        /// </summary>
        private bool isDirty;
        private Tortara.Framework.Controls.NLabel lblSplitsCaption;
        private DataSet _reportDefinition;
        private NJanusCalendar dteProcessDate;
        private System.Windows.Forms.ToolStripLabel lblDoctor;
        private Tortara.Framework.Controls.NLabel lblVerbal;
        private Tortara.Framework.Controls.NCheckBox chkVerbal;
        private DataSet _dsReportSignatureParams;
        private Tortara.Framework.Controls.NLabel lblRetDate;
        private Tortara.Framework.Controls.NLabel txtRetDate;
        private Tortara.Framework.Controls.NStandardCombo cboOrder;
        private Tortara.Framework.Controls.NStandardCombo cboDoctor;
        private Tortara.Framework.Controls.NButton btnDisplayDaily;
        private Tortara.Framework.Controls.NButton btnBatchSave;
        private Tortara.Framework.Controls.NCheckBox chkAutoRenew;
        private Tortara.Framework.Controls.NLabel lblAutoRenew;
        private Tortara.Framework.Controls.NLabel lblInterval;
        private Tortara.Framework.Controls.NSimpleTextBox txtInterval;
        private Tortara.Framework.Controls.NStandardCombo cboCustomOrderType;
        private Tortara.Framework.Controls.NLabel lblCustomOrderType;
        /// <summary>
        /// Starts at 0. It is compared against the patient's maximum in ERR_DAILY_DOSE_EXCEEDS_MAX
        /// wording, where {0} is the total and {1} the limit.
        /// </summary>
        private double _currentTotalDose = 0;
        /// <summary>
        /// Defaults to false, so a doctor is not required until this field is set.
        /// </summary>
        private bool _doctorIsRequired;
        private Tortara.Framework.Common.Forms.Grid.ImageViewer dsDocCellImageViewer;
        private Tortara.Framework.Common.Forms.Grid.ImageViewer dsAcceptCellImageViewer;

        #endregion

        /// <summary>
        /// Standard Dispose pattern. When disposing is true (a call from Dispose()), the component
        /// container and everything registered in it are released. When false (a finalizer call),
        /// only the base class runs, so managed objects are not touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components can still be null if no container was created, so the null check avoids a
            // NullReferenceException during disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call comes last so the base document tears down after this form's own
            // components are released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Field initializers such as the datasets, collections and Order objects run before this
        /// body. They already exist when InitializeComponent is called.
        /// </summary>
        public Orders()
        {
            InitializeComponent();
        }
    }
}
