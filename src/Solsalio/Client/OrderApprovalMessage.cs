/*
 * Holds the state fields and control declarations of an order approval form, and handles how the
 * form's controls are collected and torn down. AddAllChildrenToComponants walks the control tree
 * from the form downward and adds every control to the components container, recursing through
 * AddChildrenToComponants. On disposal, Dispose first calls UnregisterEvents to detach every
 * handler, then drops or disposes the datasets, the view, the toolstrip date pickers and the
 * detail grid, and only then calls the base Form. Every method uses the same catch chain, so
 * whatever fails surfaces as a TortaraException carrying the class and method name.
 */
using System;
using System.ComponentModel;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Xceed.Grid;
using Xceed.SmartUI.Controls.TabControl;
using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX;
using GemBox.Spreadsheet;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared;

namespace Solsalio.Client {
    public partial class OrderApprovalMessage : Form, IDisposable {
        #region " Constructor "
        /// <summary>
        /// Field initializers below, such as the datasets, the filter view and the two toolstrip
        /// date pickers, run before this body, so they already exist when InitializeComponent
        /// builds the controls.
        /// </summary>
        public OrderApprovalMessage() { InitializeComponent(); }
        #endregion

        #region " Variable Declaration "

        /// <summary>
        /// Every catch block in the class passes this string as the class part of a
        /// TortaraException or call-stack frame, so logs show "OrdersApprovalMessage" rather than
        /// the type's own name.
        /// </summary>
        public string CLASS_NAME = "OrdersApprovalMessage";
        /// <summary>
        /// Starts at 15; nothing in the code shown here changes it.
        /// </summary>
        private int gridColumnsForOrdersCount = 15;
        /// <summary>
        /// The literal 0 converts to any enum without a cast, so this starts at the zero member of
        /// OrderTypes, whatever that member is named.
        /// </summary>
        private OrderTypes miOrderType = 0;
        private MethEnumerators.OrderScreenTypes miOrderMode;
        private long mlPatientId = 0;
        private long mlOrderId = 0;
        private long mlOrderDetailId = 0;
        /// <summary>
        /// Unlike the other id fields it has no initializer, but as a long field it still starts at
        /// 0.
        /// </summary>
        private long mlOrderStatusId;
        private bool bIsLoading;

        /// <summary>
        /// No initializer, so this stays null until assigned.
        /// </summary>
        ColumnInfo[] columnInfo;
        private CodeTable ctCodeTables;
        protected DataRowView currentRowView; // current row being viewed
        /// <summary>
        /// Its PositionChanged event is wired to cm_PositionChanged; UnregisterEvents detaches that
        /// only when cm is non-null, and Dispose then clears the reference.
        /// </summary>
        protected CurrencyManager cm;
        /// <summary>
        /// Created with the form and set to null in Dispose without being disposed.
        /// </summary>
        private DoseTypeCollection doseTypeCollection = new DoseTypeCollection();

        private DetailGrid detailGrid = new DetailGrid();
        /// <summary>
        /// Disposed and set to null in Dispose, so any code that runs after disposal must check for
        /// null first.
        /// </summary>
        private DataView dvGrifOrdersFilter = new DataView();
        private DataSet dsAllOrders = new DataSet();
        private DataSet dsOrderDetail = new DataSet();

        /// <summary>
        /// Both date pickers raise cboOrder_SelectedIndexChanged from their MonthCalendarControl,
        /// the same handler as the two combos, so changing a date runs the same refresh path as
        /// changing the order or status selection.
        /// </summary>
        private NToolStripDateTime tsDate = new NToolStripDateTime();
        private NToolStripDateTime tsEntryDate = new NToolStripDateTime();
        private string sFilter = "";

        private OrderDoseChangeDtlCollection m_orderDoseChangeDtlCollection = new OrderDoseChangeDtlCollection();

        private bool _orderWasProcessed = false;
        private MainForm MainSDIForm;
        private bool allowSplitDosing = false;
        private bool bBinding = false;
        /// <summary>
        /// A separate field from the designer's columnManagerRow1; it starts null and is set back
        /// to null in Dispose.
        /// </summary>
        ColumnManagerRow columnManagerRow = null;
        public bool HasSpecialTakeoutOrder = false;
        /// <summary>
        /// Public and uninitialized, so callers see null until something assigns a collection.
        /// </summary>
        public OrderCollection orderItemsCollection;
        private bool showForm;
        #endregion

