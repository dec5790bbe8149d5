/*
 * Sets up a Windows Forms child document for batch payments: it reads user preferences, fills the
 * search and payment combo boxes from server views and procedures, and binds two patient search
 * combos to one shared patient data set. Display drives the start-up sequence, which runs
 * InitForm, then LoadListsAndCombos, then sets the search op mode, shows the form and picks the
 * first payment mode. LoadListsAndCombos must run RetrievePatientData before either patient
 * loader, because both build DataViews over patientData's first table. Each method except the
 * constructor either pushes its class and method name onto an incoming TortaraException or wraps
 * any other exception in a new one.
 */
using Solsalio.Common;
using Solsalio.Controls;
using Solsalio.Integration;
using Microsoft.Data.SqlClient;
using Microsoft.Win32;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Grid;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Scanning;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Accounting;
using Tortara.Framework.WebAPI.Shared.ProcessingQueues;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using Timer = System.Threading.Timer;

namespace Solsalio.Client
{
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private const string SP_PQITEM_UPDATE = "processing_queue_item_save_p";	// update processing queue with new record count 
        private const string PMTMODE_835_QUEUE = "835 Processing Queue";

        /// <summary>
        /// Passed with each method's own name into every TortaraException raised or forwarded here,
        /// so the call stack names this class.
        /// </summary>
        private string CLASS_NAME = "BillingBatchPayments";

        private Tortara.Framework.WebAPI.Billing.Payment835ServiceLinesInfo payment835ServiceLinesInfo;

        #region ===============================SearchCriteria================================================================//
        /// <summary>
        /// Both modes start at None, and the payment mode combo is only set to its first entry at
        /// the end of Display.
        /// </summary>
        private paymentModes currentPaymentMode = paymentModes.None;
        private OpModes currentOpMode = OpModes.None;
        /// <summary>
        /// Display creates this as an empty DataSet, and RetrievePatientData then replaces it with
        /// server data. Its first table backs both patient search combos through separate
        /// DataViews.
        /// </summary>
        private System.Data.DataSet patientData;
        /// <summary>
        /// This and the next two flags are read from the user's preferences each time Display runs,
        /// so a preference change takes effect the next time the form is displayed.
        /// </summary>
        private bool chargeMode;
        private bool allowOverpayment;
        private bool showCheckRemaining;
        private System.Windows.Forms.BindingSource bs;

        private List<Tortara.Framework.WebAPI.Billing.Shared.ServiceLineEvent> serviceLineEvents;

        #endregion

        #region ===============================PaymentGrid==========================================================//

        private Xceed.Grid.Row selectedRow;
        private int currentPaymentModeIndex;
        Tortara.Framework.WebAPI.Billing.Shared.BatchPayments.BatchPaymentRowCollection filteredRows;
        public Tortara.Framework.WebAPI.Billing.Shared.BatchPayments.BatchPaymentRowCollection gridRows;
        // This array of Batch Payment Row tracks the selected payments to determine the filter that will be applied	
        Tortara.Framework.WebAPI.Billing.Shared.BatchPayments.BatchPaymentCollection appliedPayments;
        bool UsingRowByRow = false;

        #endregion ==========================================================

        bool manualCodeEntry = false;

        private List<Tortara.Framework.WebAPI.EDI.Shared.EDIClaimServiceLineMapping> ediClaimServiceLineMappings;

        bool reMatchesHaveBeenApplied = false;

        Tortara.Framework.WebAPI.Billing.Shared.Payment835ServiceLine manualMatchedPayment835ServiceLine;

        private fillPaymentOptions currentFillPaymentOption = fillPaymentOptions.None;

        #region Grid Stuff ============================================

        /// <summary>
        /// Create an ImageViewer widget to display the image contained in the row.
        /// </summary>
        private ImageViewer cellImageViewer = null;

        #endregion Grid Staff ========================================

        private Xceed.Grid.DataRow currentRow;

        protected System.Data.DataRowView currentRowView;

        private System.ComponentModel.BindingList<Tortara.Framework.WebAPI.EDI.Shared.EDI835TransactionInfo> edi835TransactionInfo;

        private int transaction835Id = 0;

        #region ============ Controls ====================================

