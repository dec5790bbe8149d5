/*
 * Shows one patient's customer profile on the credit-card payment service in a small dialog and
 * lets the user create, edit or delete it. The constructor stores the patient ids, builds the
 * controls, then fetches the profile. The service reply picks the opening mode (view, new or
 * locked), and FillFields copies the profile into the controls or makes a blank one. SetFormState
 * maps each mode to button captions, enabled fields and dialog results, and the formState field it
 * writes decides what the Save/Delete and Close buttons do. Every service call blocks the UI
 * thread until the wrapper returns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing;
using Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing.Responses;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Forms;

namespace Solsalio.Client
{
    /// <summary>
    /// CustomerProfileForm
    /// </summary>
    public class CustomerProfileForm : System.Windows.Forms.Form
    {
        #region Declarations

        #region Public Fields

        /// <summary>
        /// sdi form
        /// </summary>
        public SdiForm MainSDIForm;

        /// <summary>
        /// Profile Information for customer,
        /// or null if no profile exists.
        /// </summary>
        public CustomerProfile profile;
        #endregion

        #region Private Fields

        /// <summary>
        /// class name
        /// </summary>
        private string CLASS_NAME = "CustomerProfileForm";
        /// <summary>
        /// Current mode of the dialog, written by SetFormState. btnSaveDelete_Click reads it to
        /// choose between delete and save, SaveData reads it to choose between create and update,
        /// and btnClose_Click reads it to choose between leaving edit mode and closing.
        /// </summary>
        private FormState formState;

        /// <summary>
        /// Modes the dialog can be in. Each one has its own branch in SetFormState that sets button
        /// text, enabled controls and the close button's dialog result.
        /// </summary>
        private enum FormState
        {
            editProfile,
            newProfile,
            viewProfile,
            locked
        }

        /// <summary>
        /// other validation errors
        /// </summary>
        private List<string> otherValidationErrors = new List<string>();
        /// <summary>
        /// Set by ValidateDetails and read by SaveData. It is false when the email or description
        /// box was left empty, which adds "Missing Required Fields" to the message.
        /// </summary>
        private bool requiredFieldsValid;
        /// <summary>
        /// Validation text built by SaveData from requiredFieldsValid and otherValidationErrors. It
        /// is reset to empty at the start of each ValidateDetails call so messages do not pile up
        /// across clicks.
        /// </summary>
        private string validationMsg = "";

        /// <summary>
        /// Patient key used to look up the profile. SaveData copies it into the profile's ClientId
        /// before create or update.
        /// </summary>
        private int patientId;
        /// <summary>
        /// Shown as the customer id and written into MerchantCustomerID when FillFields builds a
        /// new profile.
        /// </summary>
        private string patientDisplayId;
        #endregion
        #endregion

        #region Constructors

        /// <summary>
        /// Just added for design viewing
        /// </summary>
        /// <param name="mainSdiForm"></param>
        public CustomerProfileForm(SdiForm mainSdiForm)
        {

        }

        /// <summary>
        /// Constructor for creating the profile object linked to the corresponding patient profile
        /// </summary>
        /// <param name="mainSdiForm"></param>
        /// <param name="patientId"></param>
        /// <param name="displayId"></param>
        public CustomerProfileForm(SdiForm mainSdiForm, int patientId, string displayId)
        {
            // Name pushed onto a TortaraException's call stack, or passed when an other exception
            // is wrapped, so that errors can be traced to this constructor.
            string methodName = "CustomerProfileForm";
            try
            {
                this.patientId = patientId;
                this.patientDisplayId = displayId;
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                throw nle;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

            // Initialize must run first. It creates the controls and sets MainSDIForm, and
            // RetrieveProfileInformation needs both: MainSDIForm.Server for the service call, and
            // the controls for SetFormState and FillFields.
            Initialize(mainSdiForm);
            RetrieveProfileInformation(patientId);
        }

        /// <summary>
        /// Attempts to retrieve customer profile information from authorize.net.
        /// If the retrieval fails, we assume that the profile doesn't exist, and create a new one
        /// </summary>
        /// <param name="patientId"></param>
        private void RetrieveProfileInformation(int patientId)
        {
            try
            {
                // Task.Run puts the wrapper call on a thread-pool thread, and .Result blocks this
                // thread until it finishes. A failure comes back wrapped in an AggregateException
                // and lands in the catch below.
                CustomerProfileResponse response = System.Threading.Tasks.Task.Run(() => 
                    CreditCardPaymentProcessingServiceWrapper.GetCustomerProfileByClientId(MainSDIForm.Server, patientId)).Result;

                // A null response leaves profile null. FillFields then builds a blank profile and
                // switches to new mode.
                if (response != null)
                {
                    // This code is taken to mean no record exists for the id. profile stays null,
                    // so FillFields still creates the blank profile afterwards.
                    if (response.ErrorCode == "E00040")
                    {
                        //record doesn't exist for this ID
                        SetFormState(FormState.newProfile);
                    }
                    else if (response.ErrorCode.Length > 0)
                    {
                        // Any other non-empty error code is shown to the user, and the form is
                        // locked so that nothing can be saved or deleted.
                        DisplayAuthnetError(response);
                        SetFormState(FormState.locked);
                    }
                    else
                    {
                        // profile must be set before SetFormState(viewProfile), because that
                        // branch reads profile.CustomerProfileID to choose the close button's
                        // dialog result.
                        profile = response.CustomerProfile;
                        SetFormState(FormState.viewProfile);
                    }
                }
                else
                {
                    profile = null;
                }

                // Runs for every outcome above, so the controls always reflect profile, or the
                // blank profile FillFields creates when profile is null.
                FillFields();
            }
            catch (Exception ex)
            {
                // Errors here are shown as full exception text and then swallowed, so the
                // constructor still finishes and the form can still be displayed.
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Standard popup for displaying a response error 
        /// </summary>
        /// <param name="response"></param>
        private void DisplayAuthnetError(CustomerProfileResponse response)
        {
            string methodName = "";
            try
            {
                // Combines the response's error code and error text into one message box on
                // separate lines. The same popup is used by retrieve, update and delete.
                MessageBox.Show("Error From authorize.net service " + Environment.NewLine +
                            "Error Code:" + response.ErrorCode + Environment.NewLine +
                            "Error Message:" + response.ErrorText);
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                throw nle;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Initialize the form
        /// </summary>
        private void Initialize(SdiForm mainSdiForm)
        {
            string methodName = "Initialize";
            try
            {
                // Builds and lays out every control. It has to run before any method here touches
                // a control, and the constructor guarantees this by calling Initialize first.
                InitializeComponent();

                this.MainSDIForm = mainSdiForm;
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                throw nle;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Validates the details entered


        /// </summary>
        /// <returns></returns>
        private bool ValidateDetails()
        {
            string methodName = "ValidateDetails";
            try
            {
                // Clears the results of any earlier check first: label text, red captions, flags
                // and the message list. Without this, old errors would still show after the user
                // corrects them.
                lblValidationErrors.Text = "";
                lblEmail.ForeColor = Color.Empty;
                lblDescription.ForeColor = Color.Empty;
                requiredFieldsValid = true;
                lblValidationErrors.Visible = false;
                otherValidationErrors.Clear();
                validationMsg = "";

                bool valid = true;

                // An empty email only marks a missing required field. The format check runs only
                // on non-empty text, so an empty box never reaches IsValidEmail.
                if (this.txtEmail.Text.Length <= 0)
                {
                    valid = false;
                    lblEmail.ForeColor = Color.FromName("Firebrick");
                    requiredFieldsValid = false;
                }
                else if (!IsValidEmail(this.txtEmail.Text))
                {
                    valid = false;
                    lblEmail.ForeColor = Color.FromName("Firebrick");
                    // Each format problem adds its own message. Example: a filled description with
                    // email "abc" gives only "Invalid Email Address".
                    otherValidationErrors.Add("Invalid Email Address");
                }

                // Checked separately from the email, so both captions can turn red in one pass.
                // For example, both boxes empty gives one "Missing Required Fields" message with
                // two red labels.
                if (this.txtDescription.Text.Length <= 0)
                {
                    valid = false;
                    lblDescription.ForeColor = Color.FromName("Firebrick");
                    requiredFieldsValid = false;
                }

                return valid;
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                throw nle;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// Checks that an email address parses as a mail address
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        private bool IsValidEmail(string email)
        {
            string methodName = "IsValidEmail";
            try
            {
                System.Net.Mail.MailAddress addr = new System.Net.Mail.MailAddress(email);
                return addr.Address == email;
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                throw nle;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (FormatException)
            {
                // An unparsable address is a validation result, not an error, so it returns false
                // here. This catch is placed before the general catch that would otherwise wrap
                // it.
                return false;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

        }

        private void SetFormState(FormState state)
        {
            string methodName = "SetFormState";
            try
            {
                // Each case sets the controls for one mode. The state passed in becomes formState,
                // except in the locked case, which leaves formState as it was.
                switch (state)
                {
                    case FormState.viewProfile:
                        // In view mode the fields are read-only. Enter presses Close, and the
                        // Save/Delete button becomes Delete.
                        this.AcceptButton = this.btnClose;
                        formState = FormState.viewProfile;
                        btnEdit.Visible = true;
                        btnEdit.Enabled = true;
                        btnSaveDelete.Enabled = true;
                        btnSaveDelete.Text = "Delete";
                        btnClose.Text = "Close";
                        txtEmail.Enabled = false;
                        txtDescription.Enabled = false;
                        chkEnabled.Enabled = false;

                        // Lets the caller tell from the dialog result whether a saved profile
                        // exists. For example, after a create returns ID 42 and the form switches
                        // to view mode, Close returns OK; a profile with ID 0 returns Cancel.
                        if (profile.CustomerProfileID > 0)
                            btnClose.DialogResult = DialogResult.OK;
                        else
                            btnClose.DialogResult = DialogResult.Cancel;

                        break;
                    // New and edit modes set the controls the same way: editable fields, Save, and
                    // a Cancel button with DialogResult.None, so that btnClose_Click decides
                    // whether the form closes.
                    case FormState.newProfile:
                        formState = FormState.newProfile;
                        btnEdit.Enabled = false;
                        btnEdit.Visible = false;
                        btnSaveDelete.Enabled = true;
                        btnSaveDelete.Text = "Save";
                        btnClose.Text = "Cancel";
                        this.txtEmail.Enabled = true;
                        txtDescription.Enabled = true;
                        chkEnabled.Enabled = true;
                        btnClose.DialogResult = DialogResult.None;
                        this.AcceptButton = this.btnSaveDelete;

                        break;

                    case FormState.editProfile:
                        formState = FormState.editProfile;
                        btnEdit.Enabled = false;
                        btnEdit.Visible = false;
                        btnSaveDelete.Enabled = true;
                        btnSaveDelete.Text = "Save";
                        btnClose.Text = "Cancel";
                        txtDescription.Enabled = true;
                        txtEmail.Enabled = true;
                        chkEnabled.Enabled = true;

                        btnClose.DialogResult = DialogResult.None;
                        this.AcceptButton = this.btnSaveDelete;

                        break;
                    // Disabling the group box disables every input inside it at once. Close stays
                    // enabled with Cancel as the only way out.
                    case FormState.locked:
                        grpCustomerProfile.Enabled = false;
                        btnClose.DialogResult = DialogResult.Cancel;
                        btnClose.Enabled = true;
                        btnEdit.Enabled = false;
                        btnSaveDelete.Enabled = false;
                        break;

                }
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                throw nle;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }
        }

        /// <summary>
        /// populates the fields on the form.
        /// If profile is null, make new profile
        /// </summary>
        private void FillFields()
        {
            string methodName = "FillFields";
            try
            {
                // A profile from the service is copied into the controls, and ?? "" shows an empty
                // box for any null property.
                if (profile != null)
                {
                    lblMerchantId.Text = (profile.MerchantCustomerID?.ToString() ?? "");
                    txtEmail.Text = profile.Email?.ToString() ?? "";
                    txtDescription.Text = profile.Description?.ToString() ?? "";
                    chkEnabled.Checked = profile.Active;
                }
                else
                {
                    
                    // No profile exists, so a blank one is created. It is tagged with the
                    // patient's display id as its merchant customer id, which is what SaveData
                    // sends on create.
                    profile = new CustomerProfile();
                    profile.MerchantCustomerID = this.patientDisplayId;
                    lblMerchantId.Text = this.patientDisplayId;
                    txtEmail.Text = "";
                    txtDescription.Text = "";
                    chkEnabled.Checked = true;
                    // Forces new mode even if the caller set a different one, because the form now
                    // holds an unsaved blank profile.
                    SetFormState(FormState.newProfile);
                }
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                throw nle;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, methodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex);
            }

        }

        /// <summary>
        /// Validates the data and saves the profile to the payment service.
        /// </summary>
        private void SaveData()
        {
            try
            {
                // Nothing is sent to the service unless ValidateDetails passes. Otherwise the else
                // branch builds the error line.
                if (ValidateDetails())
                {
                    CustomerProfileResponse profileResponse;
                    profile.Email = this.txtEmail.Text;
                    profile.Description = this.txtDescription.Text;
                    // Active is always sent as true; the checkbox value is not read here.
                    profile.Active = true;
                    profile.ClientId = this.patientId;


                    // Only new and edit modes reach this point, because in view mode the same
                    // button routes to DeleteProfile instead.
                    if (formState == FormState.newProfile)
                    {
                        profileResponse = System.Threading.Tasks.Task.Run(() => 
                            CreditCardPaymentProcessingServiceWrapper.CreateCustomerProfile(MainSDIForm.Server, profile)).Result;
                        // The ID assigned by the service is copied into the local profile.
                        // SetFormState(viewProfile) then sees an ID above zero and gives Close the
                        // OK result.
                        profile.CustomerProfileID = profileResponse.CustomerProfile.CustomerProfileID;
                        SetFormState(FormState.viewProfile);

                    }
                    else if (formState == FormState.editProfile)
                    {
                        profileResponse = System.Threading.Tasks.Task.Run(() => 
                            CreditCardPaymentProcessingServiceWrapper.UpdateCustomerProfile(MainSDIForm.Server, profile)).Result;
                        // If the update fails, the error is shown and the form stays in edit mode,
                        // so the user can correct the input and save again.
                        if (!string.IsNullOrEmpty(profileResponse.ErrorCode))
                        {
                            DisplayAuthnetError(profileResponse);
                            return;
                        }
                        SetFormState(FormState.viewProfile);
                        this.AcceptButton = btnClose;
                    }

                    // Repaints the form after the mode change.
                    Refresh();
                }
                else
                {
                    if (!requiredFieldsValid)
                    {
                        // The required-field message comes first, then each other message joined
                        // by ", ". For example: "Missing Required Fields, Invalid Email Address".
                        validationMsg += "Missing Required Fields";

                    }
                    if (otherValidationErrors.Count > 0)
                    {
                        foreach (string message in otherValidationErrors)
                        {
                            // A separator is added only when text is already present, so a lone
                            // format error has no leading comma.
                            if (validationMsg.Length > 0)
                            {
                                validationMsg += ", ";
                            }
                            validationMsg += message;
                        }
                    }
                    lblValidationErrors.Visible = true;
                    lblValidationErrors.Text = validationMsg;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Deletes the current profile and clears the details
        /// </summary>
        private void DeleteProfile()
        {
            try
            {
                // Nothing is deleted unless the user answers Yes. Any other answer leaves the
                // profile and the form unchanged.
                if (MessageBox.Show("Deleting a customer profile is irreversible. If you proceed, all profile " +
                                        "information AND all credit card information will be deleted from the electronic payment service permanently. " +
                                        "This cannot be undone. " + Environment.NewLine + Environment.NewLine +
                                        "Are you sure you want to proceed?", "Delete Customer Profile", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                {
                    // An error in the delete response is shown as the update's is, and the profile
                    // and form stay as they were.
                    CustomerProfileResponse deleteResponse = System.Threading.Tasks.Task.Run(() => 
                        CreditCardPaymentProcessingServiceWrapper.DeleteCustomerProfile(MainSDIForm.Server, profile)).Result;
                    if (!string.IsNullOrEmpty(deleteResponse.ErrorCode))
                    {
                        DisplayAuthnetError(deleteResponse);
                        return;
                    }
                    // After a successful delete, profile is cleared and the dialog closes with OK,
                    // so the caller can reload the patient's profile state.
                    profile = null;
                    MessageBox.Show("The customer profile for this patient has been deleted.", "Customer Profile Deleted", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.DialogResult = DialogResult.OK;
                    Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnClose_Click";
            try
            {
                
                // From new mode the form is switched to view mode first. formState is then no
                // longer editProfile, so the check below closes the form.
                switch (formState)
                {
                    case FormState.newProfile:
                        SetFormState(FormState.viewProfile);
                        break;
                    case FormState.editProfile:
                        break;
                    case FormState.viewProfile:
                        break;

                }
                // In edit mode, Close acts as Cancel. It goes back to view mode and the dialog
                // stays open.
                if (formState == FormState.editProfile)
                {
                    SetFormState(FormState.viewProfile);
                }
                else
                {
                    this.Close();
                }
            }
            catch (TortaraException nle)
            {
                // This is the top of a UI event, so errors are shown to the user here rather than
                // rethrown.
                nle.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nle);

            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }

        private void btnSaveDelete_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnSaveDelete_Click";
            try
            {

                // The same button deletes in view mode and saves in every other mode, matching the
                // caption that SetFormState gives it.
                if (formState == FormState.viewProfile)
                {
                    //delete profile, we're in view mode
                    DeleteProfile();
                }
                else
                {
                    //save the data.
                    SaveData();
                }
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nle);

            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }

        }

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnEdit_Click";
            try
            {
                // Switching to edit mode unlocks the fields and turns the buttons into Save and
                // Cancel.
                SetFormState(FormState.editProfile);
            }
            catch (TortaraException nle)
            {
                nle.CallStack.Push(CLASS_NAME, methodName);
                Tortara.Framework.Common.Error.Show(nle);

            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, methodName, ex));
            }
        }
        #endregion

        #region Private Controls

        /// <summary>
        /// components container
        /// </summary>
        private IContainer components;

        /// <summary>
        /// btn close
        /// </summary>
        private NButton btnClose;

        /// <summary>
        /// grp customer profile
        /// </summary>
        private NGroupBox grpCustomerProfile;

        /// <summary>
        /// txt email
        /// </summary>
        private NSimpleTextBox txtEmail;

        /// <summary>
        /// btn save delete
        /// </summary>
        private NButton btnSaveDelete;

        /// <summary>
        /// lbl description
        /// </summary>
        private NLabel lblDescription;

        /// <summary>
        /// txt description
        /// </summary>
        private NSimpleTextBox txtDescription;

        /// <summary>
        /// lbl email
        /// </summary>
        private NLabel lblEmail;

        /// <summary>
        /// lbl customer mechant Id
        /// </summary>
        private NLabel lblMerchantId;

        /// <summary>
        /// lbl customer Id
        /// </summary>
        private NLabel lblCustomerId;

        /// <summary>
        /// btn edit
        /// </summary>
        private NButton btnEdit;

        /// <summary>
        /// lbl validation errors
        /// </summary>
        private NLabel lblValidationErrors;

        /// <summary>
        /// chk enabled
        /// </summary>
        private NCheckBox chkEnabled;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when Dispose is called explicitly and the container
            // exists. The base form then releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomerProfileForm));
            this.btnClose = new Tortara.Framework.Controls.NButton();
            this.grpCustomerProfile = new Tortara.Framework.Controls.NGroupBox();
            this.chkEnabled = new Tortara.Framework.Controls.NCheckBox();
            this.lblMerchantId = new Tortara.Framework.Controls.NLabel();
            this.lblCustomerId = new Tortara.Framework.Controls.NLabel();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblEmail = new Tortara.Framework.Controls.NLabel();
            this.txtEmail = new Tortara.Framework.Controls.NSimpleTextBox();
            this.btnSaveDelete = new Tortara.Framework.Controls.NButton();
            this.btnEdit = new Tortara.Framework.Controls.NButton();
            this.lblValidationErrors = new Tortara.Framework.Controls.NLabel();
            this.grpCustomerProfile.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.AssociatedLabel = null;
            this.btnClose.AssociatedMenuName = null;
            this.btnClose.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnClose.Location = new System.Drawing.Point(202, 131);
            this.btnClose.Name = "btnClose";
            this.btnClose.Required = false;
            this.btnClose.Size = new System.Drawing.Size(70, 23);
            this.btnClose.TabIndex = 13;
            this.btnClose.Text = "&Cancel";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // grpCustomerProfile
            // 
            this.grpCustomerProfile.AssociatedLabel = null;
            this.grpCustomerProfile.CanGrowHorizontally = false;
            this.grpCustomerProfile.CanGrowVertically = false;
            this.grpCustomerProfile.Controls.Add(this.chkEnabled);
            this.grpCustomerProfile.Controls.Add(this.lblMerchantId);
            this.grpCustomerProfile.Controls.Add(this.lblCustomerId);
            this.grpCustomerProfile.Controls.Add(this.lblDescription);
            this.grpCustomerProfile.Controls.Add(this.txtDescription);
            this.grpCustomerProfile.Controls.Add(this.lblEmail);
            this.grpCustomerProfile.Controls.Add(this.txtEmail);
            this.grpCustomerProfile.FixedHeight = 0D;
            this.grpCustomerProfile.FixedWidth = 0D;
            this.grpCustomerProfile.HeightFactor = 1D;
            this.grpCustomerProfile.Location = new System.Drawing.Point(10, 6);
            this.grpCustomerProfile.Name = "grpCustomerProfile";
            this.grpCustomerProfile.Required = false;
            this.grpCustomerProfile.Size = new System.Drawing.Size(262, 115);
            this.grpCustomerProfile.TabIndex = 1;
            this.grpCustomerProfile.TabStop = false;
            this.grpCustomerProfile.Text = "Profile Information";
            this.grpCustomerProfile.WidthFactor = 1D;
            // 
            // chkEnabled
            // 
            this.chkEnabled.AssociatedLabel = null;
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Checked = true;
            this.chkEnabled.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnabled.IsDirty = false;
            this.chkEnabled.Location = new System.Drawing.Point(191, 21);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Required = false;
            this.chkEnabled.Size = new System.Drawing.Size(65, 17);
            this.chkEnabled.TabIndex = 9;
            this.chkEnabled.Text = "Enabled";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.Visible = false;
            // 
            // lblMerchantId
            // 
            this.lblMerchantId.AssociatedLabel = null;
            this.lblMerchantId.AutoSize = true;
            this.lblMerchantId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMerchantId.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblMerchantId.IsDataLabel = false;
            this.lblMerchantId.Location = new System.Drawing.Point(77, 22);
            this.lblMerchantId.Name = "lblMerchantId";
            this.lblMerchantId.Required = false;
            this.lblMerchantId.Size = new System.Drawing.Size(0, 13);
            this.lblMerchantId.TabIndex = 8;
            // 
            // lblCustomerId
            // 
            this.lblCustomerId.AssociatedLabel = null;
            this.lblCustomerId.AutoSize = true;
            this.lblCustomerId.IsDataLabel = false;
            this.lblCustomerId.Location = new System.Drawing.Point(8, 22);
            this.lblCustomerId.Name = "lblCustomerId";
            this.lblCustomerId.Required = false;
            this.lblCustomerId.Size = new System.Drawing.Size(68, 13);
            this.lblCustomerId.TabIndex = 7;
            this.lblCustomerId.Text = "Customer ID:";
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.IsDataLabel = false;
            this.lblDescription.Location = new System.Drawing.Point(8, 80);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDescription.AssociatedLabel = null;
            this.txtDescription.HiddenText = "";
            this.txtDescription.HideSelection = false;
            this.txtDescription.IsDirty = false;
            this.txtDescription.Location = new System.Drawing.Point(79, 77);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = true;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(173, 20);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // lblEmail
            // 
            this.lblEmail.AssociatedLabel = null;
            this.lblEmail.AutoSize = true;
            this.lblEmail.IsDataLabel = false;
            this.lblEmail.Location = new System.Drawing.Point(8, 50);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Required = false;
            this.lblEmail.Size = new System.Drawing.Size(35, 13);
            this.lblEmail.TabIndex = 4;
            this.lblEmail.Text = "Email:";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtEmail.AssociatedLabel = null;
            this.txtEmail.HiddenText = "";
            this.txtEmail.HideSelection = false;
            this.txtEmail.IsDirty = false;
            this.txtEmail.Location = new System.Drawing.Point(79, 47);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Required = true;
            this.txtEmail.ShowCutCopyPasteContextMenu = false;
            this.txtEmail.Size = new System.Drawing.Size(173, 20);
            this.txtEmail.TabIndex = 3;
            this.txtEmail.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Normal;
            this.txtEmail.UnderlineYOffset = 0;
            // 
            // btnSaveDelete
            // 
            this.btnSaveDelete.AssociatedLabel = null;
            this.btnSaveDelete.AssociatedMenuName = null;
            this.btnSaveDelete.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnSaveDelete.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSaveDelete.Location = new System.Drawing.Point(126, 131);
            this.btnSaveDelete.Name = "btnSaveDelete";
            this.btnSaveDelete.Required = false;
            this.btnSaveDelete.Size = new System.Drawing.Size(70, 23);
            this.btnSaveDelete.TabIndex = 14;
            this.btnSaveDelete.Text = "&Save";
            this.btnSaveDelete.Click += new System.EventHandler(this.btnSaveDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.AssociatedLabel = null;
            this.btnEdit.AssociatedMenuName = null;
            this.btnEdit.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.OK;
            this.btnEdit.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnEdit.Location = new System.Drawing.Point(10, 131);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Required = false;
            this.btnEdit.Size = new System.Drawing.Size(70, 23);
            this.btnEdit.TabIndex = 15;
            this.btnEdit.Text = "&Edit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // lblValidationErrors
            // 
            this.lblValidationErrors.AssociatedLabel = null;
            this.lblValidationErrors.AutoSize = true;
            this.lblValidationErrors.ForeColor = System.Drawing.Color.Firebrick;
            this.lblValidationErrors.IsDataLabel = false;
            this.lblValidationErrors.Location = new System.Drawing.Point(10, 158);
            this.lblValidationErrors.Name = "lblValidationErrors";
            this.lblValidationErrors.Required = false;
            this.lblValidationErrors.Size = new System.Drawing.Size(0, 13);
            this.lblValidationErrors.TabIndex = 16;
            // 
            // CustomerProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.ClientSize = new System.Drawing.Size(284, 179);
            this.Controls.Add(this.lblValidationErrors);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnSaveDelete);
            this.Controls.Add(this.grpCustomerProfile);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomerProfileForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customer Profile";
            this.grpCustomerProfile.ResumeLayout(false);
            this.grpCustomerProfile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
