/*
 * Manages the stored card payment profiles of the patient in context, reading and writing them
 * through a credit processing service wrapper. Display builds the grid columns and then calls
 * InitForm, which fills the combos, checks that the service answers, fetches the patient's
 * customer profile in LoadData and fills the grid from that profile's payment profiles. Every
 * handler shares the fields CurrentCustomerProfile, CurrentPaymentProfile, CurrentMode and
 * customerProfileState. A grid selection copies one payment profile into the detail tabs,
 * SetFormState turns buttons and fields on or off from the mode and the profile state, and Save or
 * Delete map the detail fields into a new PaymentProfile for the service. Each service call starts
 * with Task.Run and is waited on through Result, so the UI thread is held until it returns, and
 * after a change RefreshScreen runs InitForm again once the first load has cleared isLoading.
 */
#region

#region using

// System

using System;
using System.Data;

// 3rd Party
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.Threading.Tasks;
using Column = Xceed.Grid.Column;
using DataRow = Xceed.Grid.DataRow;
// Remote libs
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Responses;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

#endregion

#endregion

namespace Solsalio.Client
{
    /// <summary>
    /// Members used here but not declared, such as MainSDIForm, PatientID, IsPatientAware, pnlMain,
    /// mainToolTip and Close, come from the base class. The form stays Read-only until Add or Edit
    /// is chosen, and it returns to Read after a successful save or a cancel.
    /// </summary>
    public class ElectronicPaymentInfo : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Constants and Fields
        
        /// <summary>
        /// Each method pushes this name with its METHOD_NAME onto the TortaraException call trail,
        /// or passes it to the TortaraException constructor, so a reported error names this form.
        /// </summary>
        private const string CLASS_NAME = "ElectronicPaymentInfo";
        /// <summary>
        /// Holds the profile the service returned for the patient, or null when none exists or the
        /// lookup failed. LoadData and OpenCustomerProfile replace it. MapFieldsToPaymentProfile
        /// reads its CustomerProfileID without a null check, so Save and Delete need it set.
        /// </summary>
        private CustomerProfile CurrentCustomerProfile;
        /// <summary>
        /// Holds the payment profile whose values fill the detail tabs. It is set by a grid
        /// selection, by a successful add, by an edit and before a delete. RefreshScreen sets it to
        /// null when the reloaded grid has no rows.
        /// </summary>
        private PaymentProfile CurrentPaymentProfile;
        // mode of form
        private FormModes CurrentMode;
        // code tables
        private CodeTable ctCodeTables;
        // State of the customer profile
        private CustomerProfileState customerProfileState;
        // Full Patient Id
        private string patientDisplayId;
        // check server if updated data is needed
        private bool needsRefresh;
        // result of the last credit processing service check
        private bool serviceAvailable;

        /// <summary>
        /// Designer container, created in InitializeComponent and disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NPanel nPanel2;
        private NButton btnSave;
        private NButton btnClose;
        private NPanel nPanel3;
        private NGroupBox nGroupBox1;
        /// <summary>
        /// Parent of both detail tabs. ValidateDetails and the Cancel path pass this panel to the
        /// shared label helpers, so required-field marking works within it.
        /// </summary>
        protected NNicePanel pnlDetails;
        private NTabControl nTabControl1;
        private TabPage tabBillingInfo;
        private NLabel lblFax;
        private NLabel lblPhone;
        private NStandardCombo cboCountry;
        private NLabel lblCountry;
        private NMaskedTextBox txtZip;
        private NLabel lblZip;
        private NLabel lblState;
        private NSimpleTextBox txtCity;
        private NLabel lblCity;
        private NSimpleTextBox txtStreetAddress;
        private NLabel lblAddress;
        private NSimpleTextBox txtCompany;
        private NLabel lblCompany;
        private NSimpleTextBox txtLastName;
        private NLabel lblLastName;
        private NSimpleTextBox txtFirstName;
        private NLabel lblFirstName;
        private TabPage tabPaymentMethod;
        /// <summary>
        /// The designer makes this an integer box of at most five characters that rejects negative
        /// values.
        /// </summary>
        private NNumericTextBox txtCCVNumber;
        private NLabel lblCCv;
        /// <summary>
        /// The designer mask is four digits, a dash and two digits, which matches the year-month
        /// hint shown in lblDateDesc.
        /// </summary>
        private NMaskedTextBox txtExpirationDate;
        private NLabel lblExpiration;
        private NLabel lblCardNumber;
        private NPanel nPanel4;
        private NButton btnEdit;
        private NButton btnAdd;
        /// <summary>
        /// Read-only grid that allows one selected row. InitGrid adds its columns. Each row mirrors
        /// one payment profile, and its ID column is how the selection handler finds that profile
        /// again.
        /// </summary>
        private NGrid grdPaymentProfiles;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private NMaskedTextBox txtFax;
        private NMaskedTextBox txtPhone;
        private NStandardCombo cboPaymentMethod;
        private NLabel lblPaymentMethod;
        private NLabel lblDateDesc;
        private NStandardCombo cboState;
        private NMaskedTextBox txtCardNumber;
        private NButton btnDelete;
        private NButton btnCustomerProfile;
        /// <summary>
        /// SetProfileState sets the label's text and colour. SetFormState hides it only in Read
        /// mode when no patient is in context.
        /// </summary>
        private NLabel lblCustomerProfileStatus;

        #endregion Constants and Fields

        #region Public Methods

        public object CreditCardPaymentProcessingService { get; private set; }

        /// <summary>
        /// Both Display overloads ignore their arguments and do the same work, since InitForm takes
        /// the patient from MainSDIForm. Exceptions here are rethrown rather than shown, so the
        /// code that opened the form reports them.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            const string METHOD_NAME = "Display";