        #region " Controls "
        /// <summary>
        /// AddAllChildrenToComponants adds every control of the form, at every depth, to this
        /// container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox cboOrder;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox cboStatus;
        private NPanel pnlRecommendationsl;
        private NButton btn1;
        private NButton btn2;
        private NButton btnDelete;
        private NLabel lblRecommendations;
        private NSimpleTextBox txtRecommendations;
        private NButton btnCancel;
        private NButton btnClose;
        private NButton btnEdit;
        private NPanel pnlReasons;
        private NLabel lblTDReason;
        private NSimpleTextBox txtReason;
        private NTabControl tabDetails;
        private System.Windows.Forms.TabPage tabSpecialTakeouts;
        private NJanusCalendar dteProcessDate;
        private NLabel txtReturnDate;
        private NNumericTextBox txtSpecialTakeouts;
        private NLabel lblSpecialTakeouts;
        private NNumericTextBox txtTotalTakeouts;
        private NLabel lblTotalTakeouts;
        private NSimpleTextBox txtVerification;
        private NLabel lblVerification;
        private NLabel lblReturnDate;
        private NLabel lblProcessOn;
        private System.Windows.Forms.TabPage tabDoseTypeChange;
        private NJanusCalendar dteDoseTypeProcessDate;
        private NStandardCombo cboNewDoseType;
        private NStandardCombo cboNewDrugType;
        private NLabel lblNewDoseType;
        private NLabel lblNewDrugType;
        private NLabel lblDoseTypeDate;
        private NLabel txtCurrentDoseType;
        private NLabel lblCurrentDoseType;
        private NLabel txtCurrentDrugType;
        private NLabel lblCurrentDrugType;
        private System.Windows.Forms.TabPage tabPhaseChange;
        private NJanusCalendar dtePhaseChangeProcessDate;
        private NGroupBox grpDoseFrequency;
        private NLabel lblDoseDays;
        private NNumericTextBox txtDoseFrequency;
        private NLabel lblDoseFrequency;
        private NGroupBox grpBiWeeklyDose;
        private NLabel lblScheduleType;
        private NStandardCombo cboScheduleType;
        private NGroupBox grpDays;
        private NStandardCombo cboSaturday;
        private NStandardCombo cboFriday;
        private NStandardCombo cboThursday;
        private NStandardCombo cboWednesday;
        private NStandardCombo cboTuesday;
        private NStandardCombo cboMonday;
        private NStandardCombo cboSunday;
        private NCheckBox chkSaturday;
        private NCheckBox chkFriday;
        private NCheckBox chkThursday;
        private NCheckBox chkWednesday;
        private NCheckBox chkTuesday;
        private NCheckBox chkMonday;
        private NCheckBox chkSunday;
        private NGroupBox grpPhase;
        private NStandardCombo cboPhaseType;
        private NLabel txtCurrentPhase;
        private NLabel lblNewPhase;
        private NLabel lblCurrentPhase;
        private NLabel lblPhaseChangeProcessDate;
        private System.Windows.Forms.TabPage tabTitrateDetox;
        private NJanusCalendar dteTDProcessDate;
        private NPanel pnlForGrpChangeDoseBy;
        private NGroupBox grpChangeDoseBy;
        private NRadioButton optFixedPercentage;
        private NRadioButton optFixedAmount;
        private NStandardCombo cboTitrateUpDownType;
        private NLabel lblTDScheduleType;
        private NGroupBox grpIntervalSchedule;
        private NLabel lbldays;
        private NNumericTextBox txtFixedInterval;
        private NLabel lblDoseChageApply;
        private NNumericTextBox txtStopDoseAt4;
        private NNumericTextBox txtStopDoseAt3;
        private NNumericTextBox txtStopDoseAt2;
        private NNumericTextBox txtStopDoseAt1;
        private NNumericTextBox txtChangeBy4;
        private NNumericTextBox txtChangeBy3;
        private NNumericTextBox txtChangeBy2;
        private NNumericTextBox txtChangeBy1;
        private NLabel lblDoseStop;
        private NLabel lblChangeDose;
        private NLabel lblTD4;
        private NLabel lblTD3;
        private NLabel lblTD2;
        private NLabel lblTD1;
        private NLabel lblDoseNumber;
        private NCheckBox chkGenerateSchedule;
        private NLabel lblGenerateSchedule;
        private NLabel lblTDProcessOn;
        private System.Windows.Forms.TabPage tabDoseChange;
        private NGroupBox grpDoseChange4;
        private NJanusCalendar dteDC4ProcessDate;
        private NNumericTextBox txtDC4NewDose4;
        private NLabel lblDC4NewDose;
        private NLabel lblDC44;
        private NLabel lblDC43;
        private NLabel lblDC42;
        private NLabel lblDC41;
        private NLabel lblDC4ProcessOn;
        private NNumericTextBox txtDC4NewDose2;
        private NNumericTextBox txtDC4NewDose1;
        private NNumericTextBox txtDC4NewDose3;
        private NGroupBox grpDoseChange3;
        private NJanusCalendar dteDC3ProcessDate;
        private NNumericTextBox txtDC3NewDose4;
        private NLabel lblDC3NewDose;
        private NLabel lblDC34;
        private NLabel lblDC33;
        private NLabel lblDC32;
        private NLabel lblDC31;
        private NLabel lblDC3ProcessOn;
        private NNumericTextBox txtDC3NewDose2;
        private NNumericTextBox txtDC3NewDose1;
        private NNumericTextBox txtDC3NewDose3;
        private NGroupBox grpDoseChange2;
        private NJanusCalendar dteDC2ProcessDate;
        private NNumericTextBox txtDC2NewDose4;
        private NLabel lblDC2NewDose;
        private NLabel lblDC24;
        private NLabel lblDC23;
        private NLabel lblDC22;
        private NLabel lblDC21;
        private NLabel lblDC2ProcessOn;
        private NNumericTextBox txtDC2NewDose2;
        private NNumericTextBox txtDC2NewDose1;
        private NNumericTextBox txtDC2NewDose3;
        private NGroupBox grpDoseChange1;
        private NJanusCalendar dteDC1ProcessDate;
        private NNumericTextBox txtDC1NewDose4;
        private NLabel lblDC1NewDose;
        private NLabel lblDC14;
        private NLabel lblDC13;
        private NLabel lblDC12;
        private NLabel lblDC11;
        private NLabel lblDC1ProcessOn;
        private NNumericTextBox txtDC1NewDose2;
        private NNumericTextBox txtDC1NewDose1;
        private NNumericTextBox txtDC1NewDose3;
        private NLabel lblNote;
        private NLabel txt4;
        private NLabel txt3;
        private NLabel txt2;
        private NLabel txt1;
        private NLabel lbl4;
        private NLabel lbl3;
        private NLabel lbl2;
        private NLabel lbl1;
        private NLabel lblTotalDose;
        private System.Windows.Forms.TabPage tabCustom;
        private NJanusCalendar dteCustomExpiryDate;
        private NJanusCalendar dteCustomProcessDate;
        private NStandardCombo cboPreselectedOrders;
        private NSimpleTextBox txtSummary;
        private NLabel lblSummary;
        private NLabel lblCustomOrder;
        private NCheckBox chkDisplayDaily;
        private NLabel lblDisplayDaily;
        private NLabel lblExpiryDate;
        private NLabel lblCustomProcessOn;
        private NGrid grdDetails;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private System.Windows.Forms.ToolStripLabel toolStripLabel4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel5;
        private NPanel nPanel1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        /// <summary>
        /// The toolstrip buttons and the panel buttons btn1, btn2, btnDelete and btnEdit share
        /// click handlers, as the detach calls in UnregisterEvents show, so both routes run the
        /// same code.
        /// </summary>
        private NToolStripButton tsbtn1;
        private NToolStripButton tsbtn2;
        private NToolStripButton tsbtnDelete;
        private NToolStripButton tsbtnCancel;
        private NToolStripButton tsbtnEdit;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripTextBox txtPatientID;
        private NLabel lblPastWarning;
        private NToolStripButton btnPrint;
        private NToolStripButton btnPrintApproved;
        private NToolStripButton btnDoseHistory;
        private NCheckBox chkIncludeApprovedOrders;
        private NToolStripButton tsbtnOrderHx;
        #endregion

