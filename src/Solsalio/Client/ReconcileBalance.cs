/*
 * Shows a patient's four balances (patient, third-party, deposit, deductible) beside editable
 * boxes, and posts any edited ones as adjustments. Display reads the required-field preferences
 * and binds the reason combo. It then loads the balances through GetBalances into dsAssociate and
 * the labels, and finally applies save permission to btnReconcile. On Reconcile,
 * btnReconcile_Click checks that a patient is set and runs ValidateDetails, then calls
 * SaveChanges. SaveChanges compares the dsAssociate values with the parsed box text, writes one
 * comment plus journal rows for each changed balance, then reloads through GetBalances. When the
 * form is hosted in a PopupDialog, the payment-changed notification is held in bRaiseDelayedEvent
 * until ParentClosing raises it.
 */
namespace Solsalio.Client
{
    using Solsalio.Controls;
    using System;
    using System.Drawing;
    using Microsoft.Data.SqlClient;
    using System.Windows.Forms;
    using Tortara.Framework.WebAPI.Client.ServiceWrappers;
    using Tortara.Framework.Controls;
    using Tortara.Framework.WebAPI.Core.Shared;
    using Tortara.Framework.WebAPI.Accounting.Shared;
    using Solsalio.Common.Forms;
    using Tortara.Framework.ExceptionManagement;
    using Tortara.Framework.Common;
    using Tortara.Framework.Remote.Shared.Enumerators;
    using App = Tortara.Framework.Common.Forms.App;

    /// <summary>
    /// Every method with a try block uses the same error pattern. A TortaraException gets
    /// CLASS_NAME and the method name pushed onto its CallStack; SqlException and any other
    /// exception are wrapped in a new TortaraException. Helper methods rethrow. The event handlers
    /// btnClose_Click, btnReconcile_Click, ReconcileBalance_Load and ParentClosing instead pass the
    /// error to Error.Show, so failures end at the UI event.
    /// </summary>
    public class ReconcileBalance : MethCenteredSDIChildDoc
    {
        private Tortara.Framework.Controls.NGroupBox grpBalanceInformation;
        private Tortara.Framework.Controls.NLabel lblPatientBalance;
        private Tortara.Framework.Controls.NLabel lblPatientBalanceValue;
        private Tortara.Framework.Controls.NLabel lblNewPatientBalance;
        private Tortara.Framework.Controls.NNumericTextBox txtNewPatientBalance;
        private Tortara.Framework.Controls.NLabel lblCurrentInsuranceBalance;
        private Tortara.Framework.Controls.NLabel lblCurrentInsuranceBalanceValue;
        private Tortara.Framework.Controls.NLabel lblNewInsuranceBalance;
        private Tortara.Framework.Controls.NNumericTextBox txtNewInsuranceBalance;
        private Tortara.Framework.Controls.NLabel lblCurrentDepositBalance;
        private Tortara.Framework.Controls.NLabel lblCurrentDepositBalanceValue;
        private Tortara.Framework.Controls.NLabel lblNewDepositBalance;
        private Tortara.Framework.Controls.NNumericTextBox txtNewDepositBalance;
        private Tortara.Framework.Controls.NButton btnReconcile;
        private Tortara.Framework.Controls.NButton btnClose;
        private Tortara.Framework.Controls.NSimpleTextBox txtComment;
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NLabel lblComment;
        private Tortara.Framework.Controls.NPanel pnlTop;
        private NLabel lblRequired;
        private NPanel pnlBottom;

        /// <summary>
        /// Paired with each method's thisMethodName to build the call stack entries and the wrapped
        /// exceptions.
        /// </summary>
        private string CLASS_NAME = "ReconcileBalance";
        /// <summary>
        /// Stays 0 until Display assigns it from the first argument. Both the retrieve procedure
        /// and reconcile_balances_save_p receive it, while the comment and adjustment journal calls
        /// use MainSDIForm.CurrentPatientID instead.
        /// </summary>
        private int patientID;
        /// <summary>
        /// Set to true in SaveChanges only when the parent form is exactly a PopupDialog, and read
        /// in ParentClosing. Nothing shown resets it to false, so once a save has happened it stays
        /// true for this instance.
        /// </summary>
        private bool bRaiseDelayedEvent;
        /// <summary>
        /// Filled by ValidateDetails from the second-user dialog and left at 0 when that step does
        /// not run. SaveChanges turns it into the validated flag and passes both to every
        /// adjustment journal row.
        /// </summary>
        private int _validatedByUserID;
        /// <summary>
        /// Receives the integer in the first Display argument cast to BalanceTypes; keeps
        /// enuPatient when no argument is given.
        /// </summary>
        private BalanceTypes eBalanceType = BalanceTypes.enuPatient;
        /// <summary>
        /// Replaced on every GetBalances call. SaveChanges reads Tables[0].Rows[0] from it, so it
        /// must hold the row from the latest load; the initial empty DataSet has no tables at all.
        /// </summary>
        private System.Data.DataSet dsAssociate = new System.Data.DataSet();
        
        /// <summary>
        /// These four current values are filled only in SaveChanges from the raw dsAssociate
        /// columns, and each is compared with its matching new value below.
        /// </summary>
        private double currentBalance;
        private double currentInsBalance;
        private double currentDepositBalance;
        private double currentDeductibleBalance;

        /// <summary>
        /// These four new values are parsed in SaveChanges from the box text after
        /// formatCurrencyString strips the currency formatting.
        /// </summary>
        private double newCurrentBalance;                
        private double newInsBalance;
        private double newDepositBalance;
        private double newDeductibleBalance;
        private NLabel lblReason;
        private NStandardCombo cboAdjustmentReason;
        private NNumericTextBox txtNewDeductibleBalance;
        private NLabel nLabel1;
        private NLabel nLabel3;
        private NLabel lblCurrentDeductibleBalanceValue;
        private NLabel lblNoInfo;

        public ReconcileBalance()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }
                
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only an explicit Dispose (disposing true) releases the designer components; the base
            // class is called in both cases.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Methods

        /// <summary>
        /// The first argument is read twice: as a BalanceTypes value when present, and
        /// unconditionally as the patient ID. With a null or empty argument list, reading the
        /// patient ID throws, and that error is rethrown wrapped in a TortaraException.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string thisMethodName = "Display";