        private System.ComponentModel.IContainer components;
        private NNumericTextBox ntxtDiscount;
        private NLabel lblDiscount;
        private NNumericTextBox ntxtPayment;
        private NLabel lblPayment;
        private NSimpleTextBox txtBatchPayment;
        private NLabel lblBatchPayment;
        private NPanel panelPayments;
        private NLabel lblCheckPayment;
        private NNumericTextBox ntxtCheckAmountPayment;
        private NLabel lblCheckAmountPayment;
        private NSimpleTextBox txtCommentPayment;
        private NLabel lblCommentPayment;
        private NButton btnApplyPayment;
        private NPanel panelTotals;
        private NGroupBox grpMode;
        private NLabel lblPaymentMode;
        private NStandardCombo cboPaymentMode;
        private NPanel panelThirdPartySearch;
        private NPanel panelClaimsSearch;
        private NPanel panelPaymentMode;
        private NStandardCombo cboThirdPartyPatientSearch;
        private NLabel lblThirdPartyPatient;
        private NNumericTextBox ntxtThirdPartyMaxBalance;
        private NLabel lblThirdPartyMaxBalance;
        private NNumericTextBox ntxtThirdPartyMinBalance;
        private NLabel lblThirdPartyMinBalance;
        private NButton btnClear;
        private NButton btnSearch;
        private NStandardCombo cboClaimsRendering;
        private NLabel lblClaimsRendering;
        private NStandardCombo cboClaimsPatientSearch;
        private NLabel lblClaimsPatient;
        private NStandardCombo cboClaimsService;
        private NLabel lblClaimsService;
        private NStandardCombo cboClaimsPayer;
        private NLabel lblClaimsBillingProvider;
        private NJanusCalendar dteClaimsMaxDate;
        private NLabel lblClaimsMaxDate;
        private NJanusCalendar dteClaimsMinDate;
        private NLabel lblClaimsMinDate;
        private NGroupBox grpApplyPayments;
        private NButton btnClose;
        private NGroupBox grpGrid;
        private NButton btnSave;
        private NLabel lblTotals;
        private NGrid grdMain;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NGroupBox grpSearchCriteria;
        private NNumericTextBox ntxtYearService;
        private Xceed.Grid.GroupByRow groupByRow1;
        private NButton btnCancelPayment;
        private NNumericTextBox ntxtTransfer;
        private NLabel lblTransfer;
        private NLabel lblTransferType;
        private NStandardCombo cboTransferType;
        private NLabel lblDiscountType;
        private NStandardCombo cboDiscountType;
        private NLabel lblPatientTotals;
        private NCheckBox chkIncludePaid;
        private NNumericTextBox nTxtClaimIdSearch;
        private NLabel lblClaimId;
        private NGroupBox grpBatchInfo;
        private NPanel panelBatchInfo;
        private NButton btnCancelAll;
        private NLabel lblMode;
        private NPanel panel835Search;
        private NButton btnBrowseFiles;
        private NSimpleTextBox txtFilePath;
        private NLabel lblFilePathName;
        private NLabel lblReceiverFormat;
        private NStandardCombo cboReceiverFormat;
        private NPanel panel835Exists;
        private NLabel lblToDate;
        private NLabel lblFromDate;
        private NJanusCalendar dteToDate;
        private NJanusCalendar dteFromDate;
        private NButton btnServiceLineActivities;
        private NButton btnDetails;
        private NSimpleTextBox txtCheckPayment;
        private NButton btnLoadStatus;
        private NLabel lblFillPayment;
        private NStandardCombo cboFillPayment;
        private NLabel lblEffectiveDate;
        private NJanusCalendar dteEffectiveDate;
        private NButton btnShow835;
        private NButton btn835Segments;
        private NButton btn835TransDetails;
        private NButton btnMigrate;
        private NButton btnShowFull835;
        private NButton btnManMatchingExisting;
        private NButton btnAdvMatchingExisting;
        private NButton btnManMatching;
        private NButton btnAdvMatching;
        private NButton btnTransactionInfoFile;
        private NButton btnTransactionInfoExists;
        private NStandardCombo cboBatchID;
        private NCheckBox chkBatchOnly;
        private NGroupBox gbBatchOnly;
        private NButton btnFindBatchID;
        private NLabel lblBatchIDOnly;
        private NLabel lblRemarksCode;
        private NLabel lblReasonCode;
        private NLabel lblGroupCode;
        private NStandardCombo cboReasonCode;
        private NStandardCombo cboGroupCode;
        private NSimpleTextBox txtRemarksCode;

