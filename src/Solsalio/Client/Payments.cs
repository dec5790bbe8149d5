/*
 * Opens a patient's payment screen: a Display overload takes a patient ID and an optional "clear
 * patient after save" switch, runs form initialisation, then records the starting balance type,
 * focuses the payment amount and applies security. Both Display overloads share the isLoading
 * flag, which stays true until initialisation returns. Errors leave as TortaraException, with this
 * class's name and the method label pushed onto the call stack. Whatever happens, a finally block
 * shows the main panel again and calls the base Display. Dispose releases the designer's component
 * container before the base class cleans up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.OleDb;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Xceed.Common;
using Xceed.Editors;
using Xceed.Grid;
using Xceed.Grid.DataCardView;

using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Dosing;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Accounting.Shared;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Solsalio.Integration;
using Solsalio.Common.Forms;


namespace Solsalio.Client
{
    public partial class Payments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region ---------------------------------------- Private Variables ---------------------------------------

        /// <summary>
        /// Class label used in every TortaraException built here and in each call stack frame
        /// pushed in the Display catch blocks.
        /// </summary>
        private string CLASS_NAME = "Payments";
        private CodeTable ctCodeTables;
        Tortara.Framework.WebAPI.Accounting.Shared.Payments payment;
        PaymentInfo paymentInfo;

        int gridMode;
        double newBalance;
        DataSet addCharges;
        PatientInfo info;
        bool displayCRDB = false;
        int defaultPaymentMethod;
        bool autoCheckDoseReceipt;
        bool useDosingQueue;
        bool useDoseReceipts;
        double maxBalance;
        bool useInsDeposit;
        bool lockOverdue;
        DataSet doseReceipts;
        Flag quickFlag;
        FlagCollection moFlags;
        FlagMessageCollection FlagMessages;
        bool isLoading = true;//This is true while the info about the patient is being loaded.
        /// <summary>
        /// Created when the form is constructed, so it is already non-null before any Display call.
        /// </summary>
        Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Transaction tran = new Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Transaction();
        int consecutiveAbsentDaysPreference;
        DataSet _dsReportSignatureParams;
        MethEnumerators.LabelOptions meLabelOptions;
        LabelPrinter moLabelPrinter;

        public List<System.Collections.DictionaryEntry> PaymentMethodCardMapping { get; set; }
        public bool UseCreditCardProcessing { get; set; }
        private CustomerProfile CustProfile { get; set; }

        Dose doseObject;
        private bool _showFlags = true;
        bool isRefreshing = false;
        DataSet _reportDefinition;
        #endregion
        bool chargeMode = false;
        private Tortara.Framework.Controls.NGroupBox fraCurrentInformation;
        private Tortara.Framework.Controls.NGroupBox fraPayments;
        private Tortara.Framework.Controls.NGroupBox fraDosingFlag;
        private Tortara.Framework.Controls.NLabel lblCurrentBalance;
        private Tortara.Framework.Controls.NLabel lblNewBalance;
        private Tortara.Framework.Controls.NLabel lblCurrentPhase;
        private Tortara.Framework.Controls.NLabel lblLastPayment;
        private Tortara.Framework.Controls.NLabel lblLastPaymentDate;
        private Tortara.Framework.Controls.NLabel lblReturnDate;
        private Tortara.Framework.Controls.NLabel lblChargeOption;
        private Tortara.Framework.Controls.NLabel lblChargeAmount;
        private Tortara.Framework.Controls.NLabel lblChargeDay;
        private Tortara.Framework.Controls.NLabel lblFlag;
        private Tortara.Framework.Controls.NLabel lblFlagNotes;
        private Tortara.Framework.Controls.NLabel lblSeverity;
        private Tortara.Framework.Controls.NSimpleTextBox txtFlagNotes;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NButton btnSaveReceipt;
        private Tortara.Framework.Controls.NLabel lblCurrentBalanceVal;
        private Tortara.Framework.Controls.NLabel lblNewBalanceVal;
        private Tortara.Framework.Controls.NLabel lblCurrentPhaseVal;
        private Tortara.Framework.Controls.NLabel lblLastPaymentVal;
        private Tortara.Framework.Controls.NLabel lblLastPaymentDateVal;
        private Tortara.Framework.Controls.NLabel lblReturnDateVal;
        private Tortara.Framework.Controls.NLabel lblChargeOptionVal;
        private Tortara.Framework.Controls.NLabel lblChargeAmountVal;
        private Tortara.Framework.Controls.NLabel lblChargeDayVal;
        private Tortara.Framework.Controls.NLabel lblDiscountAmountVal;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Tortara.Framework.Controls.NGrid nGrid1;
        private Tortara.Framework.Controls.NGroupBox fraCreditsAdditionalCharges;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.DataRow dataRowTemplate2;
        private Tortara.Framework.Controls.NButton btnAddCharge;
        private Tortara.Framework.Controls.NButton btnEditCharge;
        private Tortara.Framework.Controls.NButton btnEnterCharge;
        private Tortara.Framework.Controls.NStandardCombo cboFlag;
        private Tortara.Framework.Controls.NStandardCombo cboSeverity;
        private Tortara.Framework.Controls.NGrid grdCharges;
        private Xceed.Grid.Column column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column1;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NLabel lblLastDoseReceipt;
        private Tortara.Framework.Controls.NLabel lblRecommendedPayment;
        private Tortara.Framework.Controls.NLabel lblBalanceCurrent;
        private Tortara.Framework.Controls.NLabel lblBalanceType;
        private Tortara.Framework.Controls.NStandardCombo cboBalanceType;
        private Tortara.Framework.Controls.NLabel lblPaymentType;
        private Tortara.Framework.Controls.NLabel lblNBCRDB;
        private Tortara.Framework.Controls.NLabel lblCBCRDB;
        private Tortara.Framework.Controls.NLabel lblLastDoseReceiptVal;
        private Tortara.Framework.Controls.NLabel lblRecommendedPaymentVal;
        private Tortara.Framework.Controls.NLabel lblBalanceCurrentVal;
        private Tortara.Framework.Controls.NLabel lblPaymentTypeVal;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private Tortara.Framework.Controls.NToolStripButton tsbtnUndo;
        private Tortara.Framework.Controls.NToolStripButton tsbtnShowFlags;
        private Tortara.Framework.Controls.NToolStripButton tsbtnAddEvent;
        private Tortara.Framework.Controls.NToolStripButton tsPaymentInfo;
        private Tortara.Framework.Controls.NToolStripButton tsReconcileBalances;
        private Tortara.Framework.Controls.NButton btnClose;
        private System.ComponentModel.IContainer components;
        bool isDirty = false;
        private Tortara.Framework.Controls.NPanel pnlSave;
        /// <summary>
        /// Starts false and is only assigned when Display receives a second argument. A value set
        /// by an earlier Display call therefore carries over when a later call passes only the
        /// patient ID.
        /// </summary>
        bool clearPatientAfterSave = false;
        private NToolStripButton btnComments;
        double currentBalance = 0;
        private NPanel nPanel1;

        private ToolStrip toolStrip2;
        private NToolStripButton tsbtnAdd;

        private NToolStripButton tsbtnEdit;

        private NToolStripButton tsbtnEnter;

        private NToolStripButton tsbtnCancel;

        private NToolStripButton tsbtnDelete;
        private NPanel nPanel2;
        private NCheckBox chkGiveDoseReceipt;
        private NLabel lblDiscountAmountValue;
        private NStandardCombo cboPaymentMethod;
        private NNumericTextBox txtDosesCovered;
        private NNumericTextBox txtPaymentAmount;
        private NSimpleTextBox txtPaymentMethodInfo;
        private NLabel lblPaymentMethodInfo;
        private Tortara.Framework.Controls.NLabel lblPaymentMethod;
        private Tortara.Framework.Controls.NLabel lblDiscountAmount;
        private NLabel lblDosesCovered;
        private NLabel lblPaymentAmount;
        private NPanel pnlChargeType;
        private NNumericTextBox txtChargeAmount;
        private NLabel lblAddChargeAmount;
        private NStandardCombo cboChargeType;
        private NLabel lblChargeType;
        bool AllowCredits;
        private Tortara.Framework.Controls.NLabel lblDoseTypeVal;
        private Tortara.Framework.Controls.NLabel lblDoseType;
        private Tortara.Framework.Controls.NLabel lblDrugTypeVal;
        private Tortara.Framework.Controls.NLabel lblDrugType;
        /// <summary>
        /// Captured in Display after InitForm returns and isLoading is cleared. Convert.ToInt32 of
        /// a null SelectedValue gives 0, so an empty balance type combo yields 0 rather than an
        /// exception.
        /// </summary>
        private int currentBalanceType;
        private NToolStripButton btnPrintLabels;
        private NLabel lblProviderVal;
        private NLabel lblProvider;
        int NumberOfReceipts;
        private NToolStripButton tsbtnCheckEligibility;
        private NLabel lblEffectiveDate;
        private NJanusCalendar dteEffectiveDate;

        #region---------------------------------------- Constructor --------------------------------------------
        /// <summary>
        /// CenterVertically is assigned before InitializeComponent builds the controls, so the base
        /// form already has it when the layout is created.
        /// </summary>
        public Payments()
        {
            CenterVertically = true;
            InitializeComponent();
        }
        #endregion
        #region -------------------------- Standard Windows Forms Boilerplate Code -----------------------------

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed on an explicit Dispose (disposing true), not on the
            // finalizer path. The null check covers a designer container that was never created.
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion -------------------------- Boilerplate Code Disposable and InitializeComponent-----------------------------

        #region -------------------------  Load and Display Data ---------------------------------
        /// <summary>
        ///   Displays the form.
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params string[] arguments)
        {
            // Label for this method, passed with CLASS_NAME into the pushed call stack frame or
            // into the new TortaraException.
            string data = "Display()";

            try
            {
                // Set first so that isLoading is already true while InitForm runs. If anything
                // throws before the reset below, isLoading stays true after this call.
                isLoading = true;
                //HACK: The very first time we display the form we get flicker so we're hideing the panels while things appear. 
                //Set this back to true in the finally block so we don't hide the panels the next time the form is used because
                //that would be wrong :)
                pnlMain.Visible = false;

                // arguments[0] must be the patient ID in a form Convert.ToInt32 accepts; an empty
                // array throws IndexOutOfRangeException and a non-numeric string throws
                // FormatException, both rethrown as TortaraException.
                PatientID = Convert.ToInt32(arguments[0]);

                // The second argument is optional. Convert.ToBoolean on a string accepts "true" or
                // "false" in any letter case, and any other text throws FormatException. For
                // example, ["42", "True"] gives PatientID 42 and clearPatientAfterSave true.
                if (arguments.Length > 1)
                {
                    clearPatientAfterSave = Convert.ToBoolean(arguments[1]);
                }
                
                // Runs after PatientID and clearPatientAfterSave are set, so initialisation sees
                // the patient this call asked for.
                InitForm();
                // Cleared only after InitForm returns normally. Code that checks isLoading during
                // initialisation sees true, and code that runs after this point sees false.
                isLoading = false;
                // Read here rather than before InitForm so the balance type combo holds the
                // selection made during initialisation.
                currentBalanceType = Convert.ToInt32(cboBalanceType.SelectedValue);
                // Focus lands on the payment amount before SetSecurity runs.
                txtPaymentAmount.Focus();
                SetSecurity();
            }
            catch (TortaraException exp)
            {
                // A TortaraException already carries context, so this form only adds its own
                // frame and rethrows it; wrapping it again would nest the original error.
                exp.CallStack.Push(CLASS_NAME, data);
                throw exp;
            }

            catch (SqlException sqlExp)
            {
                // A database error is wrapped with an empty message and the same class and method
                // labels. This catch must precede the general Exception catch, because the more
                // specific type has to be listed first.
                throw new TortaraException("", CLASS_NAME, data, sqlExp);
            }
            catch (Exception exp)
            {
                // Any other error, including a bad or missing patient ID argument, is wrapped here
                // with the same labels.
                throw new TortaraException("", CLASS_NAME, data, exp);
            }
            finally
            {
                // Runs on success and on failure, so the panel hidden above is always made visible
                // again. base.Display also runs before any exception leaves this method.
                pnlMain.Visible = true;
                base.Display(arguments);
            }
        }


        /// <summary>
        ///   Displays the form.
        /// </summary>
        /// <param name="arguments"></param>
        public override void Display(params object[] arguments)
        {
            // Object-based overload with the same steps as the string overload.
            // Convert.ToInt32(object) accepts boxed numbers and numeric strings, and a null first
            // element gives patient ID 0.
            string data = "Display()";

            try
            {
                // Same ordering as the string overload: isLoading goes true before the panel is
                // hidden and before initialisation starts.
                isLoading = true;
                //HACK: The very first time we display the form we get flicker so we're hideing the panels while things appear. 
                //Set this back to true in the finally block so we don't hide the panels the next time the form is used because
                //that would be wrong :)
                pnlMain.Visible = false;

                // For example, Display(17, true) sets PatientID to 17. A first element that cannot
                // be converted throws, and the exception is wrapped below.
                PatientID = Convert.ToInt32(arguments[0]);

                if (arguments.Length > 1)
                {
                    // Convert.ToBoolean(object) returns false for null and unboxes a bool
                    // directly, so Display(17, null) leaves clearPatientAfterSave false.
                    clearPatientAfterSave = Convert.ToBoolean(arguments[1]);
                }
                
                InitForm();
                // As in the string overload, isLoading is only reset when InitForm completes
                // without throwing.
                isLoading = false;
                // Taken after initialisation so it reflects the balance type the combo shows once
                // loading has finished.
                currentBalanceType = Convert.ToInt32(cboBalanceType.SelectedValue);
                txtPaymentAmount.Focus();
                SetSecurity();
            }
            catch (TortaraException exp)
            {
                // The existing exception keeps its own message and gains one more frame naming
                // this class and method.
                exp.CallStack.Push(CLASS_NAME, data);
                throw exp;
            }

            catch (SqlException sqlExp)
            {
                // Database errors get the same wrapping as in the string overload.
                throw new TortaraException("", CLASS_NAME, data, sqlExp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, data, exp);
            }
            finally
            {
                // Always restores the main panel and hands the original object arguments to the
                // base Display, even when initialisation failed.
                pnlMain.Visible = true;
                base.Display(arguments);
            }
        }
        #endregion
    }
}