            try
            {
                
                // The grid columns must exist before InitForm binds rows to them by name.
                InitGrid();
                InitForm();
            }
            catch (TortaraException ex)
            {
                // The method name is pushed onto the exception's call trail, and the exception is
                // rethrown for the caller to show.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // A SqlException or any other exception is wrapped in a new TortaraException that
                // has an empty message and this method's name, which starts the call trail that
                // outer methods add to.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Follows the same steps as the object overload, for callers that pass strings.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            const string METHOD_NAME = "Display";

            try
            {
                
                InitGrid();
                InitForm();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// The btn add_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnAdd_Click";

            try
            {
                // In Read mode, SetFormState leaves this button enabled only when the profile
                // state is profileEnabled, so Add mode is reached only with an active customer
                // profile.
                CurrentMode = FormModes.Add;
                // The mode is set and the controls are enabled before the fields are prefilled.
                // AddNew then only fills values.
                SetFormState();
                AddNew();
            }
            catch (TortaraException ex)
            {
                // Errors in event handlers are shown to the user here rather than rethrown, so the
                // form stays open.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The btn delete_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnDelete_Click";

            try
            {
                // DeletePaymentProfile asks for confirmation itself. The lines after it run
                // whether the answer was Yes or No, so the form always returns to Read mode and
                // reloads from the service.
                DeletePaymentProfile();
                CurrentMode = FormModes.Read;
                SetFormState();
                // After a confirmed delete, DeletePaymentProfile has already called RefreshScreen
                // once, so this call reloads the screen a second time.
                RefreshScreen();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The btn cust profile_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnCustomerProfile_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnCustomerProfile_Click";

            try
            {
                // OpenCustomerProfile shows a modal dialog. When the dialog returns OK, the form
                // reloads from the new profile.
                OpenCustomerProfile();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The grid 1_ selected rows changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void grdPaymentProfiles_SelectedRowsChanged(object sender, EventArgs e)
        {
            const string METHOD_NAME = "grdPaymentProfiles_SelectedRowsChanged";

            try
            {
                // CurrentRow is null after the grid is cleared. In that case the detail fields are
                // left as they are.
                if (grdPaymentProfiles.CurrentRow != null)
                {
                    // The ID column is typed long in InitGrid, so the converted value can be
                    // compared with PaymentProfileID. If no payment profile has that ID,
                    // CurrentPaymentProfile keeps its previous value and the fields are rebound
                    // from it.
                    long paymentProfileID = Convert.ToInt64(((DataRow)grdPaymentProfiles.CurrentRow).Cells["Payment Profile ID"].Value);
                    // The search walks the profile's list in order and stops at the first match.
                    // For example, a selected row holding 42 picks the profile whose
                    // PaymentProfileID is 42. PaymentProfiles is read from CurrentCustomerProfile
                    // without a null check.
                    foreach (PaymentProfile paymentProfile in CurrentCustomerProfile.PaymentProfiles)
                    {
                        if (paymentProfile.PaymentProfileID == paymentProfileID)
                        {
                            CurrentPaymentProfile = paymentProfile;
                            break;
                        }
                    }
                    // The detail fields are rebound on every selection change. Clicking a row in
                    // Edit or Add mode therefore overwrites whatever has been typed.
                    BindPaymentProfileFields();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The btn edit_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnEdit_Click";

            try
            {
                // Edit mode only enables the fields. They keep whatever they show, normally the
                // selected profile's values, and SaveData later sends them with that profile's ID.
                CurrentMode = FormModes.Edit;
                SetFormState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// The btn save_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";

            try
            {
                // Nothing is sent to the service until every required field passes validation.
                if (ValidateDetails())
                {
                    // The mode changes back to Read only when SaveData returns true. After a
                    // failed add, the entered values stay for correction.
                    if (SaveData())
                    {
                        CurrentMode = FormModes.Read;
                        SetFormState();
                        RefreshScreen();
                    }
                }
                else
                {
                    // The message mentions red labels because ResetLabel in ValidateDetails has
                    // just coloured the missing fields Firebrick.
                    MessageBox.Show("One or more required fields are missing. Please enter the fields in red then try again.", "Required Fields Missing");
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClose_Click";
            try
            {
                // In Read mode this button closes the form. In Add or Edit mode its caption is
                // Cancel, and it drops the edits instead.
                if (CurrentMode == FormModes.Read)
                {
                    // Tag must be set by whoever opened the form, or ToString throws here.
                    Close(Tag.ToString());
                }
                else
                {
                    // The mode is set to Read before SetFormState runs, so the tabs are disabled
                    // and the button caption goes back to Close.
                    CurrentMode = FormModes.Read;
                    // Validation colours are restored before leaving edit, so red labels do not
                    // linger in Read mode.
                    CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                    SetFormState();
                    // The fields are rebound from CurrentPaymentProfile, which discards unsaved
                    // typing. After a failed add, that profile is still the last selected one.
                    BindPaymentProfileFields();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion Events

        #region Constructors and Destructors

        /// <summary>
        /// Constructor
        /// </summary>
        public ElectronicPaymentInfo()
        {
            // Only the controls are built here. No data is loaded until Display runs.
            InitializeComponent();
        }
        #endregion Constructors and Destructors

        #region Methods
        // Set a flag to allow loading of form data
        private bool isLoading = true;  // Flag for RefreshScreen during initial load
        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose, not from a
            // finalizer. base.Dispose runs in both cases.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The init form.
        /// </summary>
        private void InitForm()
        {
            const string METHOD_NAME = "InitForm";

            try
            {
                // Initialize the patient ID
                IsPatientAware = true;
                // The code tables are cached for BindGrid and BindPaymentProfileFields, which turn
                // payment method and country IDs into text and back.
                this.ctCodeTables = MainSDIForm.appObject.CodeTables;

                // PatientID is copied from the main form on every InitForm, so a RefreshScreen
                // after the patient changes loads the new patient.
                PatientID = MainSDIForm.CurrentPatientID;
                // The display form of the ID is used only when it is passed to CustomerProfileForm
                // in OpenCustomerProfile.
                patientDisplayId = Tortara.Framework.Common.CommonMethods.GetClientDisplayId(MainSDIForm.Server, PatientID);
                // Read mode is forced before loading, so a reload after Add or Edit never leaves
                // the detail fields enabled.
                CurrentMode = FormModes.Read;

                // The combos are filled before LoadData, so the values that binding and the add
                // prefill assign to them can be found among their items.
                LoadListAndCombos();
                LoadData();
                // SetFormState runs after LoadData, so Read mode sees the final grid row count and
                // the final customerProfileState.
                SetFormState();
                // LoadData already disabled the buttons when the service was down. SetFormState
                // above can switch Customer Profile back on for a selected patient, so the buttons
                // are disabled again here.
                if (!serviceAvailable)
                {
                    DisableControls();
                }
                // On the first load, this flag is cleared only when every step above succeeded. If
                // anything throws, isLoading stays true and RefreshScreen keeps emptying the
                // screen instead of reloading.
                isLoading = false;  // Initialization complete
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Add Columns to Grid
        /// </summary>
        private void InitGrid()
        {
            const string METHOD_NAME = "InitGrid";

            try
            {
                // The column captions are the keys used to read and write the cells in BindGrid
                // and in the selection handler. A rename must change all of them together.
                grdPaymentProfiles.Columns.Add(new Column("Payment Profile ID", typeof(long)));
                // The remaining columns hold display text only. The selection handler reads just
                // the ID column.
                grdPaymentProfiles.Columns.Add(new Column("Payment Method", typeof(string)));
                grdPaymentProfiles.Columns.Add(new Column("Card Number", typeof(string)));
                grdPaymentProfiles.Columns.Add(new Column("Address", typeof(string)));
                grdPaymentProfiles.Columns.Add(new Column("City", typeof(string)));
                grdPaymentProfiles.Columns.Add(new Column("State", typeof(string)));
                grdPaymentProfiles.Columns.Add(new Column("Zip", typeof(string)));
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The bind detail fields to data
        /// </summary>
        private void BindPaymentProfileFields()
        {
            const string METHOD_NAME = "BindPaymentProfileFields";

            try
            {
                // When no payment profile is selected, the fields are left as they are, whether
                // blank or holding typed values.
                if (CurrentPaymentProfile != null)
                {
                    // BillTo and CreditCard are read without null checks, so a profile from the
                    // service must carry both.
                    txtFirstName.Text = CurrentPaymentProfile.BillTo.FirstName;
                    txtLastName.Text = CurrentPaymentProfile.BillTo.LastName;

                    // FindStringExact returns -1 when the stored state text matches no item, which
                    // leaves the combo with no selection.
                    cboState.SelectedIndex = cboState.FindStringExact(CurrentPaymentProfile.BillTo.State);
                    txtStreetAddress.Text = CurrentPaymentProfile.BillTo.StreetAddress;
                    txtCity.Text = CurrentPaymentProfile.BillTo.City;
                    txtZip.Text = CurrentPaymentProfile.BillTo.Zip;
                    txtPhone.Text = CurrentPaymentProfile.BillTo.Phone;
                    txtFax.Text = CurrentPaymentProfile.BillTo.Fax;

                    // The stored card values go straight into the Payment Method tab, so Edit
                    // starts from exactly what the service returned.
                    txtCardNumber.Text = CurrentPaymentProfile.CreditCard.CardNumber;
                    txtCCVNumber.Text = CurrentPaymentProfile.CreditCard.CardCode;
                    txtExpirationDate.Text = CurrentPaymentProfile.CreditCard.ExpirationDate;
                    // SelectedValue only takes effect if the ID is among the values loaded from
                    // the payment methods procedure.
                    cboPaymentMethod.SelectedValue = CurrentPaymentProfile.PaymentMethodTypeID;
                    txtCompany.Text = CurrentPaymentProfile.BillTo.Company;
                    // The country is set by text first, then by the code ID looked up from that
                    // description. When the lookup finds a match, SelectedValue decides what is
                    // shown. Country must not be null, because ToString is called on it.
                    cboCountry.SelectedText = CurrentPaymentProfile.BillTo.Country;
                    cboCountry.SelectedValue = ctCodeTables.GetCodeIDFromDesc(CurrentPaymentProfile.BillTo.Country.ToString(), (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctCountries);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The bind grid
        /// </summary>
        private void BindGrid()
        {
            const string METHOD_NAME = "BindGrid";

            try
            {
                // The row collection is checked for null before it is cleared. Later lines in this
                // method use it without that check.
                if (grdPaymentProfiles.DataRows != null)
                {
                    // The selection is cleared before the rows, so no selected row refers to a
                    // removed row while the grid is being refilled.
                    grdPaymentProfiles.SelectedRows.Clear();
                    grdPaymentProfiles.DataRows.Clear();
                }

                // Both the detail fields and the card fields are blanked, so a rebind never shows
                // the previous profile's card data beside the new list.
                ClearDetailFields();
                ClearFields();

                // With no profile, or a profile that has no payment list, the grid stays empty and
                // only the column sizing below runs.
                if (CurrentCustomerProfile != null && CurrentCustomerProfile.PaymentProfiles != null)
                {
                    foreach (PaymentProfile paymentProfile in CurrentCustomerProfile.PaymentProfiles)
                    {
                        DataRow dr = grdPaymentProfiles.DataRows.AddNew();
                        dr.Cells["Payment Profile ID"].Value = paymentProfile.PaymentProfileID;
                        // The description is looked up in the PaymentTypes code table. The combo,
                        // by contrast, is filled from a stored procedure, so both sources need to
                        // share the same IDs.
                        dr.Cells["Payment Method"].Value = ctCodeTables.GetCodeDescFromID(paymentProfile.PaymentMethodTypeID, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPaymentMethods);
                        // CreditCard and CardNumber must be non-null for every profile, or the
                        // whole bind fails.
                        dr.Cells["Card Number"].Value = paymentProfile.CreditCard.CardNumber.ToString();
                        dr.Cells["Address"].Value = paymentProfile.BillTo.StreetAddress;
                        dr.Cells["City"].Value = paymentProfile.BillTo.City;
                        dr.Cells["State"].Value = paymentProfile.BillTo.State;
                        dr.Cells["Zip"].Value = paymentProfile.BillTo.Zip;
                        // EndEdit commits the filled row into the grid before the next profile is
                        // added.
                        dr.EndEdit();
                    }
                }

                // Column widths are recalculated after every fill, with the Address column named
                // to the shared sizing helper.
                Grid.ResizeGridColumns(grdPaymentProfiles, "Address");
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The load data into the grid.
        /// </summary>
        private void LoadData()
        {
            const string METHOD_NAME = "LoadData";
            try
            {
                // Check to make sure service is up.
                bool bResult = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.CheckService(MainSDIForm.Server)).Result;

                // needsRefresh is set to true on every load, whether or not the service is
                // available.
                needsRefresh = true;
                // InitForm reads this flag and disables the buttons a second time when the check
                // failed.
                serviceAvailable = bResult;
                if (!bResult)
                {
                    // When the service is unavailable, the grid is not bound and the
                    // mode-dependent buttons are left as DisableControls set them.
                    MessageBox.Show("The credit processing service is currently unavailable or not configured correctly.", "Service Unavailable");
                    DisableControls();
                }
                else
                {
                    // bSuccess is set only inside the patient branch below.
                    bool bSuccess = false;
                    // Profiles are only requested for a positive patient ID.
                    if (PatientID > 0)
                    {
                        // The profile is looked up by patient ID. A null response would fail at
                        // the ErrorCode check below and be wrapped as a TortaraException.
                        CustomerProfileResponse profileResponse = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.GetCustomerProfileByClientId(MainSDIForm.Server, PatientID)).Result;

                        // An empty ErrorCode means success. ErrorCode must not be null here,
                        // because Length is read from it directly.
                        if (profileResponse.ErrorCode.Length == 0)
                        {
                            // On success the returned profile becomes current even if it is
                            // inactive. SetProfileState below sets the label and the state from
                            // its Active flag.
                            CurrentCustomerProfile = profileResponse.CustomerProfile;
                            customerProfileState = CustomerProfileState.profileEnabled;
                            bSuccess = true;
                        }
                        else
                        {
                            // Only this error code is read as "patient has no profile". Any other
                            // error leaves customerProfileState as it was, but the profile is
                            // still set to null. SetProfileState below then reports noProfile
                            // either way.
                            if (profileResponse.ErrorCode == "E00040")
                            {
                                customerProfileState = CustomerProfileState.noProfile;
                            }
                            // The profile is cleared on every error, so the grid bound at the end
                            // of this method is empty.
                            CurrentCustomerProfile = null;
                            bSuccess = true;
                            // When the error code was not the no-profile code, this call still
                            // sees the old customerProfileState. SetProfileState and SetFormState
                            // further down correct it.
                            SetFormState();
                        }
                        // Both branches above set bSuccess to true, so this block runs whenever a
                        // patient is selected.
                        if (bSuccess)
                        {
                            // SetProfileState recomputes customerProfileState from the profile's
                            // Active flag. The values assigned in the branches above are
                            // overwritten here.
                            SetProfileState();
                            // Here noProfile means CurrentCustomerProfile is null, because
                            // SetProfileState has just derived the state from that field.
                            if (customerProfileState == CustomerProfileState.noProfile)
                            {
                                // CurrentRow is cleared before the rows are removed, so the grid
                                // does not keep a current row that no longer exists.
                                grdPaymentProfiles.CurrentRow = null;
                                grdPaymentProfiles.DataRows.Clear();
                                // The card fields and then the detail fields are blanked, so no
                                // earlier data shows beside the prompt.
                                ClearFields();
                                ClearDetailFields();
                                // The question appears on every load of a patient without a
                                // profile, including each RefreshScreen. Answering No keeps the
                                // profile null, so Add stays disabled.
                                if (MessageBox.Show("This patient does not have a customer profile associated with their account. A customer profile is required for credit card processing. Would you like to set one up now?", "Create Profile?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    // If the staff member accepts and the dialog returns OK,
                                    // OpenCustomerProfile calls RefreshScreen. While isLoading is
                                    // still true, that call only empties the screen. The lines
                                    // after this one then rebind from the new profile.
                                    OpenCustomerProfile();
                                }
                            }
                        }
                    }
                    else
                    {
                        // A PatientID of zero or less means no patient is in context, so Add,
                        // Edit, Delete and Customer Profile are all disabled.
                        DisableControls();
                    }
                    // The state and buttons are recomputed once more after the branches above, so
                    // the label and the enabled buttons match the final CurrentCustomerProfile
                    // before the grid is filled.
                    SetProfileState();
                    SetFormState();
                    // BindGrid clears and refills the grid and then blanks the detail fields. It
                    // does not select a row itself.
                    this.BindGrid();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Add a new record.
        /// </summary>
        private void AddNew()
        {
            const string METHOD_NAME = "AddNew";

            try
            {
                // Every detail field is blanked first, so the Payment Method tab starts empty and
                // only the address and name are prefilled.
                this.ClearDetailFields();

                // The prefill comes from the patient's service-location address and name.
                // FillAddressDetails describes what happens when no address row exists.
                this.FillAddressDetails();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }




        /// <summary>
        /// Loads a bunch of list and combos
        /// </summary>
        private void LoadListAndCombos()
        {
            const string METHOD_NAME = "LoadListAndCombos";

            try
            {
                // This combo's values are payment method IDs. MapFieldsToPaymentProfile and
                // BindPaymentProfileFields both rely on that.
                CommonMethods.FillBoundCombo(cboPaymentMethod, MainSDIForm.Server, "electronic_payment_methods_retrieve_p", "description", "id");

                // BindPaymentProfileFields and FillAddressDetails both set SelectedValue to
                // country code IDs, which must match the values loaded into this combo.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "country_codes_t", cboCountry);
                // The country combo starts with value 0 selected. If no item has ID 0, nothing is
                // selected.
                cboCountry.SelectedValue = 0;

                // FillAddressDetails sets this combo by value. BindPaymentProfileFields and
                // MapFieldsToPaymentProfile work with its displayed text instead.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "state_code", "state_description", "states_t", cboState);
                // The state combo starts with no selection.
                cboState.SelectedIndex = -1;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The save data.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool SaveData()
        {
            const string METHOD_NAME = "SaveData";

            try
            {
                // bResult is returned only from the Edit branch and is never set to false.
                bool bResult = true;

                if (CurrentMode == FormModes.Add)
                {
                    // The mapped profile takes PaymentProfileID and Deleted from the selected
                    // profile when one exists. The ID returned by the service replaces that ID
                    // below.
                    PaymentProfile newPaymentProfile = this.MapFieldsToPaymentProfile(AuthorizeNet.Api.Contracts.V1.customerTypeEnum.individual);
                    newPaymentProfile.CustomerProfileId = CurrentCustomerProfile.CustomerProfileID;
                    // The create call goes through the service wrapper with the main form's
                    // server, and this thread waits on Result until the service answers.
                    PaymentProfileResponse paymentProfileResponse = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.CreateCustomerPaymentProfile(MainSDIForm.Server, newPaymentProfile)).Result;
                    // In Add mode, true is returned only when the service reports no error. The
                    // new ID is then copied back so the created profile can be identified.
                    if (paymentProfileResponse.ErrorCode.Length == 0)
                    {
                        newPaymentProfile.PaymentProfileID = paymentProfileResponse.PaymentProfile.PaymentProfileID;
                        // The new profile becomes current, so Cancel or a later Edit maps from it.
                        // RefreshScreen in the caller then rebuilds the grid from the service.
                        CurrentPaymentProfile = newPaymentProfile;
                        return true;
                    }
                    else
                    {
                        // On failure in Add mode, the error is shown and the method falls through
                        // to return false. The form stays in Add mode with the typed values.
                        MessageBox.Show(generateErrorStringFromResponse(paymentProfileResponse));
                    }
                }
                else if (CurrentMode == FormModes.Edit)
                {
                    // CurrentPaymentProfile is replaced by the mapped copy before the service
                    // call, so it holds the edited values even if the update fails. Its
                    // PaymentProfileID still refers to the selected profile, because
                    // MapFieldsToPaymentProfile copies that ID.
                    CurrentPaymentProfile = this.MapFieldsToPaymentProfile(AuthorizeNet.Api.Contracts.V1.customerTypeEnum.individual);
                    CurrentPaymentProfile.CustomerProfileId = CurrentCustomerProfile.CustomerProfileID;
                    PaymentProfileResponse paymentProfileResponse = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.UpdateCustomerPaymentProfile(MainSDIForm.Server, CurrentPaymentProfile)).Result;
                    // In Edit mode, any service error is shown, but bResult is still true. The
                    // caller therefore switches back to Read and reloads from the service.
                    if (paymentProfileResponse.ErrorCode.Length > 0)
                    {
                        MessageBox.Show(generateErrorStringFromResponse(paymentProfileResponse));
                    }
                    return bResult;
                }

                // Reached only in Read mode, or after a failed add. The caller then keeps the
                // current mode.
                return false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds the text shown in a message box after a failed create or update.
        /// </summary>
        private string generateErrorStringFromResponse(PaymentProfileResponse response)
        {
            const string METHOD_NAME = "generateErrorStringFromResponse";
            try
            {
                // For example, code "E1" and text "Bad" give "Error Code: E1", a new line, then
                // "Error Message:Bad". There is no space after the second colon.
                return "Error Code: " + response.ErrorCode + Environment.NewLine + "Error Message:" + response.ErrorText;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// The validate details.
        /// </summary>
        /// <returns>
        /// The <see cref="bool"/>.
        /// </returns>
        private bool ValidateDetails()
        {
            const string METHOD_NAME = "ValidateDetails";

            try
            {
                // Previous red labels are reset first, so only fields that are missing now are
                // marked.
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                // As used here, a true result means at least one required field was empty and its
                // label was coloured Firebrick. The required fields are those with Required set in
                // the designer.
                if (CommonMethods.ResetLabel(pnlDetails, Color.Firebrick))
                {
                    return false;
                }

                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// There is no try/catch here. Exceptions reach the handler of whichever caller is active:
        /// they are shown from the button, and rethrown from LoadData.
        /// </summary>
        private void OpenCustomerProfile()
        {
            // The dialog receives the patient's internal and display IDs. The current profile is
            // replaced only when the dialog returns OK, and cancelling leaves the screen as it
            // was.
            CustomerProfileForm customerProfileForm = new CustomerProfileForm(MainSDIForm, PatientID, patientDisplayId);
            if (customerProfileForm.ShowDialog() == DialogResult.OK)
            {
                // The dialog's profile field replaces the current profile as it is. If that field
                // is null, the next SetProfileState gives noProfile.
                CurrentCustomerProfile = customerProfileForm.profile;
                // SetFormState runs before RefreshScreen so the buttons reflect the new profile
                // even when RefreshScreen only clears the screen.
                SetFormState();
                // When called from the button, this reloads everything through InitForm, including
                // a fresh service check and profile fetch. The grid then shows the service's view
                // of the new profile rather than the dialog's copy.
                RefreshScreen();
            }
        }

        /// <summary>
        /// Reads a payment method type ID for one payment profile from a database procedure,
        /// passing the profile ID as its only parameter.
        /// </summary>
        private int GetPaymentMethodForPaymentProfile(long paymentProfileID)
        {
            const string METHOD_NAME = "GetPaymentMethodForPaymentProfile";

            try
            {
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("authnet_get_payment_method_for_payment_profile_p", false, new object[] { paymentProfileID })).Result;
                // If the procedure returns no row, the method falls back to the credit card method
                // type.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The first column of the first row is converted to int. A DBNull value there
                    // fails the conversion and is rethrown as a TortaraException.
                    return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
                }
                else
                {
                    // For example, a profile ID with no row in the result gives the CreditCard
                    // value of CreditCardPaymentMethodTypes.
                    return (int)CreditCardPaymentMethodTypes.CreditCard;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Builds a fresh PaymentProfile from what the controls show, so the result reflects
        /// unsaved typing rather than the stored profile.
        /// </summary>
        private PaymentProfile MapFieldsToPaymentProfile(AuthorizeNet.Api.Contracts.V1.customerTypeEnum type)
        {
            const string METHOD_NAME = "MapFieldsToPaymentProfile";
            try
            {
                // Country and State take the displayed text of their combos, which is the form
                // BindPaymentProfileFields matches against when it rebinds. CardType also takes
                // the payment method's displayed text. A null SelectedValue converts to a
                // PaymentMethodTypeID of 0.
                PaymentProfile cprofile = new PaymentProfile
                {
                    BillTo = new Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Address
                    {
                        City = txtCity.Text,
                        Company = txtCompany.Text,
                        Country = cboCountry.Text,
                        Fax = txtFax.Text,
                        FirstName = txtFirstName.Text,
                        LastName = txtLastName.Text,
                        Phone = txtPhone.Text,
                        State = cboState.Text,
                        StreetAddress = txtStreetAddress.Text,
                        Zip = txtZip.Text
                    },
                    CreditCard = new CreditCard
                    {
                        CardCode = txtCCVNumber.Text,
                        CardNumber = txtCardNumber.Text,
                        CardType = cboPaymentMethod.Text,
                        ExpirationDate = txtExpirationDate.Text
                    },
                    PaymentMethodTypeID = Convert.ToInt32(cboPaymentMethod.SelectedValue),
                    CustProfile = CurrentCustomerProfile
                };
                // The customer profile ID is always taken from CurrentCustomerProfile, so mapping
                // requires a non-null customer profile. Without one, this line throws.
                cprofile.CustomerProfileId = CurrentCustomerProfile.CustomerProfileID;
                // The payment profile ID and Deleted flag are copied only when the customer
                // profile ID is positive and a profile is selected. Otherwise PaymentProfileID
                // keeps the default from PaymentProfile's constructor.
                if (CurrentCustomerProfile.CustomerProfileID > 0 && CurrentPaymentProfile != null)
                {
                    // For example, with CustomerProfileID 15 and selected profile 42, the mapped
                    // copy gets PaymentProfileID 42 and that profile's Deleted flag. With
                    // CustomerProfileID 0, both keep their defaults.
                    cprofile.PaymentProfileID = CurrentPaymentProfile.PaymentProfileID;
                    cprofile.Deleted = CurrentPaymentProfile.Deleted;
                }
                return cprofile;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void DeletePaymentProfile()
        {
            const string METHOD_NAME = "DeletePaymentProfile";
            try
            {
                // The fields are mapped before the confirmation is shown. CurrentPaymentProfile is
                // replaced even when the staff member answers No.
                CurrentPaymentProfile = this.MapFieldsToPaymentProfile(AuthorizeNet.Api.Contracts.V1.customerTypeEnum.individual);

                // Only Yes sends the delete to the service. No leaves the service untouched, but
                // the caller still returns to Read mode and reloads the screen.
                if(MessageBox.Show("You are about to DELETE a payment profile. If you proceed you will no longer be able to charge payments or issue refunds to this payment method. This is an irreversible operation. Proceed?",
                                "Delete Payment Profile?",
                                MessageBoxButtons.YesNo, 
                                MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // The service response is not examined here. The screen is refreshed whatever
                    // the outcome.
                    PaymentProfileResponse response = Task.Run(() => CreditCardPaymentProcessingServiceWrapper.DeleteCustomerPaymentProfile(MainSDIForm.Server, CurrentPaymentProfile)).Result;
                    // RefreshScreen reloads from the service, so afterwards the grid reflects what
                    // the service holds.
                    RefreshScreen();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Clear textboxes etc.
        /// </summary>
        private void ClearDetailFields()
        {
            const string METHOD_NAME = "ClearDetailFields";

            try
            {
                // Every text box is blanked and every combo set to no selection. The grid and
                // CurrentPaymentProfile are not touched.
                txtFirstName.Text = "";
                txtLastName.Text = "";
                txtStreetAddress.Text = "";
                txtCity.Text = "";
                // The designer marks the state and country combos Required, so after this clearing
                // Save stays blocked until both are chosen again.
                cboState.SelectedIndex = -1;
                txtZip.Text = "";
                // Both combos use an index of -1 to show no selection.
                cboCountry.SelectedIndex = -1;
                txtPhone.Text = "";
                txtFax.Text = "";
                txtCardNumber.Text = "";
                txtExpirationDate.Text = "";
                txtCCVNumber.Text = "";
                // The payment method combo is also Required, so in Add mode a method must be
                // picked before validation passes.
                cboPaymentMethod.SelectedIndex = -1;
                txtCompany.Text = "";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }


        private void DisableControls()
        {
            const string METHOD_NAME = "DisableControls";
            try
            {
                // Save and Close are left alone, so the form can still be closed when the service
                // is down.
                btnAdd.Enabled = false;
                btnEdit.Enabled = false;
                btnDelete.Enabled = false;
                btnCustomerProfile.Enabled = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Sets button states from the grid and the profile, without looking at the form mode or
        /// the service check. For example, with 0 rows and an active profile, Edit and Delete turn
        /// off while Add and Customer Profile turn on.
        /// </summary>
        private void EnableControls()
        {
            const string METHOD_NAME = "EnableControls";
            try
            {
                // This always turns Customer Profile on, even when no patient is in context.
                btnCustomerProfile.Enabled = true;
                // Delete and Edit follow the row count. Add is changed only when a customer
                // profile exists; otherwise it keeps its current state.
                if(grdPaymentProfiles.DataRows.Count == 0)
                {
                    btnDelete.Enabled = false;
                    btnEdit.Enabled = false;
                }
                else
                {
                    btnDelete.Enabled = true;
                    btnEdit.Enabled = true;
                }
                if(CurrentCustomerProfile != null)
                {
                    if(CurrentCustomerProfile.Active == true)
                    {
                        btnAdd.Enabled = true;
                    }
                    else
                        btnAdd.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Only the card fields are cleared. The billing address is kept.
        /// </summary>
        private void ClearFields()
        {
            const string METHOD_NAME = "ClearFields";
            try
            {
                // The expiry and card code are cleared along with the number, so no partial card
                // stays on screen.
                txtCardNumber.Text = "";
                txtCCVNumber.Text = "";
                txtExpirationDate.Text = "";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// This is the single place that ties customerProfileState and the status label to
        /// CurrentCustomerProfile. A null profile gives noProfile, an inactive one gives
        /// profileDisabled, and an active one gives profileEnabled.
        /// </summary>
        private void SetProfileState()
        {
            // There is no try/catch here, since the method only sets a field and a label. LoadData
            // calls it once or twice per load.
            if(CurrentCustomerProfile != null)
            {
                if(CurrentCustomerProfile.Active == true)
                {
                    customerProfileState = CustomerProfileState.profileEnabled;
                    // The texts set here replace the label's designer text.
                    lblCustomerProfileStatus.Text = "Customer Profile Enabled";
                    lblCustomerProfileStatus.ForeColor = Color.Green;
                }
                else
                {
                    customerProfileState = CustomerProfileState.profileDisabled;
                    lblCustomerProfileStatus.Text = "Customer Profile Disabled!";
                    lblCustomerProfileStatus.ForeColor = Color.Firebrick;
                }
            }
            else
            {
                customerProfileState = CustomerProfileState.noProfile;
                lblCustomerProfileStatus.Text = "No Customer Profile";
                lblCustomerProfileStatus.ForeColor = Color.Firebrick;
            }
        }
        /// <summary>
        /// Set controls
        /// </summary>
        private void SetFormState()
        {
            const string METHOD_NAME = "SetFormState";

            try
            {
                // The label is shown by default and hidden again below only in Read mode with no
                // patient.
                lblCustomerProfileStatus.Visible = true;
                // For any mode other than these three, the only change is that the status label
                // becomes visible.
                switch (CurrentMode)
                {
                    case FormModes.Edit:
                        // Every child of the tab is enabled, labels included, so the whole tab
                        // looks active while editing.
                        foreach (Control c in tabBillingInfo.Controls)
                        {
                            // Each child of each tab is enabled, but the tabs themselves and the
                            // grid are not touched, so a row can still be clicked while editing.
                            c.Enabled = true;
                        }
                        foreach (Control c in tabPaymentMethod.Controls)
                        {
                            c.Enabled = true;
                        }
                        // The Close button doubles as Cancel. btnClose_Click chooses its action
                        // from CurrentMode, not from this caption.
                        btnClose.Text = "Cancel";
                        btnDelete.Enabled = false;
                        btnEdit.Enabled = false;
                        btnAdd.Enabled = false;
                        // Customer Profile is off while editing, so OpenCustomerProfile and its
                        // reload cannot run in the middle of an edit.
                        btnCustomerProfile.Enabled = false;
                        btnSave.Enabled = true;
                        // Enter on the main form triggers Save while editing. In Read mode the
                        // accept button is cleared so Enter does nothing.
                        MainSDIForm.AcceptButton = btnSave;
                        break;
                    // Add sets the same control states as Edit. The two modes differ only in what
                    // SaveData sends to the service.
                    case FormModes.Add:
                        foreach (Control c in tabBillingInfo.Controls)
                        {
                            c.Enabled = true;
                        }
                        foreach (Control c in tabPaymentMethod.Controls)
                        {
                            c.Enabled = true;
                        }
                        btnClose.Text = "Cancel";
                        btnDelete.Enabled = false;
                        btnEdit.Enabled = false;
                        btnAdd.Enabled = false;
                        btnCustomerProfile.Enabled = false;
                        btnSave.Enabled = true;
                        MainSDIForm.AcceptButton = btnSave;
                        break;
                    case FormModes.Read:
                        foreach (Control c in tabBillingInfo.Controls)
                        {
                            c.Enabled = false;
                        }
                        foreach (Control c in tabPaymentMethod.Controls)
                        {
                            c.Enabled = false;
                        }
                        btnClose.Text = "Close";
                        // These are defaults, which the checks below narrow.
                        btnDelete.Enabled = true;
                        btnEdit.Enabled = true;
                        // Save is off in Read mode, so the Save button and the Enter key act only
                        // in Add or Edit.
                        btnSave.Enabled = false;

                        // Customer Profile needs a patient in context.
                        if(MainSDIForm.CurrentPatientID > 0)
                        {
                            btnCustomerProfile.Enabled = true;
                        }
                        else
                        { 
                            btnCustomerProfile.Enabled = false;
                            lblCustomerProfileStatus.Visible = false;
                        }

                        // Add is allowed only for an enabled profile. A disabled or missing
                        // profile blocks new payment methods.
                        if (customerProfileState == CustomerProfileState.profileEnabled)
                        {
                            btnAdd.Enabled = true;
                        }
                        else
                        {
                            btnAdd.Enabled = false;
                        }

                        // This overrides the defaults set above. Edit and Delete need at least one
                        // row and an enabled profile.
                        if (grdPaymentProfiles.DataRows.Count == 0 || customerProfileState != CustomerProfileState.profileEnabled)
                        {
                            btnDelete.Enabled = false;
                            btnEdit.Enabled = false;
                        }

                        MainSDIForm.AcceptButton = null;
                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Enter add mode.
        /// </summary>
        private void EnterAddMode()
        {
            // This sets only the panel, the Close caption and Delete. Everything else keeps its
            // current state.
            pnlDetails.Enabled = true;
            btnClose.Text = "Cancel";
            btnDelete.Enabled = false;
        }


        /// <summary>
        /// Fill in the billing details by default
        /// </summary>
        private void FillAddressDetails()
        {
            const string METHOD_NAME = "FillAddressDetails";
            try
            {
                // The procedure receives a null first argument, the Client entity type, the
                // ServiceLocation info type and the current patient ID. Only the first row of its
                // first table is read.
                DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_addresses_retrieve_for_user_and_client_p", false, new object[] { null, (int)EntitiesWithCommonInfo.Client, (int)UserCommonInfoTypes.ServiceLocation, MainSDIForm.CurrentPatientID })).Result;
                // Row zero is read without a count check. A patient with no service-location
                // address throws here, and the exception is reported as a TortaraException.
                // ToString on a DBNull gives an empty string, so the ?? "" fallback never applies.
                txtStreetAddress.Text = ds.Tables[0].Rows[0]["street_address1"].ToString() ?? "";
                txtCity.Text = ds.Tables[0].Rows[0]["city"].ToString() ?? "";
                txtZip.Text = ds.Tables[0].Rows[0]["zip"].ToString() ?? "";
                txtPhone.Text = ds.Tables[0].Rows[0]["phone"].ToString() ?? "";
                txtFax.Text = ds.Tables[0].Rows[0]["fax"].ToString() ?? "";
                // The state combo is bound with state_code as its value, so this must be a state
                // code. Otherwise nothing is selected.
                cboState.SelectedValue = ds.Tables[0].Rows[0]["state"].ToString() ?? "";
                // The raw cell is assigned directly. A DBNull country leaves the combo with no
                // selection.
                cboCountry.SelectedValue = ds.Tables[0].Rows[0]["country_code_id"];
                // The name comes from a second query. If the address query above throws, the name
                // fields stay blank.
                DataSet ds2 = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("patient_info_retrieve_p", false, new object[] { MainSDIForm.CurrentPatientID, null })).Result;
                // The name procedure is called with the patient ID and a null second argument. A
                // patient with no row there throws at this line.
                txtFirstName.Text = ds2.Tables[0].Rows[0]["first_name"].ToString() ?? "";
                txtLastName.Text = ds2.Tables[0].Rows[0]["last_name"].ToString() ?? "";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Refresh the screen
        /// </summary>
        public override void RefreshScreen()
        {
            const string METHOD_NAME = "RefreshScreen";
            try
            {
                // The isLoading flag keeps this from re-running InitForm while InitForm is still
                // building the form for the first time. InitForm clears the flag only as its last
                // step. After that, every refresh with a patient selected reloads everything: the
                // combos, the service check, the profile and the grid.
                if (isLoading == false && MainSDIForm.CurrentPatientID > 0)
                {
                    // Because InitForm runs LoadData again, each refresh repeats the service check
                    // and, for a patient without a profile, repeats the question about creating
                    // one.
                    InitForm();

                    // InitForm rebuilds the grid without touching CurrentPaymentProfile. An empty
                    // grid therefore has to drop the last selected profile here, or Edit and
                    // Delete would still map the old one.
                    if (grdPaymentProfiles.DataRows.Count == 0)
                    {
                        CurrentPaymentProfile = null;
                    }
                }
                else
                {
                    // With no patient selected, or during the first load, the screen is emptied
                    // and left read-only. DisableControls runs after SetFormState so the buttons
                    // stay off, since SetFormState may have switched some of them on.
                    grdPaymentProfiles.DataRows.Clear();
                    ClearDetailFields();
                    ClearFields();
                    CurrentMode = FormModes.Read;

                    SetFormState();
                    DisableControls();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Designer layout of the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            PureComponents.NicePanel.ContainerImage containerImage1 = new PureComponents.NicePanel.ContainerImage();
            PureComponents.NicePanel.HeaderImage headerImage1 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.HeaderImage headerImage2 = new PureComponents.NicePanel.HeaderImage();
            PureComponents.NicePanel.PanelStyle panelStyle1 = new PureComponents.NicePanel.PanelStyle();
            PureComponents.NicePanel.ContainerStyle containerStyle1 = new PureComponents.NicePanel.ContainerStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle1 = new PureComponents.NicePanel.PanelHeaderStyle();
            PureComponents.NicePanel.PanelHeaderStyle panelHeaderStyle2 = new PureComponents.NicePanel.PanelHeaderStyle();
            this.nPanel2 = new NPanel();
            this.btnSave = new NButton();
            this.btnClose = new NButton();
            this.nPanel3 = new NPanel();
            this.nGroupBox1 = new NGroupBox();
            this.pnlDetails = new NNicePanel();
            this.nTabControl1 = new NTabControl();
            this.tabBillingInfo = new TabPage();
            this.cboState = new NStandardCombo();
            this.lblState = new NLabel();
            this.txtFax = new NMaskedTextBox();
            this.txtPhone = new NMaskedTextBox();
            this.lblFax = new NLabel();
            this.lblPhone = new NLabel();
            this.cboCountry = new NStandardCombo();
            this.lblCountry = new NLabel();
            this.txtZip = new NMaskedTextBox();
            this.lblZip = new NLabel();
            this.txtCity = new NSimpleTextBox();
            this.lblCity = new NLabel();
            this.txtStreetAddress = new NSimpleTextBox();
            this.lblAddress = new NLabel();
            this.txtCompany = new NSimpleTextBox();
            this.lblCompany = new NLabel();
            this.txtLastName = new NSimpleTextBox();
            this.lblLastName = new NLabel();
            this.txtFirstName = new NSimpleTextBox();
            this.lblFirstName = new NLabel();
            this.tabPaymentMethod = new TabPage();
            this.txtCardNumber = new NMaskedTextBox();
            this.lblCardNumber = new NLabel();
            this.lblDateDesc = new NLabel();
            this.cboPaymentMethod = new NStandardCombo();
            this.lblPaymentMethod = new NLabel();
            this.txtCCVNumber = new NNumericTextBox();
            this.lblCCv = new NLabel();
            this.txtExpirationDate = new NMaskedTextBox();
            this.lblExpiration = new NLabel();
            this.nPanel4 = new NPanel();
            this.lblCustomerProfileStatus = new NLabel();
            this.btnCustomerProfile = new NButton();
            this.btnDelete = new NButton();
            this.btnEdit = new NButton();
            this.btnAdd = new NButton();
            this.grdPaymentProfiles = new NGrid();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.pnlMain.SuspendLayout();
            this.nPanel2.SuspendLayout();
            this.nPanel3.SuspendLayout();
            this.nGroupBox1.SuspendLayout();
            this.pnlDetails.SuspendLayout();
            this.nTabControl1.SuspendLayout();
            this.tabBillingInfo.SuspendLayout();
            this.tabPaymentMethod.SuspendLayout();
            this.nPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPaymentProfiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.nPanel3);
            this.pnlMain.Controls.Add(this.nPanel2);
            // 
            // mainToolTip
            // 
            this.mainToolTip.Popup += new PopupEventHandler(this.mainToolTip_Popup);
            // 
            // nPanel2
            // 
            this.nPanel2.AssociatedLabel = null;
            this.nPanel2.BackColor = Color.Transparent;
            this.nPanel2.CanGrowHorizontally = false;
            this.nPanel2.CanGrowVertically = false;
            this.nPanel2.Controls.Add(this.btnSave);
            this.nPanel2.Controls.Add(this.btnClose);
            this.nPanel2.Dock = DockStyle.Bottom;
            this.nPanel2.FixedHeight = 0D;
            this.nPanel2.FixedWidth = 0D;
            this.nPanel2.HeightFactor = 1D;
            this.nPanel2.Location = new Point(0, 435);
            this.nPanel2.Name = "nPanel2";
            this.nPanel2.Required = false;
            this.nPanel2.Size = new Size(784, 55);
            this.nPanel2.TabIndex = 2;
            this.nPanel2.WidthFactor = 1D;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = NButton.ButtonType.Normal;
            this.btnSave.FlatStyle = FlatStyle.System;
            this.btnSave.Location = new Point(613, 2);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new Size(75, 23);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = NButton.ButtonType.Normal;
            this.btnClose.FlatStyle = FlatStyle.System;
            this.btnClose.Location = new Point(694, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 1;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // nPanel3
            // 
            this.nPanel3.AssociatedLabel = null;
            this.nPanel3.BackColor = Color.Transparent;
            this.nPanel3.CanGrowHorizontally = false;
            this.nPanel3.CanGrowVertically = false;
            this.nPanel3.Controls.Add(this.nGroupBox1);
            this.nPanel3.Dock = DockStyle.Fill;
            this.nPanel3.FixedHeight = 0D;
            this.nPanel3.FixedWidth = 0D;
            this.nPanel3.HeightFactor = 1D;
            this.nPanel3.Location = new Point(0, 0);
            this.nPanel3.Name = "nPanel3";
            this.nPanel3.Padding = new Padding(10, 0, 10, 0);
            this.nPanel3.Required = false;
            this.nPanel3.Size = new Size(784, 435);
            this.nPanel3.TabIndex = 1;
            this.nPanel3.WidthFactor = 1D;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.pnlDetails);
            this.nGroupBox1.Controls.Add(this.nPanel4);
            this.nGroupBox1.Controls.Add(this.grdPaymentProfiles);
            this.nGroupBox1.Dock = DockStyle.Fill;
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new Point(10, 0);
            this.nGroupBox1.Margin = new Padding(10, 20, 10, 3);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new Size(764, 435);
            this.nGroupBox1.TabIndex = 0;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Payment Profiles";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlDetails.AssociatedLabel = null;
            this.pnlDetails.BackColor = Color.Transparent;
            this.pnlDetails.CanGrowHorizontally = false;
            this.pnlDetails.CanGrowVertically = false;
            containerImage1.Alignment = ContentAlignment.BottomRight;
            containerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            containerImage1.Image = null;
            containerImage1.Size = PureComponents.NicePanel.ContainerImageSize.Small;
            containerImage1.Transparency = 50;
            this.pnlDetails.ContainerImage = containerImage1;
            this.pnlDetails.Controls.Add(this.nTabControl1);
            this.pnlDetails.FixedHeight = 0D;
            this.pnlDetails.FixedWidth = 0D;
            headerImage1.ClipArt = PureComponents.NicePanel.ImageClipArt.None;
            headerImage1.Image = null;
            this.pnlDetails.FooterImage = headerImage1;
            this.pnlDetails.FooterText = "PureComponents NicePanel for .NET WinForms V1.0.";
            this.pnlDetails.FooterVisible = false;
            this.pnlDetails.ForeColor = Color.Black;
            headerImage2.ClipArt = (PureComponents.NicePanel.ImageClipArt)31;
            headerImage2.Image = null;
            this.pnlDetails.HeaderImage = headerImage2;
            this.pnlDetails.HeaderText = "NPanelBase";
            this.pnlDetails.HeaderVisible = false;
            this.pnlDetails.HeightFactor = 1D;
            this.pnlDetails.IsExpanded = true;
            this.pnlDetails.Location = new Point(3, 231);
            this.pnlDetails.Name = "pnlDetails";
            this.pnlDetails.OriginalFooterVisible = false;
            this.pnlDetails.OriginalHeight = 0;
            this.pnlDetails.Required = false;
            this.pnlDetails.Size = new Size(758, 198);
            containerStyle1.BackColor = Color.FromArgb(123, 162, 231);
            containerStyle1.BaseColor = Color.Transparent;
            containerStyle1.BorderColor = Color.FromArgb(1, 45, 150);
            containerStyle1.BorderStyle = PureComponents.NicePanel.BorderStyle.Solid;
            containerStyle1.CaptionAlign = PureComponents.NicePanel.CaptionAlign.Left;
            containerStyle1.FadeColor = Color.FromArgb(99, 117, 214);
            containerStyle1.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            containerStyle1.FlashItemBackColor = Color.Red;
            containerStyle1.FocusItemBackColor = Color.FromArgb(255, 255, 128);
            containerStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            containerStyle1.ForeColor = Color.Black;
            containerStyle1.Shape = PureComponents.NicePanel.Shape.Rounded;
            panelStyle1.ContainerStyle = containerStyle1;
            panelHeaderStyle1.BackColor = Color.FromArgb(9, 42, 127);
            panelHeaderStyle1.ButtonColor = Color.FromArgb(172, 191, 227);
            panelHeaderStyle1.FadeColor = Color.FromArgb(102, 145, 215);
            panelHeaderStyle1.FillStyle = PureComponents.NicePanel.FillStyle.DiagonalForward;
            panelHeaderStyle1.FlashBackColor = Color.FromArgb(243, 122, 1);
            panelHeaderStyle1.FlashFadeColor = Color.FromArgb(255, 215, 159);
            panelHeaderStyle1.FlashForeColor = Color.White;
            panelHeaderStyle1.Font = new Font("Microsoft Sans Serif", 8.25F);
            panelHeaderStyle1.ForeColor = Color.FromArgb(169, 198, 237);
            panelHeaderStyle1.Size = PureComponents.NicePanel.PanelHeaderSize.Small;
            panelStyle1.FooterStyle = panelHeaderStyle1;
            panelHeaderStyle2.BackColor = Color.FromArgb(102, 145, 215);
            panelHeaderStyle2.ButtonColor = Color.FromArgb(172, 191, 227);
            panelHeaderStyle2.FadeColor = Color.FromArgb(9, 42, 127);
            panelHeaderStyle2.FillStyle = PureComponents.NicePanel.FillStyle.VerticalFading;
            panelHeaderStyle2.FlashBackColor = Color.FromArgb(243, 122, 1);
            panelHeaderStyle2.FlashFadeColor = Color.FromArgb(255, 215, 159);
            panelHeaderStyle2.FlashForeColor = Color.White;
            panelHeaderStyle2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            panelHeaderStyle2.ForeColor = Color.FromArgb(215, 230, 251);
            panelHeaderStyle2.Size = PureComponents.NicePanel.PanelHeaderSize.Medium;
            panelStyle1.HeaderStyle = panelHeaderStyle2;
            this.pnlDetails.Style = panelStyle1;
            this.pnlDetails.TabIndex = 2;
            this.pnlDetails.Text = "nNicePanel1";
            this.pnlDetails.WidthFactor = 1D;
            // 
            // nTabControl1
            // 
            this.nTabControl1.Controls.Add(this.tabBillingInfo);
            this.nTabControl1.Controls.Add(this.tabPaymentMethod);
            this.nTabControl1.Location = new Point(9, 6);
            this.nTabControl1.Name = "nTabControl1";
            this.nTabControl1.SelectedIndex = 0;
            this.nTabControl1.Size = new Size(741, 184);
            this.nTabControl1.TabIndex = 0;
            // 
            // tabBillingInfo
            // 
            this.tabBillingInfo.Controls.Add(this.cboState);
            this.tabBillingInfo.Controls.Add(this.txtFax);
            this.tabBillingInfo.Controls.Add(this.txtPhone);
            this.tabBillingInfo.Controls.Add(this.lblFax);
            this.tabBillingInfo.Controls.Add(this.lblPhone);
            this.tabBillingInfo.Controls.Add(this.cboCountry);
            this.tabBillingInfo.Controls.Add(this.lblCountry);
            this.tabBillingInfo.Controls.Add(this.txtZip);
            this.tabBillingInfo.Controls.Add(this.lblZip);
            this.tabBillingInfo.Controls.Add(this.lblState);
            this.tabBillingInfo.Controls.Add(this.txtCity);
            this.tabBillingInfo.Controls.Add(this.lblCity);
            this.tabBillingInfo.Controls.Add(this.txtStreetAddress);
            this.tabBillingInfo.Controls.Add(this.lblAddress);
            this.tabBillingInfo.Controls.Add(this.txtCompany);
            this.tabBillingInfo.Controls.Add(this.lblCompany);
            this.tabBillingInfo.Controls.Add(this.txtLastName);
            this.tabBillingInfo.Controls.Add(this.lblLastName);
            this.tabBillingInfo.Controls.Add(this.txtFirstName);
            this.tabBillingInfo.Controls.Add(this.lblFirstName);
            this.tabBillingInfo.Location = new Point(4, 22);
            this.tabBillingInfo.Name = "tabBillingInfo";
            this.tabBillingInfo.Padding = new Padding(3);
            this.tabBillingInfo.Size = new Size(733, 158);
            this.tabBillingInfo.TabIndex = 0;
            this.tabBillingInfo.Text = "Billing Address";
            this.tabBillingInfo.UseVisualStyleBackColor = true;
            // 
            // cboState
            // 
            this.cboState.AssociatedLabel = this.lblState;
            this.cboState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboState.FormattingEnabled = true;
            this.cboState.IsDirty = false;
            this.cboState.Location = new Point(320, 70);
            this.cboState.Name = "cboState";
            this.cboState.Required = true;
            this.cboState.Size = new Size(161, 21);
            this.cboState.TabIndex = 11;
            // 
            // lblState
            // 
            this.lblState.AssociatedLabel = null;
            this.lblState.AutoSize = true;
            this.lblState.IsDataLabel = false;
            this.lblState.Location = new Point(253, 73);
            this.lblState.Name = "lblState";
            this.lblState.Required = false;
            this.lblState.Size = new Size(35, 13);
            this.lblState.TabIndex = 10;
            this.lblState.Text = "State:";
            // 
            // txtFax
            // 
            this.txtFax.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtFax.AssociatedLabel = null;
            this.txtFax.HiddenText = "";
            this.txtFax.IsDirty = false;
            this.txtFax.Location = new Point(558, 95);
            this.txtFax.MaskString = "(###)-###-####";
            this.txtFax.Name = "txtFax";
            this.txtFax.Required = false;
            this.txtFax.ShowCutCopyPasteContextMenu = false;
            this.txtFax.Size = new Size(161, 19);
            this.txtFax.TabIndex = 19;
            this.txtFax.Type = NMaskedTextBox.MaskType.Custom;
            this.txtFax.UnderlineYOffset = 0;
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtPhone.AssociatedLabel = null;
            this.txtPhone.HiddenText = "";
            this.txtPhone.IsDirty = false;
            this.txtPhone.Location = new Point(320, 95);
            this.txtPhone.MaskString = "(###)-###-####";
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.Required = false;
            this.txtPhone.ShowCutCopyPasteContextMenu = false;
            this.txtPhone.Size = new Size(161, 19);
            this.txtPhone.TabIndex = 17;
            this.txtPhone.Type = NMaskedTextBox.MaskType.Custom;
            this.txtPhone.UnderlineYOffset = 0;
            // 
            // lblFax
            // 
            this.lblFax.AssociatedLabel = null;
            this.lblFax.AutoSize = true;
            this.lblFax.IsDataLabel = false;
            this.lblFax.Location = new Point(498, 98);
            this.lblFax.Name = "lblFax";
            this.lblFax.Required = false;
            this.lblFax.Size = new Size(27, 13);
            this.lblFax.TabIndex = 18;
            this.lblFax.Text = "Fax:";
            // 
            // lblPhone
            // 
            this.lblPhone.AssociatedLabel = null;
            this.lblPhone.AutoSize = true;
            this.lblPhone.IsDataLabel = false;
            this.lblPhone.Location = new Point(253, 98);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Required = false;
            this.lblPhone.Size = new Size(41, 13);
            this.lblPhone.TabIndex = 16;
            this.lblPhone.Text = "Phone:";
            // 
            // cboCountry
            // 
            this.cboCountry.AssociatedLabel = this.lblCountry;
            this.cboCountry.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboCountry.FormattingEnabled = true;
            this.cboCountry.IsDirty = false;
            this.cboCountry.Location = new Point(77, 95);
            this.cboCountry.Name = "cboCountry";
            this.cboCountry.Required = true;
            this.cboCountry.Size = new Size(161, 21);
            this.cboCountry.TabIndex = 15;
            // 
            // lblCountry
            // 
            this.lblCountry.AssociatedLabel = null;
            this.lblCountry.AutoSize = true;
            this.lblCountry.IsDataLabel = false;
            this.lblCountry.Location = new Point(11, 98);
            this.lblCountry.Name = "lblCountry";
            this.lblCountry.Required = false;
            this.lblCountry.Size = new Size(46, 13);
            this.lblCountry.TabIndex = 14;
            this.lblCountry.Text = "Country:";
            // 
            // txtZip
            // 
            this.txtZip.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtZip.AssociatedLabel = this.lblZip;
            this.txtZip.HiddenText = "";
            this.txtZip.IsDirty = false;
            this.txtZip.Location = new Point(558, 70);
            this.txtZip.MaskString = "#####-####";
            this.txtZip.Name = "txtZip";
            this.txtZip.Required = true;
            this.txtZip.ShowCutCopyPasteContextMenu = false;
            this.txtZip.Size = new Size(161, 19);
            this.txtZip.TabIndex = 13;
            this.txtZip.Type = NMaskedTextBox.MaskType.Custom;
            this.txtZip.UnderlineYOffset = 0;
            // 
            // lblZip
            // 
            this.lblZip.AssociatedLabel = null;
            this.lblZip.AutoSize = true;
            this.lblZip.IsDataLabel = false;
            this.lblZip.Location = new Point(498, 73);
            this.lblZip.Name = "lblZip";
            this.lblZip.Required = false;
            this.lblZip.Size = new Size(25, 13);
            this.lblZip.TabIndex = 12;
            this.lblZip.Text = "Zip:";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtCity.AssociatedLabel = this.lblCity;
            this.txtCity.HiddenText = "";
            this.txtCity.IsDirty = false;
            this.txtCity.Location = new Point(77, 70);
            this.txtCity.Name = "txtCity";
            this.txtCity.Required = true;
            this.txtCity.ShowCutCopyPasteContextMenu = false;
            this.txtCity.Size = new Size(161, 19);
            this.txtCity.TabIndex = 9;
            this.txtCity.TextBoxType = NSimpleTextBox.Type.Normal;
            this.txtCity.UnderlineYOffset = 0;
            // 
            // lblCity
            // 
            this.lblCity.AssociatedLabel = null;
            this.lblCity.AutoSize = true;
            this.lblCity.IsDataLabel = false;
            this.lblCity.Location = new Point(11, 73);
            this.lblCity.Name = "lblCity";
            this.lblCity.Required = false;
            this.lblCity.Size = new Size(27, 13);
            this.lblCity.TabIndex = 8;
            this.lblCity.Text = "City:";
            // 
            // txtStreetAddress
            // 
            this.txtStreetAddress.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtStreetAddress.AssociatedLabel = this.lblAddress;
            this.txtStreetAddress.HiddenText = "";
            this.txtStreetAddress.IsDirty = false;
            this.txtStreetAddress.Location = new Point(77, 45);
            this.txtStreetAddress.Name = "txtStreetAddress";
            this.txtStreetAddress.Required = true;
            this.txtStreetAddress.ShowCutCopyPasteContextMenu = false;
            this.txtStreetAddress.Size = new Size(642, 19);
            this.txtStreetAddress.TabIndex = 7;
            this.txtStreetAddress.TextBoxType = NSimpleTextBox.Type.Normal;
            this.txtStreetAddress.UnderlineYOffset = 0;
            // 
            // lblAddress
            // 
            this.lblAddress.AssociatedLabel = null;
            this.lblAddress.AutoSize = true;
            this.lblAddress.IsDataLabel = false;
            this.lblAddress.Location = new Point(11, 48);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Required = false;
            this.lblAddress.Size = new Size(48, 13);
            this.lblAddress.TabIndex = 6;
            this.lblAddress.Text = "Address:";
            // 
            // txtCompany
            // 
            this.txtCompany.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtCompany.AssociatedLabel = null;
            this.txtCompany.HiddenText = "";
            this.txtCompany.IsDirty = false;
            this.txtCompany.Location = new Point(558, 20);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Required = false;
            this.txtCompany.ShowCutCopyPasteContextMenu = false;
            this.txtCompany.Size = new Size(161, 19);
            this.txtCompany.TabIndex = 5;
            this.txtCompany.TextBoxType = NSimpleTextBox.Type.Normal;
            this.txtCompany.UnderlineYOffset = 0;
            // 
            // lblCompany
            // 
            this.lblCompany.AssociatedLabel = null;
            this.lblCompany.AutoSize = true;
            this.lblCompany.IsDataLabel = false;
            this.lblCompany.Location = new Point(498, 23);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Required = false;
            this.lblCompany.Size = new Size(54, 13);
            this.lblCompany.TabIndex = 4;
            this.lblCompany.Text = "Company:";
            // 
            // txtLastName
            // 
            this.txtLastName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtLastName.AssociatedLabel = this.lblLastName;
            this.txtLastName.HiddenText = "";
            this.txtLastName.IsDirty = false;
            this.txtLastName.Location = new Point(320, 20);
            this.txtLastName.Name = "txtLastName";
            this.txtLastName.Required = true;
            this.txtLastName.ShowCutCopyPasteContextMenu = false;
            this.txtLastName.Size = new Size(161, 19);
            this.txtLastName.TabIndex = 3;
            this.txtLastName.TextBoxType = NSimpleTextBox.Type.Normal;
            this.txtLastName.UnderlineYOffset = 0;
            // 
            // lblLastName
            // 
            this.lblLastName.AssociatedLabel = null;
            this.lblLastName.AutoSize = true;
            this.lblLastName.IsDataLabel = false;
            this.lblLastName.Location = new Point(253, 23);
            this.lblLastName.Name = "lblLastName";
            this.lblLastName.Required = false;
            this.lblLastName.Size = new Size(61, 13);
            this.lblLastName.TabIndex = 2;
            this.lblLastName.Text = "Last Name:";
            // 
            // txtFirstName
            // 
            this.txtFirstName.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtFirstName.AssociatedLabel = this.lblFirstName;
            this.txtFirstName.HiddenText = "";
            this.txtFirstName.IsDirty = false;
            this.txtFirstName.Location = new Point(77, 20);
            this.txtFirstName.Name = "txtFirstName";
            this.txtFirstName.Required = true;
            this.txtFirstName.ShowCutCopyPasteContextMenu = false;
            this.txtFirstName.Size = new Size(161, 19);
            this.txtFirstName.TabIndex = 1;
            this.txtFirstName.TextBoxType = NSimpleTextBox.Type.Normal;
            this.txtFirstName.UnderlineYOffset = 0;
            // 
            // lblFirstName
            // 
            this.lblFirstName.AssociatedLabel = null;
            this.lblFirstName.AutoSize = true;
            this.lblFirstName.IsDataLabel = false;
            this.lblFirstName.Location = new Point(11, 23);
            this.lblFirstName.Name = "lblFirstName";
            this.lblFirstName.Required = false;
            this.lblFirstName.Size = new Size(60, 13);
            this.lblFirstName.TabIndex = 0;
            this.lblFirstName.Text = "First Name:";
            // 
            // tabPaymentMethod
            // 
            this.tabPaymentMethod.Controls.Add(this.txtCardNumber);
            this.tabPaymentMethod.Controls.Add(this.lblDateDesc);
            this.tabPaymentMethod.Controls.Add(this.cboPaymentMethod);
            this.tabPaymentMethod.Controls.Add(this.lblPaymentMethod);
            this.tabPaymentMethod.Controls.Add(this.txtCCVNumber);
            this.tabPaymentMethod.Controls.Add(this.lblCCv);
            this.tabPaymentMethod.Controls.Add(this.txtExpirationDate);
            this.tabPaymentMethod.Controls.Add(this.lblExpiration);
            this.tabPaymentMethod.Controls.Add(this.lblCardNumber);
            this.tabPaymentMethod.Location = new Point(4, 22);
            this.tabPaymentMethod.Name = "tabPaymentMethod";
            this.tabPaymentMethod.Size = new Size(733, 158);
            this.tabPaymentMethod.TabIndex = 2;
            this.tabPaymentMethod.Text = "Payment Method";
            this.tabPaymentMethod.UseVisualStyleBackColor = true;
            // 
            // txtCardNumber
            // 
            this.txtCardNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtCardNumber.AssociatedLabel = this.lblCardNumber;
            this.txtCardNumber.HiddenText = "";
            this.txtCardNumber.IsDirty = false;
            this.txtCardNumber.Location = new Point(101, 47);
            this.txtCardNumber.MaskString = "###################";
            this.txtCardNumber.Name = "txtCardNumber";
            this.txtCardNumber.Required = true;
            this.txtCardNumber.ShowCutCopyPasteContextMenu = false;
            this.txtCardNumber.Size = new Size(221, 19);
            this.txtCardNumber.TabIndex = 3;
            this.txtCardNumber.Type = NMaskedTextBox.MaskType.Custom;
            this.txtCardNumber.UnderlineYOffset = 0;
            // 
            // lblCardNumber
            // 
            this.lblCardNumber.AssociatedLabel = null;
            this.lblCardNumber.AutoSize = true;
            this.lblCardNumber.IsDataLabel = false;
            this.lblCardNumber.Location = new Point(3, 50);
            this.lblCardNumber.Name = "lblCardNumber";
            this.lblCardNumber.Required = false;
            this.lblCardNumber.Size = new Size(72, 13);
            this.lblCardNumber.TabIndex = 2;
            this.lblCardNumber.Text = "Card Number:";
            // 
            // lblDateDesc
            // 
            this.lblDateDesc.AssociatedLabel = null;
            this.lblDateDesc.AutoSize = true;
            this.lblDateDesc.IsDataLabel = false;
            this.lblDateDesc.Location = new Point(170, 77);
            this.lblDateDesc.Name = "lblDateDesc";
            this.lblDateDesc.Required = false;
            this.lblDateDesc.Size = new Size(62, 13);
            this.lblDateDesc.TabIndex = 6;
            this.lblDateDesc.Text = "(YYYY-MM)";
            // 
            // cboPaymentMethod
            // 
            this.cboPaymentMethod.AssociatedLabel = this.lblPaymentMethod;
            this.cboPaymentMethod.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPaymentMethod.FormattingEnabled = true;
            this.cboPaymentMethod.IsDirty = false;
            this.cboPaymentMethod.Location = new Point(101, 20);
            this.cboPaymentMethod.Name = "cboPaymentMethod";
            this.cboPaymentMethod.Required = true;
            this.cboPaymentMethod.Size = new Size(221, 21);
            this.cboPaymentMethod.TabIndex = 1;
            // 
            // lblPaymentMethod
            // 
            this.lblPaymentMethod.AssociatedLabel = null;
            this.lblPaymentMethod.ImeMode = ImeMode.NoControl;
            this.lblPaymentMethod.IsDataLabel = false;
            this.lblPaymentMethod.Location = new Point(3, 23);
            this.lblPaymentMethod.Name = "lblPaymentMethod";
            this.lblPaymentMethod.Required = false;
            this.lblPaymentMethod.Size = new Size(103, 23);
            this.lblPaymentMethod.TabIndex = 0;
            this.lblPaymentMethod.Text = "Payment Method:";
            // 
            // txtCCVNumber
            // 
            this.txtCCVNumber.AllowNegative = false;
            this.txtCCVNumber.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtCCVNumber.AssociatedLabel = this.lblCCv;
            this.txtCCVNumber.ForceDecimals = false;
            this.txtCCVNumber.HiddenText = "";
            this.txtCCVNumber.IsDirty = false;
            this.txtCCVNumber.Location = new Point(101, 103);
            this.txtCCVNumber.MaxLength = 5;
            this.txtCCVNumber.MaxValue = 2147483647D;
            this.txtCCVNumber.MinValue = 0D;
            this.txtCCVNumber.Name = "txtCCVNumber";
            this.txtCCVNumber.NumberOfDecimalDigits = 2;
            this.txtCCVNumber.NumericTextBoxType = NNumericTextBox.NumType.Integer;
            this.txtCCVNumber.Required = true;
            this.txtCCVNumber.ShowCutCopyPasteContextMenu = false;
            this.txtCCVNumber.Size = new Size(60, 19);
            this.txtCCVNumber.TabIndex = 8;
            this.txtCCVNumber.UnderlineYOffset = 0;
            // 
            // lblCCv
            // 
            this.lblCCv.AssociatedLabel = null;
            this.lblCCv.AutoSize = true;
            this.lblCCv.IsDataLabel = false;
            this.lblCCv.Location = new Point(3, 104);
            this.lblCCv.Name = "lblCCv";
            this.lblCCv.Required = false;
            this.lblCCv.Size = new Size(31, 13);
            this.lblCCv.TabIndex = 7;
            this.lblCCv.Text = "CCV:";
            // 
            // txtExpirationDate
            // 
            this.txtExpirationDate.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            this.txtExpirationDate.AssociatedLabel = this.lblExpiration;
            this.txtExpirationDate.HiddenText = "";
            this.txtExpirationDate.IsDirty = false;
            this.txtExpirationDate.Location = new Point(101, 75);
            this.txtExpirationDate.MaskString = "####-##";
            this.txtExpirationDate.Name = "txtExpirationDate";
            this.txtExpirationDate.Required = true;
            this.txtExpirationDate.ShowCutCopyPasteContextMenu = false;
            this.txtExpirationDate.Size = new Size(60, 19);
            this.txtExpirationDate.TabIndex = 5;
            this.txtExpirationDate.Type = NMaskedTextBox.MaskType.Custom;
            this.txtExpirationDate.UnderlineYOffset = 0;
            // 
            // lblExpiration
            // 
            this.lblExpiration.AssociatedLabel = null;
            this.lblExpiration.AutoSize = true;
            this.lblExpiration.IsDataLabel = false;
            this.lblExpiration.Location = new Point(3, 77);
            this.lblExpiration.Name = "lblExpiration";
            this.lblExpiration.Required = false;
            this.lblExpiration.Size = new Size(82, 13);
            this.lblExpiration.TabIndex = 4;
            this.lblExpiration.Text = "Expiration Date:";
            // 
            // nPanel4
            // 
            this.nPanel4.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.nPanel4.AssociatedLabel = null;
            this.nPanel4.BackColor = Color.Transparent;
            this.nPanel4.CanGrowHorizontally = false;
            this.nPanel4.CanGrowVertically = false;
            this.nPanel4.Controls.Add(this.lblCustomerProfileStatus);
            this.nPanel4.Controls.Add(this.btnCustomerProfile);
            this.nPanel4.Controls.Add(this.btnDelete);
            this.nPanel4.Controls.Add(this.btnEdit);
            this.nPanel4.Controls.Add(this.btnAdd);
            this.nPanel4.FixedHeight = 0D;
            this.nPanel4.FixedWidth = 0D;
            this.nPanel4.HeightFactor = 1D;
            this.nPanel4.Location = new Point(3, 192);
            this.nPanel4.Name = "nPanel4";
            this.nPanel4.Required = false;
            this.nPanel4.Size = new Size(758, 33);
            this.nPanel4.TabIndex = 1;
            this.nPanel4.WidthFactor = 1D;
            // 
            // lblCustomerProfileStatus
            // 
            this.lblCustomerProfileStatus.AssociatedLabel = null;
            this.lblCustomerProfileStatus.AutoSize = true;
            this.lblCustomerProfileStatus.ForeColor = Color.Firebrick;
            this.lblCustomerProfileStatus.IsDataLabel = false;
            this.lblCustomerProfileStatus.Location = new Point(500, 11);
            this.lblCustomerProfileStatus.Name = "lblCustomerProfileStatus";
            this.lblCustomerProfileStatus.Required = false;
            this.lblCustomerProfileStatus.Size = new Size(127, 13);
            this.lblCustomerProfileStatus.TabIndex = 4;
            this.lblCustomerProfileStatus.Text = "Customer Profile Inactive!";
            this.mainToolTip.SetToolTip(this.lblCustomerProfileStatus, "A customer must have an enabled profile \r\nin order to set up new credit cards, edit existing\r\ncards, charge or refund existing credit cards. ");
            // 
            // btnCustomerProfile
            // 
            this.btnCustomerProfile.AssociatedLabel = null;
            this.btnCustomerProfile.AssociatedMenuName = null;
            this.btnCustomerProfile.ButtonFunction = NButton.ButtonType.Normal;
            this.btnCustomerProfile.FlatStyle = FlatStyle.System;
            this.btnCustomerProfile.Location = new Point(640, 6);
            this.btnCustomerProfile.Name = "btnCustomerProfile";
            this.btnCustomerProfile.Required = false;
            this.btnCustomerProfile.Size = new Size(110, 23);
            this.btnCustomerProfile.TabIndex = 3;
            this.btnCustomerProfile.Text = "Customer Profile";
            this.btnCustomerProfile.UseVisualStyleBackColor = true;
            this.btnCustomerProfile.Click += new EventHandler(this.btnCustomerProfile_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AssociatedLabel = null;
            this.btnDelete.AssociatedMenuName = null;
            this.btnDelete.ButtonFunction = NButton.ButtonType.Normal;
            this.btnDelete.FlatStyle = FlatStyle.System;
            this.btnDelete.Location = new Point(161, 6);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Required = false;
            this.btnDelete.Size = new Size(75, 23);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = NButton.ButtonType.Normal;
            this.btnEdit.FlatStyle = FlatStyle.System;
            this.btnEdit.Location = new Point(80, 6);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new Size(75, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.AssociatedLabel = null;
            this.btnAdd.AssociatedMenuName = null;
            this.btnAdd.ButtonFunction = NButton.ButtonType.Normal;
            this.btnAdd.FlatStyle = FlatStyle.System;
            this.btnAdd.Location = new Point(0, 6);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Required = false;
            this.btnAdd.Size = new Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "New";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // grdPaymentProfiles
            // 
            this.grdPaymentProfiles.AllowCellNavigation = false;
            this.grdPaymentProfiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grdPaymentProfiles.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grdPaymentProfiles.DataRowTemplate = this.dataRowTemplate1;
            this.grdPaymentProfiles.FixedColumnSplitter.Visible = false;
            this.grdPaymentProfiles.FixedHeaderRows.Add(this.columnManagerRow1);
            this.grdPaymentProfiles.Location = new Point(3, 19);
            this.grdPaymentProfiles.Name = "grdPaymentProfiles";
            this.grdPaymentProfiles.ReadOnly = true;
            this.grdPaymentProfiles.RowSelectorPane.Visible = false;
            this.grdPaymentProfiles.SelectionBackColor = Color.SteelBlue;
            this.grdPaymentProfiles.SelectionMode = SelectionMode.One;
            this.grdPaymentProfiles.Size = new Size(758, 167);
            this.grdPaymentProfiles.TabIndex = 0;
            this.grdPaymentProfiles.UIStyle = (Xceed.UI.UIStyle)1;
            this.grdPaymentProfiles.SelectedRowsChanged += new EventHandler(this.grdPaymentProfiles_SelectedRowsChanged);
            // 
            // ElectronicPaymentInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "ElectronicPaymentInfo";
            this.pnlMain.ResumeLayout(false);
            this.nPanel2.ResumeLayout(false);
            this.nPanel3.ResumeLayout(false);
            this.nGroupBox1.ResumeLayout(false);
            this.pnlDetails.ResumeLayout(false);
            this.nTabControl1.ResumeLayout(false);
            this.tabBillingInfo.ResumeLayout(false);
            this.tabBillingInfo.PerformLayout();
            this.tabPaymentMethod.ResumeLayout(false);
            this.tabPaymentMethod.PerformLayout();
            this.nPanel4.ResumeLayout(false);
            this.nPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdPaymentProfiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);
        }

        #region Helpers

        /// <summary>
        /// The profile state that drives which buttons are enabled in Read mode.
        /// </summary>
        private enum CustomerProfileState
        {
            /// <summary>
            /// The profile exists and is Active. This is the only state that allows Add, Edit and
            /// Delete.
            /// </summary>
            profileEnabled,
            /// <summary>
            /// The profile exists but Active is false. SetFormState then keeps Add, Edit and Delete
            /// off, and the label reads disabled.
            /// </summary>
            profileDisabled,
            /// <summary>
            /// There is no customer profile for the patient, or the lookup failed.
            /// </summary>
            noProfile
        }
        #endregion Helpers

        /// <summary>
        /// This handler is subscribed to the tooltip's Popup event in InitializeComponent. It has
        /// an empty body and changes nothing when a tooltip pops up.
        /// </summary>
        private void mainToolTip_Popup(object sender, PopupEventArgs e)
        {

        }
        #endregion Methods
    }
}