            try
            {				
                // pnlMain is hidden while loading, and the finally block shows it again even if
                // loading fails.
                this.pnlMain.Visible = false;
                // Hidden up front so a flag from an earlier load does not linger; GetBalances
                // shows it again if no payment row comes back.
                lblNoInfo.Visible = false;

                if (arguments != null && arguments.Length > 0)
                {
                    // Convert.ToInt32 accepts any integer-convertible argument, and the cast does
                    // not check that the value is a defined BalanceTypes member.
                    eBalanceType = (BalanceTypes)Convert.ToInt32(arguments[0]);
                }

                // Whether a reason and a comment are required comes from preferences. These flags
                // must be set before ValidateDetails checks required fields.
                this.cboAdjustmentReason.Required = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireReconcileBalanceReason");
                this.txtComment.Required = ((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequiredReconcileBalanceComment");

                // The reason combo is bound before the balances load, so it is populated before
                // the controls are enabled or disabled.
                LoadListsAndCombos();
             
                // Must be set before GetBalances, which passes patientID to the retrieve
                // procedure.
                this.patientID = Convert.ToInt32(arguments[0]);
                GetBalances();

                // This runs after GetBalances and combines save permission with the enabled state
                // GetBalances chose for btnReconcile.
                applySecurity();

                // Pressing Enter on the main form now clicks Reconcile. This is reached only when
                // every loading step above succeeded.
                this.MainSDIForm.AcceptButton = this.btnReconcile;
            }
            catch (TortaraException nex)
            {
                // The rethrown exception carries this method's entry on its call stack;
                // btnReconcile_Click and the other handlers are where such errors are finally
                // shown.
                nex.CallStack.Push(CLASS_NAME, thisMethodName);

                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
            finally
            {
                //Code that is called regardless of there being an exception or not
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// This can only turn the button off. Because of the AND, a button that GetBalances
        /// disabled (no payment row, or an inactive main form) stays disabled even for a user with
        /// save permission.
        /// </summary>
        private void applySecurity()
        {
            string thisMethodName = "applySecurity";

            try
            {
                //Save Button
                btnReconcile.Enabled = btnReconcile.Enabled && ((App)MainSDIForm.appObject).SecurityAccessCollection.HasSavePermission(1, SecurityObjectID);
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }
        
        /// <summary>
        /// Loads the patient's payment information into dsAssociate, which SaveChanges later reads.
        /// Task.Run(...).Result blocks the UI thread while the call runs on the thread pool. A
        /// failure surfaces as an AggregateException and lands in the general catch.
        /// </summary>
        private void GetBalances()
        {
            string thisMethodName = "GetBalances";

            try
            {
                // The wait cursor covers the blocking remote call, and the finally block restores
                // the default cursor on success or failure.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                //load data                
                dsAssociate = System.Threading.Tasks.Task.Run(() =>
                    RemoteDataAccessServiceWrapper.GetData("pi_retrieve_payment_information_p", false, patientID)).Result;
                
                // When no payment row exists, zeros are shown, editing is disabled and the no-info
                // label appears.
                if (dsAssociate.Tables[0].Rows.Count > 0)
                {
                    lblPatientBalanceValue.Text = CommonMethods.FormatCurrencyString(Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_balance"]));
                    lblCurrentInsuranceBalanceValue.Text = CommonMethods.FormatCurrencyString(Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_ins_balance"]));
                    lblCurrentDepositBalanceValue.Text = CommonMethods.FormatCurrencyString(Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_deposit_balance"]));
                    lblCurrentDeductibleBalanceValue.Text = CommonMethods.FormatCurrencyString(Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_deductible_balance"]));

                    // EnableControls may still disable editing if the main form is inactive, so
                    // finding a row does not by itself make the form editable.
                    EnableControls();

                    lblNoInfo.Visible = false;
                }
                else
                {
                    // With no row, each label shows zero formatted the same way as real values.
                    // The new-balance boxes are therefore seeded with that same zero text.
                    lblPatientBalanceValue.Text = CommonMethods.FormatCurrencyString(0.00);
                    lblCurrentInsuranceBalanceValue.Text = CommonMethods.FormatCurrencyString(0.00);
                    lblCurrentDepositBalanceValue.Text = CommonMethods.FormatCurrencyString(0.00);
                    lblCurrentDeductibleBalanceValue.Text = CommonMethods.FormatCurrencyString(0.00);                    
                    DisableControls();
                    lblNoInfo.Visible = true;
                }

                // The new-balance boxes start equal to the current values. That way an untouched
                // field produces no change and no journal row on save.
                txtNewPatientBalance.Text = lblPatientBalanceValue.Text;
                txtNewInsuranceBalance.Text = lblCurrentInsuranceBalanceValue.Text;
                txtNewDepositBalance.Text = lblCurrentDepositBalanceValue.Text;
                txtNewDeductibleBalance.Text = lblCurrentDeductibleBalanceValue.Text;
            }
            catch (TortaraException nex)
            {
                // Because Display calls this method, an entry for it lands on the stack beneath
                // Display's own entry.
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Toggles the comment box, three of the four new-balance boxes and btnReconcile. The
        /// deductible box and the reason combo are not touched here or in DisableControls.
        /// </summary>
        private void EnableControls()
        {
            string thisMethodName = "EnableControls";

            try
            {
                // When MainSDIForm is inactive, editing stays disabled even if data exists.
                if (MainSDIForm.isInactive == false)
                {
                    // These assignments mirror DisableControls control for control, so the two
                    // methods always flip the same set.
                    txtComment.Enabled = true;
                    txtNewDepositBalance.Enabled = true;
                    txtNewInsuranceBalance.Enabled = true;
                    txtNewPatientBalance.Enabled = true;
                    btnReconcile.Enabled = true;
                }
                else
                {
                    DisableControls();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        private void DisableControls()
        {
            string thisMethodName = "DisableControls";

            try
            {
                // GetBalances uses this when no row exists, and EnableControls uses it for an
                // inactive main form. Either way btnReconcile ends disabled before applySecurity
                // runs.
                txtComment.Enabled = false;
                txtNewDepositBalance.Enabled = false;
                txtNewInsuranceBalance.Enabled = false;
                txtNewPatientBalance.Enabled = false;
                btnReconcile.Enabled = false;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }
        
        /// <summary>
        /// Returns true only if every required field in pControl is filled and, when the preference
        /// demands it, a second user verified the change. A true result from ResetLabel signals a
        /// missing required field here.
        /// </summary>
        protected bool ValidateDetails(System.Windows.Forms.Control pControl)
        {
            string thisMethodName = "ValidateDetails()";
            
            try
            {
                // Starts false; it becomes true only when ResetLabel reports a missing required
                // field.
                bool bResult = false;
                
                //update label appearance
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pControl, Color.Empty);

                //check control values
                lblRequired.Visible = false;

                bResult = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pControl, Color.Firebrick);
                // lblRequired is shown exactly when a field is missing, so it disappears on the
                // next attempt once every required field is filled.
                lblRequired.Visible = bResult;
                                
                if (bResult)
                {
                    // Returning here means the second-user dialog never opens while required
                    // fields are empty.
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    return false;
                }
                
                //check if second-user validation is required
                if (((App)MainSDIForm.appObject).Preferences.GetBoolPreference("RequireValidationForReconcileBalance") == true)
                {
                    // The validation dialog is modal. Its result and validated user ID are read
                    // before it is disposed.
                    Solsalio.Common.Forms.BaseValidationForm validationForm = new Solsalio.Common.Forms.BaseValidationForm("Validate Reconciliation", false, ((App)MainSDIForm.appObject).UserID, ((App)MainSDIForm.appObject).UserDisplayID, 27, "A second user must validate this Reconcile Balances transaction.", this.MainSDIForm.Server, ((App)MainSDIForm.appObject), 8, -1);

                    // ShowDialog blocks until the validating user closes the dialog, and its
                    // DialogResult is kept for the check below.
                    DialogResult result = validationForm.ShowDialog();
                    
                    ValidationResults iValidationResult = validationForm.validationResult;
                    // The validated user ID is stored even if validation then fails. SaveChanges
                    // only runs when this method returns true.
                    this._validatedByUserID = validationForm.ValidatedUserID;
                                        
                    // The dialog is disposed only after both its validationResult and
                    // ValidatedUserID have been copied.
                    validationForm.Dispose();
                    validationForm = null;

                    // Both an OK dialog result and a Verified result are needed. Cancelling or
                    // failing verification blocks the save.
                    if (result != DialogResult.OK)
                    { 
                        return false; 
                    }
                    else if (iValidationResult != ValidationResults.Verified)
                    {
                        return false;
                    }
                }
                // Also reached when the validation preference is off. In that case
                // _validatedByUserID keeps whatever it held before, which is 0 unless an earlier
                // validation on this form set it.
                return true;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        #endregion

        #region Method : InitializeComponent()

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpBalanceInformation = new Tortara.Framework.Controls.NGroupBox();
            this.lblCurrentDeductibleBalanceValue = new Tortara.Framework.Controls.NLabel();
            this.txtNewDeductibleBalance = new Tortara.Framework.Controls.NNumericTextBox();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.nLabel3 = new Tortara.Framework.Controls.NLabel();
            this.txtNewDepositBalance = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblNewDepositBalance = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDepositBalanceValue = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentDepositBalance = new Tortara.Framework.Controls.NLabel();
            this.txtNewInsuranceBalance = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblNewInsuranceBalance = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentInsuranceBalanceValue = new Tortara.Framework.Controls.NLabel();
            this.lblCurrentInsuranceBalance = new Tortara.Framework.Controls.NLabel();
            this.txtNewPatientBalance = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblNewPatientBalance = new Tortara.Framework.Controls.NLabel();
            this.lblPatientBalanceValue = new Tortara.Framework.Controls.NLabel();
            this.lblPatientBalance = new Tortara.Framework.Controls.NLabel();
            this.btnReconcile = new Tortara.Framework.Controls.NButton();
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.txtComment = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblComment = new Tortara.Framework.Controls.NLabel();
            this.pnlTop = new Tortara.Framework.Controls.NPanel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.cboAdjustmentReason = new Tortara.Framework.Controls.NStandardCombo();
            this.lblReason = new Tortara.Framework.Controls.NLabel();
            this.lblNoInfo = new Tortara.Framework.Controls.NLabel();
            this.pnlMain.SuspendLayout();
            this.grpBalanceInformation.SuspendLayout();
            this.pnlTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            base.SuspendLayout();
            // 
            // pnlLeftSizable
            // 
            this.pnlLeftSizable.Size = new System.Drawing.Size(0, 298);
            // 
            // pnlRightSizable
            // 
            this.pnlRightSizable.Location = new System.Drawing.Point(785, 1);
            this.pnlRightSizable.Size = new System.Drawing.Size(0, 298);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.pnlMain.Controls.Add(this.pnlTop);
            this.pnlMain.Controls.Add(this.pnlBottom);
            this.pnlMain.Location = new System.Drawing.Point(0, 1);
            this.pnlMain.Size = new System.Drawing.Size(785, 298);
            // 
            // pnlTopSizable
            // 
            this.pnlTopSizable.Size = new System.Drawing.Size(443, 1);
            // 
            // pnlBottomSizable
            // 
            this.pnlBottomSizable.Location = new System.Drawing.Point(0, 299);
            this.pnlBottomSizable.Size = new System.Drawing.Size(443, 1);
            // 
            // grpBalanceInformation
            // 
            this.grpBalanceInformation.AssociatedLabel = null;
            this.grpBalanceInformation.CanGrowHorizontally = false;
            this.grpBalanceInformation.CanGrowVertically = false;
            this.grpBalanceInformation.Controls.Add(this.lblCurrentDeductibleBalanceValue);
            this.grpBalanceInformation.Controls.Add(this.txtNewDeductibleBalance);
            this.grpBalanceInformation.Controls.Add(this.nLabel1);
            this.grpBalanceInformation.Controls.Add(this.nLabel3);
            this.grpBalanceInformation.Controls.Add(this.txtNewDepositBalance);
            this.grpBalanceInformation.Controls.Add(this.lblNewDepositBalance);
            this.grpBalanceInformation.Controls.Add(this.lblCurrentDepositBalanceValue);
            this.grpBalanceInformation.Controls.Add(this.lblCurrentDepositBalance);
            this.grpBalanceInformation.Controls.Add(this.txtNewInsuranceBalance);
            this.grpBalanceInformation.Controls.Add(this.lblNewInsuranceBalance);
            this.grpBalanceInformation.Controls.Add(this.lblCurrentInsuranceBalanceValue);
            this.grpBalanceInformation.Controls.Add(this.lblCurrentInsuranceBalance);
            this.grpBalanceInformation.Controls.Add(this.txtNewPatientBalance);
            this.grpBalanceInformation.Controls.Add(this.lblNewPatientBalance);
            this.grpBalanceInformation.Controls.Add(this.lblPatientBalanceValue);
            this.grpBalanceInformation.Controls.Add(this.lblPatientBalance);
            this.grpBalanceInformation.FixedHeight = 0D;
            this.grpBalanceInformation.FixedWidth = 0D;
            this.grpBalanceInformation.HeightFactor = 1D;
            this.grpBalanceInformation.Location = new System.Drawing.Point(8, 8);
            this.grpBalanceInformation.Name = "grpBalanceInformation";
            this.grpBalanceInformation.Required = false;
            this.grpBalanceInformation.Size = new System.Drawing.Size(426, 125);
            this.grpBalanceInformation.TabIndex = 0;
            this.grpBalanceInformation.TabStop = false;
            this.grpBalanceInformation.Text = "Balance Information";
            this.grpBalanceInformation.WidthFactor = 1D;
            // 
            // lblCurrentDeductibleBalanceValue
            // 
            this.lblCurrentDeductibleBalanceValue.AssociatedLabel = null;
            this.lblCurrentDeductibleBalanceValue.IsDataLabel = false;
            this.lblCurrentDeductibleBalanceValue.Location = new System.Drawing.Point(149, 81);
            this.lblCurrentDeductibleBalanceValue.Name = "lblCurrentDeductibleBalanceValue";
            this.lblCurrentDeductibleBalanceValue.Required = false;
            this.lblCurrentDeductibleBalanceValue.Size = new System.Drawing.Size(78, 17);
            this.lblCurrentDeductibleBalanceValue.TabIndex = 15;
            // 
            // txtNewDeductibleBalance
            // 
            this.txtNewDeductibleBalance.AllowNegative = true;
            this.txtNewDeductibleBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtNewDeductibleBalance.AssociatedLabel = this.nLabel1;
            this.txtNewDeductibleBalance.ForceDecimals = false;
            this.txtNewDeductibleBalance.HiddenText = "";
            this.txtNewDeductibleBalance.IsDirty = false;
            this.txtNewDeductibleBalance.Location = new System.Drawing.Point(364, 81);
            this.txtNewDeductibleBalance.MaxValue = 2147483647;
            this.txtNewDeductibleBalance.MinValue = -2147483647;
            this.txtNewDeductibleBalance.Name = "txtNewDeductibleBalance";
            this.txtNewDeductibleBalance.NumberOfDecimalDigits = 2;
            this.txtNewDeductibleBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.txtNewDeductibleBalance.Required = false;
            this.txtNewDeductibleBalance.ShowCutCopyPasteContextMenu = false;
            this.txtNewDeductibleBalance.Size = new System.Drawing.Size(54, 19);
            this.txtNewDeductibleBalance.TabIndex = 11;
            this.txtNewDeductibleBalance.UnderlineYOffset = 0;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(227, 84);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(131, 13);
            this.nLabel1.TabIndex = 14;
            this.nLabel1.Text = "New Deductible Balance:";
            // 
            // nLabel3
            // 
            this.nLabel3.AssociatedLabel = null;
            this.nLabel3.IsDataLabel = false;
            this.nLabel3.Location = new System.Drawing.Point(6, 84);
            this.nLabel3.Name = "nLabel3";
            this.nLabel3.Required = false;
            this.nLabel3.Size = new System.Drawing.Size(144, 38);
            this.nLabel3.TabIndex = 12;
            this.nLabel3.Text = "Current Deductible Balance:";
            // 
            // txtNewDepositBalance
            // 
            this.txtNewDepositBalance.AllowNegative = true;
            this.txtNewDepositBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtNewDepositBalance.AssociatedLabel = this.lblNewDepositBalance;
            this.txtNewDepositBalance.ForceDecimals = false;
            this.txtNewDepositBalance.HiddenText = "";
            this.txtNewDepositBalance.IsDirty = false;
            this.txtNewDepositBalance.Location = new System.Drawing.Point(364, 59);
            this.txtNewDepositBalance.MaxValue = 2147483647;
            this.txtNewDepositBalance.MinValue = -2147483647;
            this.txtNewDepositBalance.Name = "txtNewDepositBalance";
            this.txtNewDepositBalance.NumberOfDecimalDigits = 2;
            this.txtNewDepositBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.txtNewDepositBalance.Required = false;
            this.txtNewDepositBalance.ShowCutCopyPasteContextMenu = false;
            this.txtNewDepositBalance.Size = new System.Drawing.Size(54, 19);
            this.txtNewDepositBalance.TabIndex = 3;
            this.txtNewDepositBalance.UnderlineYOffset = 0;
            this.txtNewDepositBalance.TextChanged += new System.EventHandler(this.txtNewDepositBalance_TextChanged);
            // 
            // lblNewDepositBalance
            // 
            this.lblNewDepositBalance.AssociatedLabel = null;
            this.lblNewDepositBalance.IsDataLabel = false;
            this.lblNewDepositBalance.Location = new System.Drawing.Point(227, 62);
            this.lblNewDepositBalance.Name = "lblNewDepositBalance";
            this.lblNewDepositBalance.Required = false;
            this.lblNewDepositBalance.Size = new System.Drawing.Size(128, 13);
            this.lblNewDepositBalance.TabIndex = 10;
            this.lblNewDepositBalance.Text = "New Deposit Balance:";
            // 
            // lblCurrentDepositBalanceValue
            // 
            this.lblCurrentDepositBalanceValue.AssociatedLabel = null;
            this.lblCurrentDepositBalanceValue.IsDataLabel = false;
            this.lblCurrentDepositBalanceValue.Location = new System.Drawing.Point(148, 59);
            this.lblCurrentDepositBalanceValue.Name = "lblCurrentDepositBalanceValue";
            this.lblCurrentDepositBalanceValue.Required = false;
            this.lblCurrentDepositBalanceValue.Size = new System.Drawing.Size(76, 16);
            this.lblCurrentDepositBalanceValue.TabIndex = 9;
            // 
            // lblCurrentDepositBalance
            // 
            this.lblCurrentDepositBalance.AssociatedLabel = null;
            this.lblCurrentDepositBalance.IsDataLabel = false;
            this.lblCurrentDepositBalance.Location = new System.Drawing.Point(6, 62);
            this.lblCurrentDepositBalance.Name = "lblCurrentDepositBalance";
            this.lblCurrentDepositBalance.Required = false;
            this.lblCurrentDepositBalance.Size = new System.Drawing.Size(136, 13);
            this.lblCurrentDepositBalance.TabIndex = 8;
            this.lblCurrentDepositBalance.Text = "Current Deposit Balance:";
            // 
            // txtNewInsuranceBalance
            // 
            this.txtNewInsuranceBalance.AllowNegative = true;
            this.txtNewInsuranceBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtNewInsuranceBalance.AssociatedLabel = this.lblNewInsuranceBalance;
            this.txtNewInsuranceBalance.ForceDecimals = false;
            this.txtNewInsuranceBalance.HiddenText = "";
            this.txtNewInsuranceBalance.IsDirty = false;
            this.txtNewInsuranceBalance.Location = new System.Drawing.Point(364, 37);
            this.txtNewInsuranceBalance.MaxValue = 2147483647;
            this.txtNewInsuranceBalance.MinValue = -2147483647;
            this.txtNewInsuranceBalance.Name = "txtNewInsuranceBalance";
            this.txtNewInsuranceBalance.NumberOfDecimalDigits = 2;
            this.txtNewInsuranceBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.txtNewInsuranceBalance.Required = false;
            this.txtNewInsuranceBalance.ShowCutCopyPasteContextMenu = false;
            this.txtNewInsuranceBalance.Size = new System.Drawing.Size(54, 19);
            this.txtNewInsuranceBalance.TabIndex = 2;
            this.txtNewInsuranceBalance.UnderlineYOffset = 0;
            this.txtNewInsuranceBalance.TextChanged += new System.EventHandler(this.txtNewInsuranceBalance_TextChanged);
            // 
            // lblNewInsuranceBalance
            // 
            this.lblNewInsuranceBalance.AssociatedLabel = null;
            this.lblNewInsuranceBalance.IsDataLabel = false;
            this.lblNewInsuranceBalance.Location = new System.Drawing.Point(227, 40);
            this.lblNewInsuranceBalance.Name = "lblNewInsuranceBalance";
            this.lblNewInsuranceBalance.Required = false;
            this.lblNewInsuranceBalance.Size = new System.Drawing.Size(128, 13);
            this.lblNewInsuranceBalance.TabIndex = 6;
            this.lblNewInsuranceBalance.Text = "New 3rd Party Balance:";
            // 
            // lblCurrentInsuranceBalanceValue
            // 
            this.lblCurrentInsuranceBalanceValue.AssociatedLabel = null;
            this.lblCurrentInsuranceBalanceValue.IsDataLabel = false;
            this.lblCurrentInsuranceBalanceValue.Location = new System.Drawing.Point(149, 37);
            this.lblCurrentInsuranceBalanceValue.Name = "lblCurrentInsuranceBalanceValue";
            this.lblCurrentInsuranceBalanceValue.Required = false;
            this.lblCurrentInsuranceBalanceValue.Size = new System.Drawing.Size(75, 19);
            this.lblCurrentInsuranceBalanceValue.TabIndex = 5;
            // 
            // lblCurrentInsuranceBalance
            // 
            this.lblCurrentInsuranceBalance.AssociatedLabel = null;
            this.lblCurrentInsuranceBalance.IsDataLabel = false;
            this.lblCurrentInsuranceBalance.Location = new System.Drawing.Point(6, 40);
            this.lblCurrentInsuranceBalance.Name = "lblCurrentInsuranceBalance";
            this.lblCurrentInsuranceBalance.Required = false;
            this.lblCurrentInsuranceBalance.Size = new System.Drawing.Size(144, 13);
            this.lblCurrentInsuranceBalance.TabIndex = 4;
            this.lblCurrentInsuranceBalance.Text = "Current 3rd Party Balance:";
            // 
            // txtNewPatientBalance
            // 
            this.txtNewPatientBalance.AllowNegative = true;
            this.txtNewPatientBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
            this.txtNewPatientBalance.AssociatedLabel = this.lblNewPatientBalance;
            this.txtNewPatientBalance.ForceDecimals = false;
            this.txtNewPatientBalance.HiddenText = "";
            this.txtNewPatientBalance.IsDirty = false;
            this.txtNewPatientBalance.Location = new System.Drawing.Point(364, 15);
            this.txtNewPatientBalance.MaxValue = 2147483647;
            this.txtNewPatientBalance.MinValue = -2147483647;
            this.txtNewPatientBalance.Name = "txtNewPatientBalance";
            this.txtNewPatientBalance.NumberOfDecimalDigits = 2;
            this.txtNewPatientBalance.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Currency;
            this.txtNewPatientBalance.Required = false;
            this.txtNewPatientBalance.ShowCutCopyPasteContextMenu = false;
            this.txtNewPatientBalance.Size = new System.Drawing.Size(54, 19);
            this.txtNewPatientBalance.TabIndex = 1;
            this.txtNewPatientBalance.UnderlineYOffset = 0;
            this.txtNewPatientBalance.TextChanged += new System.EventHandler(this.txtNewPatientBalance_TextChanged);
            // 
            // lblNewPatientBalance
            // 
            this.lblNewPatientBalance.AssociatedLabel = null;
            this.lblNewPatientBalance.IsDataLabel = false;
            this.lblNewPatientBalance.Location = new System.Drawing.Point(227, 18);
            this.lblNewPatientBalance.Name = "lblNewPatientBalance";
            this.lblNewPatientBalance.Required = false;
            this.lblNewPatientBalance.Size = new System.Drawing.Size(112, 13);
            this.lblNewPatientBalance.TabIndex = 2;
            this.lblNewPatientBalance.Text = "New Patient Balance:";
            // 
            // lblPatientBalanceValue
            // 
            this.lblPatientBalanceValue.AssociatedLabel = null;
            this.lblPatientBalanceValue.IsDataLabel = false;
            this.lblPatientBalanceValue.Location = new System.Drawing.Point(149, 16);
            this.lblPatientBalanceValue.Name = "lblPatientBalanceValue";
            this.lblPatientBalanceValue.Required = false;
            this.lblPatientBalanceValue.Size = new System.Drawing.Size(75, 18);
            this.lblPatientBalanceValue.TabIndex = 1;
            // 
            // lblPatientBalance
            // 
            this.lblPatientBalance.AssociatedLabel = null;
            this.lblPatientBalance.IsDataLabel = false;
            this.lblPatientBalance.Location = new System.Drawing.Point(6, 18);
            this.lblPatientBalance.Name = "lblPatientBalance";
            this.lblPatientBalance.Required = false;
            this.lblPatientBalance.Size = new System.Drawing.Size(128, 13);
            this.lblPatientBalance.TabIndex = 0;
            this.lblPatientBalance.Text = "Current Patient Balance:";
            // 
            // btnReconcile
            // 
            this.btnReconcile.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnReconcile.AssociatedLabel = null;
            this.btnReconcile.AssociatedMenuName = null;
            this.btnReconcile.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            this.btnReconcile.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnReconcile.Location = new System.Drawing.Point(274, 217);
            this.btnReconcile.Name = "btnReconcile";
            this.btnReconcile.Required = false;
            this.btnReconcile.Size = new System.Drawing.Size(75, 23);
            this.btnReconcile.TabIndex = 7;
            this.btnReconcile.Text = "&Reconcile";
            this.btnReconcile.Click += new System.EventHandler(this.btnReconcile_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Close;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(358, 217);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 8;
            this.btnClose.Text = "&Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // txtComment
            // 
            this.txtComment.AcceptsReturn = true;
            this.txtComment.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.txtComment.AssociatedLabel = this.lblComment;
            this.txtComment.HiddenText = "";
            this.txtComment.IsDirty = false;
            this.txtComment.Location = new System.Drawing.Point(68, 155);
            this.txtComment.Multiline = true;
            this.txtComment.Name = "txtComment";
            this.txtComment.Required = false;
            this.txtComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtComment.ShowCutCopyPasteContextMenu = false;
            this.txtComment.Size = new System.Drawing.Size(365, 48);
            this.txtComment.TabIndex = 6;
            this.txtComment.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String;
            this.txtComment.UnderlineYOffset = 0;
            // 
            // lblComment
            // 
            this.lblComment.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblComment.AssociatedLabel = null;
            this.lblComment.IsDataLabel = false;
            this.lblComment.Location = new System.Drawing.Point(7, 159);
            this.lblComment.Name = "lblComment";
            this.lblComment.Required = false;
            this.lblComment.Size = new System.Drawing.Size(56, 16);
            this.lblComment.TabIndex = 4;
            this.lblComment.Text = "Comment:";
            // 
            // pnlTop
            // 
            this.pnlTop.AssociatedLabel = null;
            this.pnlTop.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlTop.CanGrowHorizontally = false;
            this.pnlTop.CanGrowVertically = false;
            this.pnlTop.Controls.Add(this.grpBalanceInformation);
            this.pnlTop.FixedHeight = 0D;
            this.pnlTop.FixedWidth = 0D;
            this.pnlTop.HeightFactor = 1D;
            this.pnlTop.Location = new System.Drawing.Point(0, 0);
            this.pnlTop.Name = "pnlTop";
            this.pnlTop.Required = false;
            this.pnlTop.Size = new System.Drawing.Size(443, 136);
            this.pnlTop.TabIndex = 5;
            this.pnlTop.WidthFactor = 1D;
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(7, 235);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(64, 13);
            this.lblRequired.TabIndex = 6;
            this.lblRequired.Text = "* Required";
            this.lblRequired.Visible = false;
            // 
            // pnlBottom
            // 
            this.pnlBottom.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pnlBottom.AssociatedLabel = null;
            this.pnlBottom.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.cboAdjustmentReason);
            this.pnlBottom.Controls.Add(this.lblReason);
            this.pnlBottom.Controls.Add(this.lblNoInfo);
            this.pnlBottom.Controls.Add(this.txtComment);
            this.pnlBottom.Controls.Add(this.btnReconcile);
            this.pnlBottom.Controls.Add(this.btnClose);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.lblComment);
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(1, 15);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Required = false;
            this.pnlBottom.Size = new System.Drawing.Size(442, 261);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.WidthFactor = 1D;
            // 
            // cboAdjustmentReason
            // 
            this.cboAdjustmentReason.AssociatedLabel = this.lblReason;
            this.cboAdjustmentReason.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboAdjustmentReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAdjustmentReason.FormattingEnabled = true;
            this.cboAdjustmentReason.IsDirty = false;
            this.cboAdjustmentReason.Location = new System.Drawing.Point(68, 127);
            this.cboAdjustmentReason.Name = "cboAdjustmentReason";
            this.cboAdjustmentReason.Required = true;
            this.cboAdjustmentReason.Size = new System.Drawing.Size(365, 21);
            this.cboAdjustmentReason.TabIndex = 5;
            // 
            // lblReason
            // 
            this.lblReason.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblReason.AssociatedLabel = null;
            this.lblReason.IsDataLabel = false;
            this.lblReason.Location = new System.Drawing.Point(7, 130);
            this.lblReason.Name = "lblReason";
            this.lblReason.Required = false;
            this.lblReason.Size = new System.Drawing.Size(56, 16);
            this.lblReason.TabIndex = 8;
            this.lblReason.Text = "Reason:";
            // 
            // lblNoInfo
            // 
            this.lblNoInfo.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblNoInfo.AssociatedLabel = null;
            this.lblNoInfo.ForeColor = System.Drawing.Color.Firebrick;
            this.lblNoInfo.IsDataLabel = false;
            this.lblNoInfo.Location = new System.Drawing.Point(7, 222);
            this.lblNoInfo.Name = "lblNoInfo";
            this.lblNoInfo.Required = false;
            this.lblNoInfo.Size = new System.Drawing.Size(213, 13);
            this.lblNoInfo.TabIndex = 7;
            this.lblNoInfo.Text = "* No Payment Info Entered";
            this.lblNoInfo.Visible = false;
            // 
            // ReconcileBalance
            // 
            this.Name = "ReconcileBalance";
            this.Size = new System.Drawing.Size(443, 300);            this.Load += new System.EventHandler(this.ReconcileBalance_Load);
            this.pnlMain.ResumeLayout(false);
            this.grpBalanceInformation.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Event Handlers

        private void btnClose_Click(object sender, EventArgs e)
        { 
            string thisMethodName = "btnClose_Click";

            try
            {
                // Closing the parent fires the Closing handler hooked in ReconcileBalance_Load for
                // popups, so a deferred notification from an earlier save is raised on this path
                // too.
                this.ParentForm.Close();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(nex);
            }
            catch (SqlException exSQL)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex));
            }
        }

        /// <summary>
        /// Handles the Reconcile button. Nothing is saved unless a patient is set and
        /// ValidateDetails passes, which includes any second-user approval. The dialog closes only
        /// after SaveChanges returns without throwing. If SaveChanges throws, the error is shown
        /// and the dialog stays open.
        /// </summary>
        private void btnReconcile_Click(object sender, EventArgs e)
        {
            string thisMethodName = "btnReconcile_Click";

            try
            {
                // A patientID of 0 means Display never received a patient. Without this check the
                // save would post against no patient.
                if(patientID == 0)
                {
                    // No save is attempted and the form stays open.
                    System.Windows.Forms.MessageBox.Show("You must select a patient before you can reconcile a balance!", "No Patient Selected", System.Windows.Forms.MessageBoxButtons.OK);
                }
                else if(ValidateDetails(pnlBottom))
                {
                    // If SaveChanges throws, the exception jumps to the catch blocks below and the
                    // Close call is skipped.
                    SaveChanges();
                    // For a PopupDialog parent this close triggers ParentClosing, which raises the
                    // notification SaveChanges deferred.
                    this.ParentForm.Close();                    
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(nex);
            }
            catch (SqlException exSQL)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex));
            }
        }

        private string formatCurrencyString(string value)
        {
            string thisMethodName = "formatCurrencyString";
            
            try
            {
                if (value.StartsWith(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol))
                {
                    // Only the first character of the currency symbol is trimmed, repeated from
                    // the start of the string.
                    value = value.TrimStart(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray(0,1));
                }
                else if (value.StartsWith("("))
                {
                    // Parentheses mark a negative amount. They are removed along with the symbol,
                    // and a leading minus sign is added in their place.
                    value = value.Trim("(".ToCharArray());
                    // This Trim removes any characters of the symbol from both ends of the string.
                    value = value.Trim(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.CurrencySymbol.ToCharArray());
                    value = value.Trim(")".ToCharArray());
                    value = "-" + value;
                }

                // The result is a plain numeric string; SaveChanges is the only caller.
                return value;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }

        /// <summary>
        /// Writes one shared comment, then one balance journal and one adjustment journal row for
        /// each balance that changed. The current values come from the dataset loaded by the last
        /// GetBalances call, not a fresh read, so each adjustment is measured against what the user
        /// saw. Rows[0] is read unguarded, so this method depends on GetBalances having found a
        /// row.
        /// </summary>
        private void SaveChanges()
        {
            // Call stack entries from this method are recorded under the name SaveData().
            string thisMethodName = "SaveData()";

            try
            {
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                // Reading the raw column values avoids parsing the formatted label text back into
                // numbers.
                currentBalance = Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_balance"]);
                currentInsBalance = Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_ins_balance"]);
                currentDepositBalance = Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_deposit_balance"]);
                currentDeductibleBalance = Convert.ToDouble(dsAssociate.Tables[0].Rows[0]["current_deductible_balance"]);

                // All four boxes are parsed before any remote write, so empty or non-numeric text
                // throws FormatException here. The error is then shown by btnReconcile_Click with
                // nothing written and the form still open.
                newCurrentBalance = Convert.ToDouble(formatCurrencyString(txtNewPatientBalance.Text));
                newInsBalance = Convert.ToDouble(formatCurrencyString(txtNewInsuranceBalance.Text));
                newDepositBalance = Convert.ToDouble(formatCurrencyString(txtNewDepositBalance.Text));
                newDeductibleBalance = Convert.ToDouble(formatCurrencyString(txtNewDeductibleBalance.Text));

                // Adjustments are computed for all four balances, but each is used only in the
                // branch where that balance changed. Example: current 50.00, new 75.00 gives
                // (50.00 - 75.00) * -1 = 25.00.
                double curBalAdjustment = this.CalculateBalanceAdjustment(this.currentBalance, this.newCurrentBalance);
                double curInsAdjustment = this.CalculateBalanceAdjustment(this.currentInsBalance, this.newInsBalance);
                double curDepositAdjustment = this.CalculateBalanceAdjustment(this.currentDepositBalance, this.newDepositBalance);
                double curDeductibleAdjustment = this.CalculateBalanceAdjustment(this.currentDeductibleBalance, this.newDeductibleBalance);

                // Holds the id returned by the most recent reconcile_balances_save_p call. Each
                // branch reads it before the next branch can overwrite it.
                int balance_journal_id = 0;

                string commentText;

                // SelectedIndex must be above 0, so the first combo entry alone does not count as
                // a reason. Example: reason "Write-off" with comment "typo" gives "Write-off -
                // typo". A comment with no reason gives just "typo". Neither gives an empty
                // string.
                if (cboAdjustmentReason.SelectedIndex > 0 || txtComment.Text.Length > 0)
                {
                    // With no selection the combo text may be blank, so the separator check below
                    // uses the trimmed text rather than SelectedIndex.
                    commentText = cboAdjustmentReason.Text;

                    if (txtComment.Text.Length > 0 && cboAdjustmentReason.Text.Trim().Length > 0)
                    { commentText += " - "; }

                    commentText += txtComment.Text;
                }
                else
                {
                    commentText = "";
                }

                NetSqlParameterCollection m_NPC;

                // A single comment row is created first, and its @comment_id is passed to every
                // journal row below, so all the changes in one save share the same text.
                m_NPC = System.Threading.Tasks.Task.Run(() =>
                    RemoteDataAccessServiceWrapper.GetOutputParameterValues("common_insert_comment_p",
                       10, MainSDIForm.CurrentPatientID, commentText,
                        ((App)MainSDIForm.appObject).UserID, DateTime.Now, 0, ((App)MainSDIForm.appObject).UserID)).Result;

                // All journal rows below reference this one comment id, even when the comment text
                // is empty.
                Int32 commentId = Convert.ToInt32(m_NPC["@comment_id"].Value);


                // _validatedByUserID is only set when second-user validation ran. A value of 0
                // records the adjustments as not validated.
                bool validated = this._validatedByUserID > 0 ? true : false;

                // Each balance is journaled only when its value changed, so an unchanged field
                // writes nothing. The third argument selects the balance: 1 patient, 2
                // third-party, 3 deposit, 4 deductible, matching the inline comments on each
                // branch. The comparison is exact on doubles.
                if(currentBalance != newCurrentBalance) //patient balance
                {
                    // The save receives the current balance and the signed adjustment, not the new
                    // balance itself.
                    m_NPC = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetOutputParameterValues("reconcile_balances_save_p",
                           patientID, ((App)MainSDIForm.appObject).SiteID, 1, currentBalance, curBalAdjustment, "0", "0", ((App)MainSDIForm.appObject).UserID, commentId, 0)).Result;

                    // The output @balance_journal_id links the adjustment journal row to this
                    // balance journal entry. It is overwritten by each later branch.
                    balance_journal_id = Convert.ToInt32(m_NPC["@balance_journal_id"].Value);
                                        
                    // The returned DataSet is only disposed. The call is made for its side effect.
                    using(System.Data.DataSet ds = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetData("update_common_validation_log_values_p", false,
                            8, balance_journal_id, ((App)MainSDIForm.appObject).UserID)).Result) { };

                    // With no reason selected SelectedValue is null, and Convert.ToInt32(null)
                    // gives 0, which is then passed as the reason id.
                    int adjustmentReasonId = Convert.ToInt32(cboAdjustmentReason.SelectedValue);

                    // The adjustment row ties together the balance journal entry, the reason, the
                    // shared comment and the validation flag with its validating user.
                    using (System.Data.DataSet ds = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetData("adjustment_journal_insert_p", false,
                            2, MainSDIForm.CurrentPatientID, 0, balance_journal_id, adjustmentReasonId, commentId, 
                            ((App)MainSDIForm.appObject).UserID.ToString(), validated, _validatedByUserID, 0)).Result) { };
                }
                // This branch follows the patient branch except that it makes no
                // update_common_validation_log_values_p call. The same holds for the deposit and
                // deductible branches.
                if(currentInsBalance != newInsBalance) //Ins balance
                {
                    m_NPC = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetOutputParameterValues("reconcile_balances_save_p",
                           patientID, ((App)MainSDIForm.appObject).SiteID, 2, currentInsBalance, curInsAdjustment, "0", "0", ((App)MainSDIForm.appObject).UserID, commentId, 0)).Result;

                    balance_journal_id = Convert.ToInt32(m_NPC["@balance_journal_id"].Value);

                    int adjustmentReasonId = Convert.ToInt32(cboAdjustmentReason.SelectedValue);

                    using (System.Data.DataSet ds = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetData("adjustment_journal_insert_p", false,
                            2, MainSDIForm.CurrentPatientID, 0, balance_journal_id, adjustmentReasonId, 
                            commentId, ((App)MainSDIForm.appObject).UserID.ToString(), validated, _validatedByUserID, 0)).Result) { };
                }
                // Deposit change: same sequence as the third-party branch, with balance selector
                // 3.
                if(currentDepositBalance != newDepositBalance) //Deposit balance
                {
                    m_NPC = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetOutputParameterValues("reconcile_balances_save_p",
                           patientID, ((App)MainSDIForm.appObject).SiteID, 3, currentDepositBalance, curDepositAdjustment, "0", "0", ((App)MainSDIForm.appObject).UserID, commentId, 0)).Result;

                    balance_journal_id = Convert.ToInt32(m_NPC["@balance_journal_id"].Value);

                    int adjustmentReasonId = Convert.ToInt32(cboAdjustmentReason.SelectedValue);

                    using (System.Data.DataSet ds = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetData("adjustment_journal_insert_p", false,
                            2, MainSDIForm.CurrentPatientID, 0, balance_journal_id, adjustmentReasonId, commentId,
                            ((App)MainSDIForm.appObject).UserID.ToString(), validated, _validatedByUserID, 0)).Result) { };
                }
                // Deductible change: same sequence, with balance selector 4.
                if (currentDeductibleBalance != newDeductibleBalance) //Deductible balance
                {
                    m_NPC = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetOutputParameterValues("reconcile_balances_save_p",
                           patientID, ((App)MainSDIForm.appObject).SiteID, 4, currentDeductibleBalance, curDeductibleAdjustment, "0", "0", ((App)MainSDIForm.appObject).UserID, commentId, 0)).Result;
                    
                    balance_journal_id = Convert.ToInt32(m_NPC["@balance_journal_id"].Value);

                    int adjustmentReasonId = Convert.ToInt32(cboAdjustmentReason.SelectedValue);

                    using (System.Data.DataSet ds = System.Threading.Tasks.Task.Run(() =>
                        RemoteDataAccessServiceWrapper.GetData("adjustment_journal_insert_p", false,
                            2, MainSDIForm.CurrentPatientID, 0, balance_journal_id, adjustmentReasonId, commentId,
                            ((App)MainSDIForm.appObject).UserID.ToString(), validated, _validatedByUserID, 0)).Result) { };
                }
                // Reloading refreshes the current labels and reseeds the new-balance boxes, so a
                // second save measures against the saved values.
                GetBalances();
                // The comment box is cleared after the reload; the reason combo keeps its
                // selection.
                txtComment.Text = "";

                // Inside a PopupDialog, the payment-changed notification is deferred until the
                // popup closes (see ParentClosing). Otherwise it is raised right away.
                if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
                {
                    // The type check is an exact match, so a form derived from PopupDialog takes
                    // the immediate-notification branch instead.
                    bRaiseDelayedEvent = true;
                }
                else
                {
                    // Raised only after every journal write and the reload have completed without
                    // throwing.
                    MainSDIForm.OnPaymentInfoChanged();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the signed change newBal - curBal. Example: current 100.00, new 80.00 gives
        /// -20.00. Current 0, new 35.00 gives 35.00, which is the same result the general formula
        /// would give.
        /// </summary>
        private double CalculateBalanceAdjustment(double curBal, double newBal)
        {
            double balanceAdjustment;
            
            if (curBal == 0)
            {
                balanceAdjustment = newBal;
            }
            else
            {
                // (curBal - newBal) * -1 equals newBal - curBal. Example: current 40.25, new 60.25
                // gives (40.25 - 60.25) * -1 = 20.00.
                balanceAdjustment = (curBal - newBal) * -1;
            }

            return balanceAdjustment;
        }
        
        private void txtNewPatientBalance_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtNewInsuranceBalance_TextChanged(object sender, EventArgs e)
        {
            
           
        }

        private void txtNewDepositBalance_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// The popup's Closing event is hooked only for PopupDialog parents. That is the only case
        /// where the notification is deferred.
        /// </summary>
        private void ReconcileBalance_Load(object sender, EventArgs e)
        {
            string thisMethodName = "ReconcileBalance_Load";

            try
            {
                // Uses the same exact type test as SaveChanges, so the hook and the deferral flag
                // always agree on which parents count as popups.
                if (this.ParentForm.GetType() == typeof(Tortara.Framework.Forms.PopupDialog))
                {
                    // Attached on Load. The handler does not cancel the close; it only raises the
                    // notification when bRaiseDelayedEvent is set.
                    this.ParentForm.Closing += new System.ComponentModel.CancelEventHandler(ParentClosing);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(nex);
            }
            catch (SqlException exSQL)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex));
            }
        }

        /// <summary>
        /// Raises the payment-changed notification deferred by SaveChanges. It fires only if a save
        /// happened while the popup was open.
        /// </summary>
        private void ParentClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string thisMethodName = "ParentClosing";

            try
            {
                // bRaiseDelayedEvent is false unless a save completed in this popup, so closing
                // without saving sends no notification.
                if (bRaiseDelayedEvent)
                {
                    MainSDIForm.OnPaymentInfoChanged();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);
                Error.Show(nex);
            }
            catch (SqlException exSQL)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex));
            }
        }

        #endregion

        /// <summary>
        /// The fifth BindComboBox argument is the inverse of the required-reason preference.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string thisMethodName = "LoadListsAndCombos()";

            try
            {
                // This runs in Display before GetBalances, so the combo is bound before any
                // enabling or disabling happens.
                Tortara.Framework.Common.Forms.CodeTableExtensions.BindComboBox(((App)this.MainSDIForm.appObject).CodeTables, new Tortara.Framework.Common.CodeTableItemCollection(), this.cboAdjustmentReason, 144, !((App)this.MainSDIForm.appObject).Preferences.GetBoolPreference("RequireReconcileBalanceReason"), false);
                // Setting SelectedIndex to -1 leaves no reason preselected, so a required reason
                // has to be chosen explicitly.
                cboAdjustmentReason.SelectedIndex = -1;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, thisMethodName);

                throw nex;
            }
            catch (SqlException exSQL)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, exSQL);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, thisMethodName, ex);
            }
        }
    }
}