        #endregion =========================================================

        /// <summary>
        /// Only builds the designer controls, and all data loading waits until Display is called.
        /// </summary>
        public BillingBatchPayments()
        {
            InitializeComponent();
        }

        private Tortara.Framework.WebAPI.Shared.ProcessingQueues.ProcessingQueueItem SelectedQueueItem { get; set; } = null;

        #region ============ Form Handling ===============================
        //========================================================================

        /// <summary>
        /// Handles form handling
        /// Update
        /// </summary>   
        public override void Display(params string[] arguments)
        {
            // This name is what gets pushed onto, or wrapped into, a TortaraException if any step
            // below fails.
            string methodName = "Display";
            try
            {
                // The three preference flags are read before any combo is loaded, so later steps
                // can rely on them.
                chargeMode = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference(Enums.Preference.SHOW_CHARGES_IN_BATCH_PAYMENTS);
                allowOverpayment = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference(Enums.Preference.ALLOW_OVERPAYMENTS);
                showCheckRemaining = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).Preferences.GetBoolPreference(Enums.Preference.SHOW_BATCH_REMAINING);

                // A DropDown style with SuggestAppend lets the user type into the patient combos
                // instead of only picking from the list.
                cboClaimsPatientSearch.DropDownStyle = ComboBoxStyle.DropDown;
                cboThirdPartyPatientSearch.DropDownStyle = ComboBoxStyle.DropDown;
                cboClaimsPatientSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                cboThirdPartyPatientSearch.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                // An empty set must exist before LoadListsAndCombos runs, because
                // RetrievePatientData calls Clear on the current instance before replacing it.
                patientData = new System.Data.DataSet();

                // Unlocks the main panel's controls before anything is loaded into them.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlMain, false);
                pnlMain.Visible = true;

                // InitForm runs before the combos are filled, and the combo load must finish
                // before the op mode is set and the form is shown.
                InitForm();

                LoadListsAndCombos();

                // Search mode is set before Show, and the first payment mode is selected only
                // after the form is visible and every combo has been filled.
                this.SetOpMode(OpModes.Search);
                Show();

                //Set default payment mode
                cboPaymentMode.SelectedIndex = 0;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                // Any other error is wrapped with an empty message and tagged with this class and
                // method, so callers see only TortaraException.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            finally
            {
                // Runs even when a step above throws, so the main panel is visible whether or not
                // loading succeeded.
                pnlMain.Visible = true;
            }
        }