        #region " Properties "
        #endregion

        #region " Methods "
        /// <summary>
        /// Stays null unless assigned; Dispose only disposes it when set.
        /// </summary>
        private DataSet _dsReportSignatureParams = null;

        /// <summary>
        /// Adds each top-level control, then hands that control's own Controls collection to the
        /// recursive helper, so the whole tree ends up in components in depth-first order. A form
        /// with no controls adds nothing and returns normally.
        /// </summary>
        public void AddAllChildrenToComponants() {
            // The local a names this frame for the catch blocks below.
            string a = "AddAllChildrenToComponants";
            try {
                foreach (Control c in this.Controls) {
                    components.Add(c);
                    //Add Inner Children
                    AddChildrenToComponants(c.Controls);
                }
            } catch (TortaraException ex) {
                // A TortaraException already carries a call stack. This pushes the current
                // class and method onto it and passes it on, so the trail grows by one frame at
                // each level instead of being wrapped again.
                ex.CallStack.Push(CLASS_NAME, a);
                // TortaraException is caught first so that an error coming back from the recursive
                // helper gets a frame pushed here, rather than being wrapped a second time by the
                // general Exception clause.
                throw ex;
            } catch (SqlException sqlEx) {
                // A SqlException gets its own clause but the same wrapping as any other exception,
                // with an empty message and this class and method as origin.
                throw (new TortaraException("", CLASS_NAME, a, sqlEx));
            } catch (Exception ex) {
                throw (new TortaraException("", CLASS_NAME, a, ex));
            }
        }