        private void RetrievePatientData()
        {
            // Fetches active patients for the user's active sites and stores them in patientData,
            // replacing the previous set.
            string methodName = "RetrievePatientData";
            try
            {
                //clear any existing data
                patientData.Clear();

                // Task.Run followed by .Result blocks the caller until the server returns. When
                // called from LoadListsAndCombos this is the UI thread, so the form does not
                // respond during the fetch.
                patientData = Task.Run(() =>
                {
                    return RemoteDataAccessServiceWrapper.GetData("patient_retrieve_list_p", true
                       , (Int32)ComboBoxFilterOption.OnlyActive
                       , DBNull.Value
                       , null
                       , 0
                       , Solsalio.Common.Common.GetDelimetedCurrentSites(((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SiteList.UserActiveSites));

                }).Result;


            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Closes the form when SaveCheck allows it, and always returns true to the caller.
        /// </summary>
        public override bool CancelClosePrompt()
        {
            string methodName = "CancelClosePrompt()";
            try
            {
                // Only when SaveCheck returns true is the form unlocked and closed, along with any
                // owned form. Otherwise nothing is closed, but true is still returned.
                if (SaveCheck())
                {
                    UnlockForm();
                    // Tag must be set, because a null Tag would throw here and the exception would
                    // be wrapped as a TortaraException.
                    this.Close(Tag.ToString());
                    if (OwnedForm != null)
                    {
                        OwnedForm.Close();
                    }
                }

                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
        }

        #endregion ==========================================================

        #region ============ Load Functions ====================================
        //========================================================================
        private void LoadListsAndCombos()
        {
            // Fills every search, adjustment and batch combo, then loads patient data and both
            // patient search lists. The whole body runs through Invoke, so it runs on the UI
            // thread even when this method is called from another thread.
            string methodName = "LoadListsAndCombos";
            try
            {
                // All of the control work happens inside this delegate, so every control is
                // touched only from the thread that owns the form.
                this.Invoke((MethodInvoker)delegate
                {
                    System.Collections.Generic.List<object> parms = new System.Collections.Generic.List<object>();

                    cboReasonCode.DropDownStyle = ComboBoxStyle.DropDown;
                    cboReasonCode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    cboReasonCode.AutoCompleteSource = AutoCompleteSource.ListItems;

                    cboGroupCode.DropDownStyle = ComboBoxStyle.DropDown;
                    cboGroupCode.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    cboGroupCode.AutoCompleteSource = AutoCompleteSource.ListItems;


                    // The current from and to dates limit the payer list that the payer procedure
                    // returns, so later date changes need a reload to take effect.
                    parms.Add(dteFromDate.Value);  //@from_date
                    parms.Add(dteToDate.Value);    //@to_date

                    LoadPaymentModeCombo();

                    LoadFillPaymentCombo();

                    // The payer change handler is detached while the combo is filled and reset to
                    // no selection, so it does not fire for those programmatic changes. It is
                    // reattached only after the services combo has been loaded.
                    cboClaimsPayer.SelectedIndexChanged -= cboClaimsPayer_SelectedIndexChanged;
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboClaimsPayer
                        , this.MainSDIForm.Server
                        , "batch_payments_payer_combo_box_retrieve_p"
                        , "description"
                        , "id"
                        , true
                        , parms.ToArray());
                    // Clears any selection left by filling, so no payer is chosen by default.
                    cboClaimsPayer.SelectedIndex = -1;

                    //=====================================================================
                    EnableClaimsServicesCombo();

                    LoadClaimsServicesCombo();
                    // The handler is reattached here, so any later payer change made by the user
                    // runs it.
                    cboClaimsPayer.SelectedIndexChanged += cboClaimsPayer_SelectedIndexChanged;
                    //=====================================================================

                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server
                        , "natural_id"
                        , "receiver_organization_name"
                        , "billing_receiver_format_retrieve_v"
                        , this.cboReceiverFormat
                        , ""
                        , false
                        , false
                    );

                    // The rendering provider combo lists id and name from its view.
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server
                            , "id"
                            , "name"
                            , "billing_rend_prov_combo_retrieve_v"
                            , cboClaimsRendering
                            , ""
                            , false
                            , true
                    );

                    //DISCOUNT

                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server
                            , "id"
                            , "description"
                            , "batch_payments_journal_types_adjustments_filtered_combo_v"
                            , cboDiscountType
                            , "ID NOT IN (32,1000)"
                            , false
                            , false
                    );

                    //TRANSFER

                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server
                            , "id"
                            , "description"
                            , "batch_payments_journal_types_adjustments_filtered_combo_v"
                            , cboTransferType
                            , "ID NOT IN (32,34)"
                            , false
                            , false
                    );

                    //Group Code
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server
                            , "id"
                            , "code"
                            , "billing_adjustment_group_codes_v"
                            , cboGroupCode
                            , ""
                            , false
                            , true
                    );

                    //Reason Code
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(this.MainSDIForm.Server
                            , "id"
                            , "code"
                            , "billing_adjustment_reason_codes_v"
                            , cboReasonCode
                            , ""
                            , false
                            , true
                    );

                    // The discount list excludes ids 32 and 1000, and the transfer list excludes
                    // 32 and 34. Each combo's default below is therefore absent from the other
                    // combo's list.
                    cboDiscountType.SelectedValue = 34;
                    cboTransferType.SelectedValue = 1000;

                    //Fix the width of the drop-downs based on the text to allow users to see everything when the drop-down is open.
                    cboDiscountType.DropDownWidth = GetDropDownWidth(cboDiscountType);
                    // Widths are measured only after the fills above, because GetDropDownWidth
                    // reads the items that are loaded in each combo at the time it is called.
                    cboClaimsPayer.DropDownWidth = GetDropDownWidth(cboClaimsPayer);
                    cboClaimsRendering.DropDownWidth = GetDropDownWidth(cboClaimsRendering);
                    cboTransferType.DropDownWidth = GetDropDownWidth(cboTransferType);
                    cboGroupCode.DropDownWidth = GetDropDownWidth(cboGroupCode);
                    cboReasonCode.DropDownWidth = GetDropDownWidth(cboReasonCode);

                    // The fetch must come first, because both loaders read patientData.Tables[0].
                    // The claims loader also adds a blank row to that table, and the third-party
                    // view is built afterward, so both lists contain the blank entry.
                    RetrievePatientData();
                    LoadClaimsPatientSearch();
                    LoadThirdPartyPatientSearch();

                    // Assigning an earlier date first means the next assignment of today is always
                    // a change from the current value.
                    dteEffectiveDate.BindableValue = new DateTime(1900, 1, 1);
                    dteEffectiveDate.BindableValue = DateTime.Today;
                    // The effective date stays read-only unless the user has the billing payments
                    // permission for editing it.
                    dteEffectiveDate.Enabled = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).SecurityAccessCollection.HasAccessPermission((short)(Solsalio.Common.ModuleSecurityAreas.Billing_Payments), (Int32)BillingSecurityOptions.EditEffectiveDate);

                    // The batch ID combo is filled from the batch info procedure, showing
                    // description and storing id.
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboBatchID, this.MainSDIForm.Server, "billing_payments_batch_info_combo_p", "description", "id");

                    cboBatchID.DropDownStyle = ComboBoxStyle.DropDown;
                    cboBatchID.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    // The batch ID combo starts disabled even though it has just been filled.
                    cboBatchID.Enabled = false;
                });
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Return a preferred width for dropdown lists to prevent trncattion of alrger text items in lists.
        /// </summary>
        private int GetDropDownWidth(Tortara.Framework.Controls.NStandardCombo comboControl)
        {
            // Finds the widest display text among the combo's items, adds 10 pixels, then limits
            // the result to no wider than the screen's working area and no narrower than the combo
            // itself.
            string methodName = "GetDropDownWidth";
            try
            {
                // A Graphics object for this form supplies MeasureString, so each text width is
                // measured in the combo's own font.
                Graphics g = CreateGraphics();
                int w;
                float width = 0;

                // Only DataRowView items are measured, and only the first item's type is checked.
                // An empty or non-data-bound combo keeps a width of 0, which falls back to the
                // combo's own width below.
                if (comboControl.Items.Count > 0 && comboControl.Items[0].GetType() == typeof(DataRowView))
                {
                    foreach (DataRowView dataRowItem in comboControl.Items)
                    {
                        // Trailing spaces are trimmed, so padded values from the database do not
                        // widen the list.
                        var x = (dataRowItem[comboControl.DisplayMember]).ToString().TrimEnd();

                        width = Math.Max(width, g.MeasureString(x, comboControl.Font).Width);
                    }
                }

                // For example, a widest text of 183.4 pixels becomes 193.4, which decimal.Round
                // turns into 193. Because decimal.Round rounds halves to even by default, 192.5
                // gives 192.
                width = width + 10;
                w = (int)decimal.Round((decimal)width, 0);

                //include space for scroll bar
                if (w > Screen.GetWorkingArea(comboControl).Width)
                {
                    w = Screen.GetWorkingArea(comboControl).Width;
                }
                // This floor is applied after the screen cap, so a combo that is wider than the
                // working area keeps its own width.
                if (w < comboControl.Width)
                {
                    w = comboControl.Width;
                }

                // Releases the measuring Graphics object before the width is returned.
                g.Dispose();

                return w;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This function loads the Patient search combobox with data.  There is only one patient search box which searches
        /// the patients from all 
        // tabs. When a patient is entered in any other tab, it validates the correctness of the patient and transfers it in this tab 
        // for further action.
        /// </summary>
        private void LoadThirdPartyPatientSearch()
        {
            // Binds the third-party patient combo to a new read-only view of patientData, filtered
            // to rows that are not deleted.
            string methodName = "LoadThirdPartyPatientSearch";
            try
            {
                // Any existing data bindings are removed before a new DataSource is assigned.
                cboThirdPartyPatientSearch.DataBindings.Clear();
                DataView dv = new DataView(patientData.Tables[0]);
                // Rows with deleted true are hidden. The blank row added by
                // LoadClaimsPatientSearch has deleted set to 0, so it passes this filter.
                dv.RowFilter = "deleted=false";
                dv.AllowDelete = false;
                dv.AllowEdit = false;
                dv.AllowNew = false;
                // The list is sorted by search name but shows the search display id. The blank
                // row's empty search name sorts before every other name.
                dv.Sort = "patient_search_name";

                // The view allows no adds, edits or deletes, so the combo cannot change
                // patientData through it.
                cboThirdPartyPatientSearch.DataSource = dv;
                cboThirdPartyPatientSearch.DisplayMember = "patient_search_display_id";
                cboThirdPartyPatientSearch.ValueMember = "patient_id";
                //No patient is selected by default
                cboThirdPartyPatientSearch.SelectedItem = null;

                //Fix the width of the drop-down based on the text to allow users to see everything when the drop-down is open.
                cboThirdPartyPatientSearch.DropDownWidth = GetDropDownWidth(cboThirdPartyPatientSearch);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// This function loads the Patient search combobox with data.  There is only one patient search box which searches
        /// the patients from all 
        // tabs. When a patient is entered in any other tab, it validates the correctness of the patient and transfers it in this tab 
        // for further action.
        /// </summary>
        private void LoadClaimsPatientSearch()
        {
            // Adds one blank patient row to the shared table, then binds the claims patient combo
            // to a sorted, read-only view that excludes deleted rows.
            string methodName = "LoadClaimsPatientSearch";
            try
            {
                // Existing bindings are removed before the combo is given a new DataSource.
                cboClaimsPatientSearch.DataBindings.Clear();
                //Create empty row
                System.Data.DataRow newRow = patientData.Tables[0].NewRow();
                // The blank row uses patient_id 0 and empty names, so the list offers an empty
                // entry. Each call adds another such row to the shared table, so this call belongs
                // right after a fresh RetrievePatientData.
                newRow["patient_id"] = 0;
                newRow["display_id"] = "";
                newRow["name"] = "";
                newRow["active"] = 0;
                newRow["cid"] = null;
                newRow["display_name"] = "";
                newRow["modified_date"] = DateTime.Now;
                newRow["last_retrieved_date"] = DateTime.Now;
                newRow["combo_display_name"] = "";
                newRow["patient_search_display_id"] = "";
                newRow["patient_search_name"] = "";
                newRow["deleted"] = 0;
                newRow["bio_id"] = null;

                //add new empty row to table
                patientData.Tables[0].Rows.Add(newRow);

                // This view shows the blank row as well, and the empty search name sorts it to the
                // top.
                DataView dv = new DataView(patientData.Tables[0]);
                dv.RowFilter = "deleted=false";
                dv.AllowDelete = false;
                dv.AllowEdit = false;
                dv.AllowNew = false;
                dv.Sort = "patient_search_name";

                // The combo shows patient_search_display_id and uses patient_id as its value, so
                // the blank entry has the value 0.
                cboClaimsPatientSearch.DataSource = dv;
                cboClaimsPatientSearch.DisplayMember = "patient_search_display_id";
                cboClaimsPatientSearch.ValueMember = "patient_id";
                //No patient is selected by default
                cboClaimsPatientSearch.SelectedItem = null;

                //Fix the width of the drop-down based on the text to allow users to see everything when the drop-down is open.
                cboClaimsPatientSearch.DropDownWidth = GetDropDownWidth(cboClaimsPatientSearch);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
        }

        private void LoadBatchIdCbo()
        {
            // Removes the data bindings from the batch ID combo and does nothing else.
            string methodName = "LoadBatchIdCbo";
            try
            {
                // Only the data bindings are cleared here. The combo's items and DataSource are
                // left as they are.
                cboBatchID.DataBindings.Clear();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw (ex);
            }
            catch (SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, methodName, ex);
            }
        }

        #endregion ==========================================================================
    }
}