        /// <summary>
        /// Each call adds a control and then descends into that control's children before moving on
        /// to the next sibling. The recursion stops at controls whose Controls collection is empty,
        /// and its depth equals how deeply the controls are nested.
        /// </summary>
        private void AddChildrenToComponants(Control.ControlCollection c) {
            // This frame name differs from the method's own name, and that string is what appears
            // in the recorded call stack.
            string a = "AddControlAndChildrenToComponants";
            try {
                foreach (Control objChildControl in c) {
                    components.Add(objChildControl);
                    //Recursive Call
                    AddChildrenToComponants(objChildControl.Controls);
                }
            } catch (TortaraException ex) {
                // Because each level of recursion pushes a frame here, an error raised N levels
                // deep carries N frames from this method, plus one from
                // AddAllChildrenToComponants.
                ex.CallStack.Push(CLASS_NAME, a);
                throw ex;
            } catch (SqlException sqlEx) {
                throw (new TortaraException("", CLASS_NAME, a, sqlEx));
            } catch (Exception ex) {
                throw (new TortaraException("", CLASS_NAME, a, ex));
            }
        }
        #endregion

        #region " Dispose "
        /// <summary>
        /// Releases everything this form holds before handing off to the base Form.
        /// UnregisterEvents runs first so no handler (grid position, combo, calendar) can fire
        /// against a dataset or view that is being disposed a few lines later. The whole body,
        /// including base.Dispose, sits inside the try, so a failure anywhere surfaces as a
        /// TortaraException tagged with this frame.
        /// </summary>
        protected override void Dispose(bool disposing) {
            string a = "Dispose";
            try {
                // When disposing is false, this block is skipped and only base.Dispose runs, so no
                // managed fields are touched on that path.
                if (disposing) {
                    UnregisterEvents();
                    // Clearing these references drops the form's links to the main window, the
                    // currency manager and the lookup collections. The objects themselves are not
                    // disposed here.
                    MainSDIForm = null;
                    cm = null;
                    doseTypeCollection = null;
                    ctCodeTables = null;
                    columnManagerRow = null;
                    // Each owned disposable is checked for null before it is disposed, so
                    // disposing a form whose setup stopped partway does not throw on a field that
                    // was never assigned.
                    if (dsAllOrders != null)
                        dsAllOrders.Dispose();

                    if (dsOrderDetail != null)
                        dsOrderDetail.Dispose();

                    if (tsDate != null)
                        tsDate.Dispose();

                    if (tsEntryDate != null)
                        tsEntryDate.Dispose();

                    if (_dsReportSignatureParams != null)
                        _dsReportSignatureParams.Dispose();

                    if (dvGrifOrdersFilter != null) {
                        dvGrifOrdersFilter.Dispose();
                        dvGrifOrdersFilter = null;
                    }

                    // The detail grid control is disposed, and the detailGrid field is set to null
                    // in the same step.
                    if (grdDetails != null) {
                        grdDetails.Dispose();
                        detailGrid = null;
                    }
                }
                // This runs on both the disposing and the finalizer path, and because it sits
                // inside the try, a failure in the base Form is wrapped the same way as a failure
                // in this class.
                base.Dispose(disposing);
            } catch (TortaraException ex) {
                ex.CallStack.Push(CLASS_NAME, a);
                throw ex;
            } catch (SqlException sqlEx) {
                throw (new TortaraException("", CLASS_NAME, a, sqlEx));
            } catch (Exception ex) {
                throw (new TortaraException("", CLASS_NAME, a, ex));
            }
        }

        /// <summary>
        /// A new delegate wrapping the same method and target matches the one that was attached, so
        /// each -= below removes the original subscription. Removing a handler that was never
        /// attached does nothing, so this is safe to call even if some events were never wired.
        /// </summary>
        private void UnregisterEvents() {
            string a = "UnregisterEvents";
            try {
                // The order and status combos share cboOrder_SelectedIndexChanged, so both must be
                // detached before the datasets behind them are disposed.
                cboOrder.SelectedIndexChanged -= new EventHandler(cboOrder_SelectedIndexChanged);
                cboStatus.SelectedIndexChanged -= new EventHandler(cboOrder_SelectedIndexChanged);
                // The toolstrip buttons are detached first, then the panel buttons below, because
                // each pair points at the same handler.
                tsbtn1.Click -= new EventHandler(btn1_Click);
                tsbtn2.Click -= new EventHandler(btn2_Click);
                tsbtnDelete.Click -= new EventHandler(btnDelete_Click);
                tsbtnCancel.Click -= new EventHandler(btnCancel_Click);
                tsbtnEdit.Click -= new EventHandler(btnEdit_Click);
                btnPrint.Click -= new EventHandler(btnPrintOrder_Click);
                btnPrintApproved.Click -= new EventHandler(btnPrintOrders_Click);
                btnDoseHistory.Click -= new EventHandler(btnDoseHistory_Click);
                tsbtnOrderHx.Click -= new EventHandler(btnOrderHistory_Click);
                chkIncludeApprovedOrders.CheckedChanged -= new EventHandler(chkIncludeApprovedOrders_CheckedChanged);

                btn1.Click -= new EventHandler(btn1_Click);
                btn2.Click -= new EventHandler(btn2_Click);
                btnDelete.Click -= new EventHandler(btnDelete_Click);
                btnCancel.ClientSizeChanged -= new EventHandler(btnCancel_Click);
                btnClose.Click -= new EventHandler(btnClose_Click);
                btnEdit.Click -= new EventHandler(btnEdit_Click);

                // The date pickers feed that same selection handler, so they are detached as well;
                // otherwise a late value change could query a dataset that has already been
                // disposed.
                tsDate.MonthCalendarControl.ValueChanged -= new EventHandler(cboOrder_SelectedIndexChanged);
                tsEntryDate.MonthCalendarControl.ValueChanged -= new EventHandler(cboOrder_SelectedIndexChanged);
                // The FormClosing handler is detached here too, so it cannot run while the form is
                // being torn down.
                FormClosing -= new FormClosingEventHandler(OrderApprovalMessage_FormClosing);
                tsDate.MonthCalendarControl.ValueChanged -= new EventHandler(cboOrder_SelectedIndexChanged);
                tsEntryDate.MonthCalendarControl.ValueChanged -= new EventHandler(cboOrder_SelectedIndexChanged);
                // cm is only set once binding has happened, hence the null check before removing
                // cm_PositionChanged.
                if (cm != null)
                    cm.PositionChanged -= new EventHandler(cm_PositionChanged);
            } catch (TortaraException ex) {
                ex.CallStack.Push(CLASS_NAME, a);
                throw ex;
            } catch (SqlException sqlEx) {
                throw (new TortaraException("", CLASS_NAME, a, sqlEx));
            } catch (Exception ex) {
                throw (new TortaraException("", CLASS_NAME, a, ex));
            }
        }
        #endregion
    }
}
