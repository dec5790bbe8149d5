/*
 * Collects the inputs for a prior-authorization review 278 request and writes the text that the
 * billing service builds from them to a file the user picks. The constructor fills the combos,
 * clears the fields and disables Save. A patient is loaded either when focus leaves the ID box or
 * through the search dialog. Each lookup replaces _priorAuthorizationParamsDTO and enables Save
 * only when the returned PatientId is nonzero. Save checks the required controls, copies them into
 * that same stored DTO and blocks on the service call, then passes non-empty text to SaveFile,
 * which closes the form once the file is written. Every service call is started with Task.Run and
 * waited on with Result, so the dialog does not respond while a call runs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using Solsalio.Common;
using Solsalio.Client;
using Solsalio.Integration;
using Solsalio.Controls;

using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;

using System.Drawing;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using System.IO;
using System.Threading.Tasks;
using System.Linq;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client
{
    /// <summary>
    /// Desk dialog that builds a prior-authorization review 278 request file. A patient lookup
    /// fills the DTO, Save writes the staff's choices back into it, and the billing service returns
    /// the file text. Private helpers push their frame onto the exception call stack and rethrow.
    /// Event handlers end that chain by showing the error, since nothing above them would catch it.
    /// </summary>
    public class PriorAuthRequestFileDialog : Form
    {
        /// <summary>
        /// Cancel only closes the form; it is not disabled during a lookup, so the form can be
        /// closed at any point.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnCancel;
        /// <summary>
        /// Enabled and disabled only through SaveButtonEnableDisable, and also set as the form's
        /// AcceptButton, so the Enter key is routed to it.
        /// </summary>
        private Tortara.Framework.Controls.NButton btnSave;

        /// <summary>
        /// Used as the form's Name and as the class label in every exception frame that this dialog
        /// pushes or creates.
        /// </summary>
        private const string CLASS_NAME = "PriorAuthRequestFileDialog";
        /// <summary>
        /// Supplies Server for every combo fill and service call, appObject for the user id, and
        /// the owner passed to PatientSearch.
        /// </summary>
        private MainForm MainSDIForm;
        /// <summary>
        /// Hidden by the designer; btnSave_Click shows it only after ValidateRequiredFields reports
        /// an empty required field.
        /// </summary>
        protected Tortara.Framework.Controls.NLabel lblRequired;
        private Tortara.Framework.Controls.NGroupBox gbPatientInfo;
        private Tortara.Framework.Controls.NLabel lblPatientId;
        private Tortara.Framework.Controls.NButton btnPatientSearch;
        /// <summary>
        /// Typed as a number box with upper-case casing; its Leave event runs PatientInfo_Leave,
        /// which performs a full patient lookup.
        /// </summary>
        private Tortara.Framework.Controls.NSimpleTextBox txtPatientID;
        /// <summary>
        /// Set to true just before the Close calls that follow a written file or SaveData.
        /// </summary>
        private bool closeForSave = false;
        private Tortara.Framework.Controls.NLabel lblPatientName;
        private Tortara.Framework.Controls.NLabel lblPatientNameVal;
        private Tortara.Framework.Controls.NLabel lblLOCUSLevelVal;
        private Tortara.Framework.Controls.NLabel lblLOCUSLevel;
        private Tortara.Framework.Controls.NLabel lblPrincipalDiagnosisDate;
        /// <summary>
        /// The three calendars allow null and are marked Required. The designer starts them at
        /// their minimum date, and InitializeFields then replaces that value with null.
        /// </summary>
        private Tortara.Framework.Controls.NJanusCalendar dtePrincipalDiagnosisDate;
        private Tortara.Framework.Controls.NStandardCombo cboPrincipalDiagnosisCode;
        private Tortara.Framework.Controls.NLabel lblPrincipalDiagnosis;
        private Tortara.Framework.Controls.NLabel lblPriorAuthEndDate;
        private Tortara.Framework.Controls.NLabel lblPriorAuthStartDate;
        private Tortara.Framework.Controls.NJanusCalendar dtePriorAuthEndDate;
        private Tortara.Framework.Controls.NJanusCalendar dtePriorAuthStartDate;
        private Tortara.Framework.Controls.NGroupBox gbPriorAuthFileData;
        private Tortara.Framework.Controls.NStandardCombo cboServiceTypeCode;
        private Tortara.Framework.Controls.NLabel lblServiceTypeCode;
        private Tortara.Framework.Controls.NStandardCombo cboCertificationTypeCode;
        private Tortara.Framework.Controls.NLabel lblCertificationTypeCode;
        private Tortara.Framework.Controls.NStandardCombo cboReceiverFormat;
        private Tortara.Framework.Controls.NLabel lblReceiverFormat;
        private Tortara.Framework.Controls.NSimpleTextBox txtAttachmentControlNumber;
        private Tortara.Framework.Controls.NLabel lblAttachmentControlNumber;
        private Tortara.Framework.Controls.NStandardCombo cboBillableService;
        private Tortara.Framework.Controls.NLabel lblBillableService;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Null until the first lookup. Each lookup replaces it whole, even when the returned
        /// PatientId is zero. Save changes this object in place and sends it to the billing
        /// service.
        /// </summary>
        private PriorAuthorizationParamsDTO _priorAuthorizationParamsDTO;
        private PriorAuthorizationInfo _priorAuthorizationInfo;
        /// <summary>
        /// Foreground colour for the name and LOCUS labels once a lookup has filled them;
        /// InitializeFields clears their text but not this colour.
        /// </summary>
        private Color _blue = Color.Blue;
        /// <summary>
        /// mainForm supplies the server connection, the user id and the owner for the patient
        /// search, so it must be set before InitForm runs.
        /// </summary>
        public PriorAuthRequestFileDialog(MainForm mainForm)
        {
            // Assigned before InitForm, because LoadListAndCombos reads MainSDIForm.Server while
            // the form is still being built.
            MainSDIForm = mainForm;
            InitForm();

        }
        /// <summary>
        /// Builds the controls, fills the lists and sets the empty starting state. Failures are
        /// wrapped and rethrown, so they reach whoever calls the constructor.
        /// </summary>
        private void InitForm()
        {
            // Each method keeps its own name in a local like this one, which is what its catch
            // blocks record as the frame.
            string METHOD_NAME = "InitForm";
            try
            {
                // Must run first, because every later step reads or writes controls that this call
                // creates.
                InitializeComponent();
                // Combos are loaded before InitializeFields, so its resets apply to filled lists.
                LoadListAndCombos();
                InitializeFields();
                txtPatientID.Focus();
                // Save stays disabled until a lookup returns a DTO with a nonzero PatientId.
                SaveButtonEnableDisable(false);
            }
            catch (TortaraException exIn)
            {
                // An exception that is already wrapped keeps its original data and gains this
                // method's frame, so the stack lists each private helper it passed through on the
                // way out.
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                // This catch comes before the general one because C# requires the more specific
                // exception type to be caught first; both wrap with an empty message.
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Reads the five lookup sources from the server each time the dialog is built; nothing is
        /// cached between dialogs.
        /// </summary>
        private void LoadListAndCombos()
        {
            string METHOD_NAME = "LoadListAndCombos";
            try
            {
                // Each call names the value column, the display column and the source view.
                // Receiver format is keyed by natural_id and billable service by journal_id.
                // UpdatePriorAuthorizationParamsDTO copies these keys into ReceiverFormatNaturalId
                // and BillableServiceJournalId, so changing a value column changes what the
                // billing service receives.
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "display_text", "billing_prior_auth_dx_codes_v", cboPrincipalDiagnosisCode, null, false, true);
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "natural_id", "display_text", "billing_prior_auth_receiver_format_for_combo_v", cboReceiverFormat, null, false, true);
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "journal_id", "description", "billable_services_for_prior_authorization_reviews_combo_v", cboBillableService, null, false, true);
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "display_text", "billing_prior_authorization_certification_types_t", cboCertificationTypeCode, null, false, true);
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "display_text", "billing_prior_authorization_service_type_codes_t", cboServiceTypeCode, null, false, true);
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Resets every data control except the patient ID box. btnPatientSearch_Click clears that
        /// box itself, and the other caller is InitForm, where the box starts empty.
        /// </summary>
        private void InitializeFields()
        {
            string METHOD_NAME = "InitializeFields";
            try
            {
                // Only the text is cleared; a blue colour set by an earlier lookup stays on these
                // labels.
                lblPatientNameVal.Text = "";
                lblLOCUSLevelVal.Text = "";
                // Zero stands for "nothing selected". Convert.ToInt32 also yields zero for a null
                // SelectedValue, so both read the same when the DTO is updated.
                cboPrincipalDiagnosisCode.SelectedValue = 0;
                // Null leaves the calendar empty instead of showing the designer's minimum date,
                // so an unfilled date shows up as missing when the fields are checked.
                dtePrincipalDiagnosisDate.BindableValue = null;
                dtePriorAuthStartDate.BindableValue = null;
                dtePriorAuthEndDate.BindableValue = null;
                cboReceiverFormat.SelectedValue = 0;
                cboBillableService.SelectedValue = 0;
                cboCertificationTypeCode.SelectedValue = 0;
                cboServiceTypeCode.SelectedValue = 0;
                // After this reset every required combo, calendar and text box is empty, so Save
                // would fail validation until a lookup fills them.
                txtAttachmentControlNumber.Text = "";
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Same effect as setting btnSave.Enabled to value. Only Save is touched.
        /// </summary>
        private void SaveButtonEnableDisable(bool value)
        {
            string METHOD_NAME = "SaveButtonEnableDisable";
            try
            {
                if (value)
                {
                    btnSave.Enabled = true;
                }
                else
                {
                    btnSave.Enabled = false;
                }
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Fills the form from a looked-up DTO. The parameter hides the field of the same name.
        /// Receiver format and billable service are not copied here, so staff choose them for every
        /// patient.
        /// </summary>
        private void RetrieveAndSetInitialValues(PriorAuthorizationParamsDTO _priorAuthorizationParamsDTO)
        {
            // Receives the DTO that the caller has just stored in the field, so the parameter and
            // the field point to the same object.
            string METHOD_NAME = "RetrieveAndSetInitialValues";
            try
            {
                // Replaces what the user typed with the DTO's display ID. Setting Text in code
                // does not raise Leave, so this does not start another lookup.
                txtPatientID.Text = _priorAuthorizationParamsDTO.PatientDisplayId;
                lblPatientNameVal.Text = _priorAuthorizationParamsDTO.PatientFullName;
                // Blue marks values read from the lookup rather than entered by staff.
                lblPatientNameVal.ForeColor = _blue;
                lblLOCUSLevelVal.Text = _priorAuthorizationParamsDTO.LOCUSLevelDesc;
                lblLOCUSLevelVal.ForeColor = _blue;
                // The id is matched against the "id" value column loaded for this combo.
                cboPrincipalDiagnosisCode.SelectedValue = _priorAuthorizationParamsDTO.PrincipalDiagnosisCodeId;
                dtePrincipalDiagnosisDate.BindableValue = _priorAuthorizationParamsDTO.PrincipalDiagnosisDate;
                // Text is set together with BindableValue from the same DTO property, so the box
                // shows the value that UpdatePriorAuthorizationParamsDTO will later read back.
                dtePrincipalDiagnosisDate.Text = _priorAuthorizationParamsDTO.PrincipalDiagnosisDate.ToString();
                dtePriorAuthStartDate.BindableValue = _priorAuthorizationParamsDTO.PriorAuthStartDate;
                dtePriorAuthStartDate.Text = _priorAuthorizationParamsDTO.PriorAuthStartDate.ToString();
                dtePriorAuthEndDate.BindableValue = _priorAuthorizationParamsDTO.PriorAuthEndDate;
                dtePriorAuthEndDate.Text = _priorAuthorizationParamsDTO.PriorAuthEndDate.ToString();
                // Certification and service type come from the DTO, but receiver format and
                // billable service stay at the zero that InitializeFields gave them.
                cboCertificationTypeCode.SelectedValue = _priorAuthorizationParamsDTO.CertificationTypeCodeId;
                cboServiceTypeCode.SelectedValue = _priorAuthorizationParamsDTO.ServiceTypeCodeId;
                // An attachment number stored for the patient is shown and can be edited before
                // saving.
                txtAttachmentControlNumber.Text = _priorAuthorizationParamsDTO.AttachmentControlNumber;
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Copies the staff's choices into the given DTO in place and leaves the patient fields
        /// from the lookup as they were. The three date casts need every calendar to hold a value,
        /// so callers run ValidateRequiredFields first, as btnSave_Click does.
        /// </summary>
        public void UpdatePriorAuthorizationParamsDTO(PriorAuthorizationParamsDTO _priorAuthorizationParamsDTO)
        {
            // Public, unlike the other helpers, but it writes only into the DTO it is given; it
            // neither stores that DTO nor calls the service.
            string METHOD_NAME = "UpdatePriorAuthorizationParamsDTO";
            try
            {
                // An unselected combo gives 0 here, the same value InitializeFields uses for a
                // reset.
                _priorAuthorizationParamsDTO.PrincipalDiagnosisCodeId = Convert.ToInt32(cboPrincipalDiagnosisCode.SelectedValue);
                // An unboxing cast: a null BindableValue throws here, and the exception is wrapped
                // by the general catch below.
                _priorAuthorizationParamsDTO.PrincipalDiagnosisDate = (DateTime)dtePrincipalDiagnosisDate.BindableValue;
                _priorAuthorizationParamsDTO.PriorAuthStartDate = (DateTime)dtePriorAuthStartDate.BindableValue;
                _priorAuthorizationParamsDTO.PriorAuthEndDate = (DateTime)dtePriorAuthEndDate.BindableValue;
                // Holds the natural_id value column of the receiver-format combo, not a row id.
                // With nothing selected it holds 0.
                _priorAuthorizationParamsDTO.ReceiverFormatNaturalId = Convert.ToInt32(cboReceiverFormat.SelectedValue);
                _priorAuthorizationParamsDTO.BillableServiceJournalId = Convert.ToInt32(cboBillableService.SelectedValue);
                _priorAuthorizationParamsDTO.CertificationTypeCodeId = Convert.ToInt32(cboCertificationTypeCode.SelectedValue);
                _priorAuthorizationParamsDTO.ServiceTypeCodeId = Convert.ToInt32(cboServiceTypeCode.SelectedValue);
                // Copied as entered; the box is a String30 type, so the text is limited to that
                // input type.
                _priorAuthorizationParamsDTO.AttachmentControlNumber = txtAttachmentControlNumber.Text;
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriorAuthRequestFileDialog));
            this.btnCancel = new NButton();
            this.btnSave = new NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.gbPatientInfo = new Tortara.Framework.Controls.NGroupBox();
            this.lblPrincipalDiagnosisDate = new Tortara.Framework.Controls.NLabel();
            this.dtePrincipalDiagnosisDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.cboPrincipalDiagnosisCode = new Tortara.Framework.Controls.NStandardCombo();
            this.lblPrincipalDiagnosis = new Tortara.Framework.Controls.NLabel();
            this.lblPriorAuthEndDate = new Tortara.Framework.Controls.NLabel();
            this.lblPriorAuthStartDate = new Tortara.Framework.Controls.NLabel();
            this.dtePriorAuthEndDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.dtePriorAuthStartDate = new Tortara.Framework.Controls.NJanusCalendar();
            this.lblLOCUSLevelVal = new Tortara.Framework.Controls.NLabel();
            this.lblLOCUSLevel = new Tortara.Framework.Controls.NLabel();
            this.lblPatientNameVal = new Tortara.Framework.Controls.NLabel();
            this.lblPatientName = new Tortara.Framework.Controls.NLabel();
            this.lblPatientId = new Tortara.Framework.Controls.NLabel();
            this.btnPatientSearch = new Tortara.Framework.Controls.NButton();
            this.txtPatientID = new Tortara.Framework.Controls.NSimpleTextBox();
            this.gbPriorAuthFileData = new Tortara.Framework.Controls.NGroupBox();
            this.cboBillableService = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBillableService = new Tortara.Framework.Controls.NLabel();
            this.txtAttachmentControlNumber = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblAttachmentControlNumber = new Tortara.Framework.Controls.NLabel();
            this.cboServiceTypeCode = new Tortara.Framework.Controls.NStandardCombo();
            this.lblServiceTypeCode = new Tortara.Framework.Controls.NLabel();
            this.cboCertificationTypeCode = new Tortara.Framework.Controls.NStandardCombo();
            this.lblCertificationTypeCode = new Tortara.Framework.Controls.NLabel();
            this.cboReceiverFormat = new Tortara.Framework.Controls.NStandardCombo();
            this.lblReceiverFormat = new Tortara.Framework.Controls.NLabel();
            this.gbPatientInfo.SuspendLayout();
            this.gbPriorAuthFileData.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(269, 404);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(188, 404);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 4;
            this.btnSave.Text = "Save File";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(16, 409);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(96, 16);
            this.lblRequired.TabIndex = 18;
            this.lblRequired.Text = "* Required Fields";
            this.lblRequired.Visible = false;
            // 
            // gbPatientInfo
            // 
            this.gbPatientInfo.AssociatedLabel = null;
            this.gbPatientInfo.CanGrowHorizontally = false;
            this.gbPatientInfo.CanGrowVertically = false;
            this.gbPatientInfo.Controls.Add(this.lblPrincipalDiagnosisDate);
            this.gbPatientInfo.Controls.Add(this.dtePrincipalDiagnosisDate);
            this.gbPatientInfo.Controls.Add(this.cboPrincipalDiagnosisCode);
            this.gbPatientInfo.Controls.Add(this.lblPrincipalDiagnosis);
            this.gbPatientInfo.Controls.Add(this.lblPriorAuthEndDate);
            this.gbPatientInfo.Controls.Add(this.lblPriorAuthStartDate);
            this.gbPatientInfo.Controls.Add(this.dtePriorAuthEndDate);
            this.gbPatientInfo.Controls.Add(this.dtePriorAuthStartDate);
            this.gbPatientInfo.Controls.Add(this.lblLOCUSLevelVal);
            this.gbPatientInfo.Controls.Add(this.lblLOCUSLevel);
            this.gbPatientInfo.Controls.Add(this.lblPatientNameVal);
            this.gbPatientInfo.Controls.Add(this.lblPatientName);
            this.gbPatientInfo.Controls.Add(this.lblPatientId);
            this.gbPatientInfo.Controls.Add(this.btnPatientSearch);
            this.gbPatientInfo.Controls.Add(this.txtPatientID);
            this.gbPatientInfo.FixedHeight = 0D;
            this.gbPatientInfo.FixedWidth = 0D;
            this.gbPatientInfo.HeightFactor = 1D;
            this.gbPatientInfo.Location = new System.Drawing.Point(10, 4);
            this.gbPatientInfo.Name = "gbPatientInfo";
            this.gbPatientInfo.Required = false;
            this.gbPatientInfo.Size = new System.Drawing.Size(334, 224);
            this.gbPatientInfo.TabIndex = 2;
            this.gbPatientInfo.TabStop = false;
            this.gbPatientInfo.Text = "Patient-Specific Info/Data";
            this.gbPatientInfo.WidthFactor = 1D;
            // 
            // lblPrincipalDiagnosisDate
            // 
            this.lblPrincipalDiagnosisDate.AssociatedLabel = null;
            this.lblPrincipalDiagnosisDate.AutoSize = true;
            this.lblPrincipalDiagnosisDate.IsDataLabel = false;
            this.lblPrincipalDiagnosisDate.Location = new System.Drawing.Point(6, 135);
            this.lblPrincipalDiagnosisDate.Name = "lblPrincipalDiagnosisDate";
            this.lblPrincipalDiagnosisDate.Required = false;
            this.lblPrincipalDiagnosisDate.Size = new System.Drawing.Size(124, 13);
            this.lblPrincipalDiagnosisDate.TabIndex = 36;
            this.lblPrincipalDiagnosisDate.Text = "Principal Diagnose Date:";
            // 
            // dtePrincipalDiagnosisDate
            // 
            this.dtePrincipalDiagnosisDate.AssociatedLabel = this.lblPrincipalDiagnosisDate;
            // 
            // 
            // 
            this.dtePrincipalDiagnosisDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePrincipalDiagnosisDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dtePrincipalDiagnosisDate.DropDownCalendar.Name = "";
            this.dtePrincipalDiagnosisDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dtePrincipalDiagnosisDate.DropDownCalendar.TabIndex = 0;
            this.dtePrincipalDiagnosisDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dtePrincipalDiagnosisDate.IsDirty = false;
            this.dtePrincipalDiagnosisDate.Location = new System.Drawing.Point(154, 131);
            this.dtePrincipalDiagnosisDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePrincipalDiagnosisDate.Name = "dtePrincipalDiagnosisDate";
            this.dtePrincipalDiagnosisDate.Nullable = true;
            this.dtePrincipalDiagnosisDate.Required = true;
            this.dtePrincipalDiagnosisDate.Size = new System.Drawing.Size(84, 20);
            this.dtePrincipalDiagnosisDate.TabIndex = 11;
            this.dtePrincipalDiagnosisDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // cboPrincipalDiagnosisCode
            // 
            this.cboPrincipalDiagnosisCode.AssociatedLabel = this.lblPrincipalDiagnosis;
            this.cboPrincipalDiagnosisCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPrincipalDiagnosisCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPrincipalDiagnosisCode.FormattingEnabled = true;
            this.cboPrincipalDiagnosisCode.IsDirty = false;
            this.cboPrincipalDiagnosisCode.Location = new System.Drawing.Point(154, 99);
            this.cboPrincipalDiagnosisCode.Name = "cboPrincipalDiagnosisCode";
            this.cboPrincipalDiagnosisCode.Required = true;
            this.cboPrincipalDiagnosisCode.Size = new System.Drawing.Size(169, 21);
            this.cboPrincipalDiagnosisCode.TabIndex = 10;
            // 
            // lblPrincipalDiagnosis
            // 
            this.lblPrincipalDiagnosis.AssociatedLabel = null;
            this.lblPrincipalDiagnosis.AutoSize = true;
            this.lblPrincipalDiagnosis.IsDataLabel = false;
            this.lblPrincipalDiagnosis.Location = new System.Drawing.Point(6, 104);
            this.lblPrincipalDiagnosis.Name = "lblPrincipalDiagnosis";
            this.lblPrincipalDiagnosis.Required = false;
            this.lblPrincipalDiagnosis.Size = new System.Drawing.Size(127, 13);
            this.lblPrincipalDiagnosis.TabIndex = 33;
            this.lblPrincipalDiagnosis.Text = "Principal Diagnosis Code:";
            // 
            // lblPriorAuthEndDate
            // 
            this.lblPriorAuthEndDate.AssociatedLabel = null;
            this.lblPriorAuthEndDate.AutoSize = true;
            this.lblPriorAuthEndDate.IsDataLabel = false;
            this.lblPriorAuthEndDate.Location = new System.Drawing.Point(6, 196);
            this.lblPriorAuthEndDate.Name = "lblPriorAuthEndDate";
            this.lblPriorAuthEndDate.Required = false;
            this.lblPriorAuthEndDate.Size = new System.Drawing.Size(107, 13);
            this.lblPriorAuthEndDate.TabIndex = 32;
            this.lblPriorAuthEndDate.Text = "Prior Auth. End Date:";
            // 
            // lblPriorAuthStartDate
            // 
            this.lblPriorAuthStartDate.AssociatedLabel = null;
            this.lblPriorAuthStartDate.AutoSize = true;
            this.lblPriorAuthStartDate.IsDataLabel = false;
            this.lblPriorAuthStartDate.Location = new System.Drawing.Point(6, 166);
            this.lblPriorAuthStartDate.Name = "lblPriorAuthStartDate";
            this.lblPriorAuthStartDate.Required = false;
            this.lblPriorAuthStartDate.Size = new System.Drawing.Size(110, 13);
            this.lblPriorAuthStartDate.TabIndex = 31;
            this.lblPriorAuthStartDate.Text = "Prior Auth. Start Date:";
            // 
            // dtePriorAuthEndDate
            // 
            this.dtePriorAuthEndDate.AssociatedLabel = this.lblPriorAuthEndDate;
            // 
            // 
            // 
            this.dtePriorAuthEndDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePriorAuthEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dtePriorAuthEndDate.DropDownCalendar.Name = "";
            this.dtePriorAuthEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dtePriorAuthEndDate.DropDownCalendar.TabIndex = 0;
            this.dtePriorAuthEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dtePriorAuthEndDate.IsDirty = false;
            this.dtePriorAuthEndDate.Location = new System.Drawing.Point(154, 193);
            this.dtePriorAuthEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePriorAuthEndDate.Name = "dtePriorAuthEndDate";
            this.dtePriorAuthEndDate.Nullable = true;
            this.dtePriorAuthEndDate.Required = true;
            this.dtePriorAuthEndDate.Size = new System.Drawing.Size(84, 20);
            this.dtePriorAuthEndDate.TabIndex = 13;
            this.dtePriorAuthEndDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // dtePriorAuthStartDate
            // 
            this.dtePriorAuthStartDate.AssociatedLabel = this.lblPriorAuthStartDate;
            // 
            // 
            // 
            this.dtePriorAuthStartDate.BindableValue = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePriorAuthStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
            this.dtePriorAuthStartDate.DropDownCalendar.Name = "";
            this.dtePriorAuthStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
            this.dtePriorAuthStartDate.DropDownCalendar.TabIndex = 0;
            this.dtePriorAuthStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
            this.dtePriorAuthStartDate.IsDirty = false;
            this.dtePriorAuthStartDate.Location = new System.Drawing.Point(154, 162);
            this.dtePriorAuthStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            this.dtePriorAuthStartDate.Name = "dtePriorAuthStartDate";
            this.dtePriorAuthStartDate.Nullable = true;
            this.dtePriorAuthStartDate.Required = true;
            this.dtePriorAuthStartDate.Size = new System.Drawing.Size(84, 20);
            this.dtePriorAuthStartDate.TabIndex = 12;
            this.dtePriorAuthStartDate.Value = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
            // 
            // lblLOCUSLevelVal
            // 
            this.lblLOCUSLevelVal.AssociatedLabel = null;
            this.lblLOCUSLevelVal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblLOCUSLevelVal.IsDataLabel = false;
            this.lblLOCUSLevelVal.Location = new System.Drawing.Point(153, 73);
            this.lblLOCUSLevelVal.Name = "lblLOCUSLevelVal";
            this.lblLOCUSLevelVal.Required = false;
            this.lblLOCUSLevelVal.Size = new System.Drawing.Size(165, 13);
            this.lblLOCUSLevelVal.TabIndex = 14;
            // 
            // lblLOCUSLevel
            // 
            this.lblLOCUSLevel.AssociatedLabel = null;
            this.lblLOCUSLevel.AutoSize = true;
            this.lblLOCUSLevel.IsDataLabel = false;
            this.lblLOCUSLevel.Location = new System.Drawing.Point(6, 76);
            this.lblLOCUSLevel.Name = "lblLOCUSLevel";
            this.lblLOCUSLevel.Required = false;
            this.lblLOCUSLevel.Size = new System.Drawing.Size(75, 13);
            this.lblLOCUSLevel.TabIndex = 13;
            this.lblLOCUSLevel.Text = "LOCUS Level:";
            // 
            // lblPatientNameVal
            // 
            this.lblPatientNameVal.AssociatedLabel = null;
            this.lblPatientNameVal.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.lblPatientNameVal.IsDataLabel = false;
            this.lblPatientNameVal.Location = new System.Drawing.Point(152, 50);
            this.lblPatientNameVal.Name = "lblPatientNameVal";
            this.lblPatientNameVal.Required = false;
            this.lblPatientNameVal.Size = new System.Drawing.Size(167, 13);
            this.lblPatientNameVal.TabIndex = 12;
            // 
            // lblPatientName
            // 
            this.lblPatientName.AssociatedLabel = null;
            this.lblPatientName.AutoSize = true;
            this.lblPatientName.IsDataLabel = false;
            this.lblPatientName.Location = new System.Drawing.Point(6, 50);
            this.lblPatientName.Name = "lblPatientName";
            this.lblPatientName.Required = false;
            this.lblPatientName.Size = new System.Drawing.Size(74, 13);
            this.lblPatientName.TabIndex = 10;
            this.lblPatientName.Text = "Patient Name:";
            // 
            // lblPatientId
            // 
            this.lblPatientId.AssociatedLabel = null;
            this.lblPatientId.AutoSize = true;
            this.lblPatientId.IsDataLabel = false;
            this.lblPatientId.Location = new System.Drawing.Point(6, 22);
            this.lblPatientId.Name = "lblPatientId";
            this.lblPatientId.Required = false;
            this.lblPatientId.Size = new System.Drawing.Size(57, 13);
            this.lblPatientId.TabIndex = 7;
            this.lblPatientId.Text = "Patient ID:";
            // 
            // btnPatientSearch
            // 
            this.btnPatientSearch.AssociatedLabel = null;
            this.btnPatientSearch.AssociatedMenuName = null;
            this.btnPatientSearch.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.Normal;
            this.btnPatientSearch.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnPatientSearch.Location = new System.Drawing.Point(303, 17);
            this.btnPatientSearch.Name = "btnPatientSearch";
            this.btnPatientSearch.Required = false;
            this.btnPatientSearch.Size = new System.Drawing.Size(22, 20);
            this.btnPatientSearch.TabIndex = 9;
            this.btnPatientSearch.Text = "...";
            this.btnPatientSearch.UseVisualStyleBackColor = true;
            this.btnPatientSearch.Click += new System.EventHandler(this.btnPatientSearch_Click);
            // 
            // txtPatientID
            // 
            this.txtPatientID.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtPatientID.AssociatedLabel = this.lblPatientId;
            this.txtPatientID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtPatientID.HiddenText = "";
            this.txtPatientID.IsDirty = false;
            this.txtPatientID.Location = new System.Drawing.Point(154, 17);
            this.txtPatientID.Name = "txtPatientID";
            this.txtPatientID.Required = true;
            this.txtPatientID.ShowCutCopyPasteContextMenu = false;
            this.txtPatientID.Size = new System.Drawing.Size(146, 20);
            this.txtPatientID.TabIndex = 8;
            this.txtPatientID.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.Number;
            this.txtPatientID.UnderlineYOffset = 0;
            this.txtPatientID.Leave += new System.EventHandler(this.PatientInfo_Leave);
            // 
            // gbPriorAuthFileData
            // 
            this.gbPriorAuthFileData.AssociatedLabel = null;
            this.gbPriorAuthFileData.CanGrowHorizontally = false;
            this.gbPriorAuthFileData.CanGrowVertically = false;
            this.gbPriorAuthFileData.Controls.Add(this.cboBillableService);
            this.gbPriorAuthFileData.Controls.Add(this.lblBillableService);
            this.gbPriorAuthFileData.Controls.Add(this.txtAttachmentControlNumber);
            this.gbPriorAuthFileData.Controls.Add(this.lblAttachmentControlNumber);
            this.gbPriorAuthFileData.Controls.Add(this.cboServiceTypeCode);
            this.gbPriorAuthFileData.Controls.Add(this.lblServiceTypeCode);
            this.gbPriorAuthFileData.Controls.Add(this.cboCertificationTypeCode);
            this.gbPriorAuthFileData.Controls.Add(this.lblCertificationTypeCode);
            this.gbPriorAuthFileData.Controls.Add(this.cboReceiverFormat);
            this.gbPriorAuthFileData.Controls.Add(this.lblReceiverFormat);
            this.gbPriorAuthFileData.FixedHeight = 0D;
            this.gbPriorAuthFileData.FixedWidth = 0D;
            this.gbPriorAuthFileData.HeightFactor = 1D;
            this.gbPriorAuthFileData.Location = new System.Drawing.Point(10, 234);
            this.gbPriorAuthFileData.Name = "gbPriorAuthFileData";
            this.gbPriorAuthFileData.Required = false;
            this.gbPriorAuthFileData.Size = new System.Drawing.Size(334, 162);
            this.gbPriorAuthFileData.TabIndex = 3;
            this.gbPriorAuthFileData.TabStop = false;
            this.gbPriorAuthFileData.Text = "Prior Authorization 278 File Data";
            this.gbPriorAuthFileData.WidthFactor = 1D;
            // 
            // cboBillableService
            // 
            this.cboBillableService.AssociatedLabel = this.lblBillableService;
            this.cboBillableService.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboBillableService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillableService.FormattingEnabled = true;
            this.cboBillableService.IsDirty = false;
            this.cboBillableService.Location = new System.Drawing.Point(154, 46);
            this.cboBillableService.Name = "cboBillableService";
            this.cboBillableService.Required = true;
            this.cboBillableService.Size = new System.Drawing.Size(169, 21);
            this.cboBillableService.TabIndex = 1;
            // 
            // lblBillableService
            // 
            this.lblBillableService.AssociatedLabel = null;
            this.lblBillableService.AutoSize = true;
            this.lblBillableService.IsDataLabel = false;
            this.lblBillableService.Location = new System.Drawing.Point(6, 51);
            this.lblBillableService.Name = "lblBillableService";
            this.lblBillableService.Required = false;
            this.lblBillableService.Size = new System.Drawing.Size(82, 13);
            this.lblBillableService.TabIndex = 43;
            this.lblBillableService.Text = "Billable Service:";
            // 
            // txtAttachmentControlNumber
            // 
            this.txtAttachmentControlNumber.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAttachmentControlNumber.AssociatedLabel = this.lblAttachmentControlNumber;
            this.txtAttachmentControlNumber.HiddenText = "";
            this.txtAttachmentControlNumber.IsDirty = false;
            this.txtAttachmentControlNumber.Location = new System.Drawing.Point(154, 131);
            this.txtAttachmentControlNumber.Name = "txtAttachmentControlNumber";
            this.txtAttachmentControlNumber.Required = true;
            this.txtAttachmentControlNumber.ShowCutCopyPasteContextMenu = false;
            this.txtAttachmentControlNumber.Size = new System.Drawing.Size(169, 20);
            this.txtAttachmentControlNumber.TabIndex = 4;
            this.txtAttachmentControlNumber.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.String30;
            this.txtAttachmentControlNumber.UnderlineYOffset = 0;
            // 
            // lblAttachmentControlNumber
            // 
            this.lblAttachmentControlNumber.AssociatedLabel = null;
            this.lblAttachmentControlNumber.AutoSize = true;
            this.lblAttachmentControlNumber.IsDataLabel = false;
            this.lblAttachmentControlNumber.Location = new System.Drawing.Point(6, 134);
            this.lblAttachmentControlNumber.Name = "lblAttachmentControlNumber";
            this.lblAttachmentControlNumber.Required = false;
            this.lblAttachmentControlNumber.Size = new System.Drawing.Size(140, 13);
            this.lblAttachmentControlNumber.TabIndex = 41;
            this.lblAttachmentControlNumber.Text = "Attachment Control Number:";
            // 
            // cboServiceTypeCode
            // 
            this.cboServiceTypeCode.AssociatedLabel = this.lblServiceTypeCode;
            this.cboServiceTypeCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboServiceTypeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceTypeCode.FormattingEnabled = true;
            this.cboServiceTypeCode.IsDirty = false;
            this.cboServiceTypeCode.Location = new System.Drawing.Point(154, 103);
            this.cboServiceTypeCode.Name = "cboServiceTypeCode";
            this.cboServiceTypeCode.Required = true;
            this.cboServiceTypeCode.Size = new System.Drawing.Size(169, 21);
            this.cboServiceTypeCode.TabIndex = 3;
            // 
            // lblServiceTypeCode
            // 
            this.lblServiceTypeCode.AssociatedLabel = null;
            this.lblServiceTypeCode.AutoSize = true;
            this.lblServiceTypeCode.IsDataLabel = false;
            this.lblServiceTypeCode.Location = new System.Drawing.Point(6, 107);
            this.lblServiceTypeCode.Name = "lblServiceTypeCode";
            this.lblServiceTypeCode.Required = false;
            this.lblServiceTypeCode.Size = new System.Drawing.Size(101, 13);
            this.lblServiceTypeCode.TabIndex = 39;
            this.lblServiceTypeCode.Text = "Service Type Code:";
            // 
            // cboCertificationTypeCode
            // 
            this.cboCertificationTypeCode.AssociatedLabel = this.lblCertificationTypeCode;
            this.cboCertificationTypeCode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboCertificationTypeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCertificationTypeCode.FormattingEnabled = true;
            this.cboCertificationTypeCode.IsDirty = false;
            this.cboCertificationTypeCode.Location = new System.Drawing.Point(154, 74);
            this.cboCertificationTypeCode.Name = "cboCertificationTypeCode";
            this.cboCertificationTypeCode.Required = true;
            this.cboCertificationTypeCode.Size = new System.Drawing.Size(169, 21);
            this.cboCertificationTypeCode.TabIndex = 2;
            // 
            // lblCertificationTypeCode
            // 
            this.lblCertificationTypeCode.AssociatedLabel = null;
            this.lblCertificationTypeCode.AutoSize = true;
            this.lblCertificationTypeCode.IsDataLabel = false;
            this.lblCertificationTypeCode.Location = new System.Drawing.Point(6, 79);
            this.lblCertificationTypeCode.Name = "lblCertificationTypeCode";
            this.lblCertificationTypeCode.Required = false;
            this.lblCertificationTypeCode.Size = new System.Drawing.Size(120, 13);
            this.lblCertificationTypeCode.TabIndex = 37;
            this.lblCertificationTypeCode.Text = "Certification Type Code:";
            // 
            // cboReceiverFormat
            // 
            this.cboReceiverFormat.AssociatedLabel = this.lblReceiverFormat;
            this.cboReceiverFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboReceiverFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboReceiverFormat.FormattingEnabled = true;
            this.cboReceiverFormat.IsDirty = false;
            this.cboReceiverFormat.Location = new System.Drawing.Point(154, 18);
            this.cboReceiverFormat.Name = "cboReceiverFormat";
            this.cboReceiverFormat.Required = true;
            this.cboReceiverFormat.Size = new System.Drawing.Size(169, 21);
            this.cboReceiverFormat.TabIndex = 0;
            // 
            // lblReceiverFormat
            // 
            this.lblReceiverFormat.AssociatedLabel = null;
            this.lblReceiverFormat.AutoSize = true;
            this.lblReceiverFormat.IsDataLabel = false;
            this.lblReceiverFormat.Location = new System.Drawing.Point(6, 23);
            this.lblReceiverFormat.Name = "lblReceiverFormat";
            this.lblReceiverFormat.Required = false;
            this.lblReceiverFormat.Size = new System.Drawing.Size(88, 13);
            this.lblReceiverFormat.TabIndex = 35;
            this.lblReceiverFormat.Text = "Receiver Format:";
            // 
            // PriorAuthRequestFileDialog
            // 
            this.AcceptButton = this.btnSave;
            this.ClientSize = new System.Drawing.Size(353, 433);
            this.Controls.Add(this.gbPriorAuthFileData);
            this.Controls.Add(this.gbPatientInfo);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Create Prior Authorization Review 278 Request File";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PriorAuthRequestFileDialog_FormClosing);
            this.Load += new System.EventHandler(this.PriorAuthRequestFileDialog_Load);
            this.gbPatientInfo.ResumeLayout(false);
            this.gbPatientInfo.PerformLayout();
            this.gbPriorAuthFileData.ResumeLayout(false);
            this.gbPriorAuthFileData.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Ends the error chain for a save attempt. Validation failure shows a message instead of
        /// throwing, while service or file errors arrive as wrapped exceptions and are shown here.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            try
            {
                // The marker is hidden first, so it shows only for the current attempt's failure.
                lblRequired.Visible = false;
                // Validation runs before the DTO update because the date casts in
                // UpdatePriorAuthorizationParamsDTO throw on an empty calendar.
                if (ValidateRequiredFields())
                {
                    // This is the DTO stored by the last patient lookup. Save is enabled only
                    // after a lookup returned a configured patient.
                    UpdatePriorAuthorizationParamsDTO(_priorAuthorizationParamsDTO);
                    // The DTO has already been changed at this point, so if the build or the file
                    // write fails, the next Save resends the values currently in the controls. On
                    // success, SaveFile closes the dialog.
                    CreateFileFromDialog(_priorAuthorizationParamsDTO);
                }
                else
                {
                    // The highlighted labels come from ValidateRequiredFields, which ran just
                    // before and coloured them Firebrick.
                    MessageBox.Show("One or more Required Fields are missing data. Please enter data in all highlighted fields then try again.", "Required Fields", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    lblRequired.Visible = true;
                }
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // The handler adds its own frame, so the error shown lists this handler above the
                // helper frames already pushed.
                Tortara.Framework.Common.Error.Show(exIn);
            }
            catch (SqlException sqlE)
            {
                // Unwrapped exceptions get a single frame naming this handler.
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }

        /// <summary>
        /// Asks the billing service for the 278 text and then offers to save it. Nothing is written
        /// when the service returns an empty string.
        /// </summary>
        private void CreateFileFromDialog(PriorAuthorizationParamsDTO priorAuthorizationParamsDTO)
        {
            // Called only from btnSave_Click after validation and the DTO update, so every date in
            // the DTO has a value.
            string METHOD_NAME = "CreateFileFromDialog";
            try
            {
                // Overwritten by the service result below; the Length check later assumes that
                // result is not null.
                string transmissionString = "";
                // The wait cursor is reset in the finally block, so a failed build does not leave
                // it showing.
                this.Cursor = Cursors.WaitCursor;
                List<int> resultPatientIds = new List<int>();
                // Server and user id are read on the UI thread into locals, so the thread-pool
                // lambda uses only captured values and not the form.
                var server = MainSDIForm.Server;
                // UserID is read from the application object, which must be the framework App type
                // for this cast to succeed.
                var userId = ((Tortara.Framework.Common.Forms.App)this.MainSDIForm.appObject).UserID;

                // The patient sent is the one in the stored DTO from the last successful lookup,
                // not whatever is in the ID box now.
                resultPatientIds.Add(Convert.ToInt32(priorAuthorizationParamsDTO.PatientId));

                // The call runs on a thread-pool thread while the UI thread blocks on Result.
                // Starting it outside the form's synchronization context keeps the wait from
                // deadlocking. A failure inside arrives as an AggregateException and is wrapped by
                // the general catch below.
                transmissionString = Task.Run(() => BillingPriorAuthorizationReviewWrapper.CreatePriorAuthorizationReviewRequest(server, priorAuthorizationParamsDTO, userId)).Result;

                // An empty result means the patient lacks data the file needs. This is the same
                // case the lookup reports with the same message.
                if (transmissionString.Length > 0)
                {
                    // SaveFile closes the form only when the user confirms a location; if the
                    // location prompt is cancelled, the text is discarded and the dialog stays
                    // open.
                    SaveFile(transmissionString);
                }
                else
                {
                    // The dialog stays open with the current values, so the user can fix the
                    // patient's data elsewhere and press Save again.
                    MessageBox.Show("The selected patient is not configured properly for 278 Request File Export.  Potential problems include missing Dosing Information, a missing Linked Document (such as a 952.00 transaction fill-in form), or a missing associated Billable Service configured for 278 Request file export.  Please correct the issue(s) and try again.", "Patient with Missing Data Selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            finally { this.Cursor = Cursors.Default; }
        }




        /// <summary>
        /// The FormClosing handler is empty, so this close always goes ahead, and any entered
        /// values are discarded.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnCancel_Click";
            try
            {
                // Close also raises the wired FormClosing event.
                this.Close();
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exIn);
            }
            catch (SqlException sqlE)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }

        /// <summary>
        /// Resolves the typed display ID to an internal id and loads that patient. It then marks
        /// the form as saved and closes it on every path that does not throw, including after the
        /// "invalid ID" and "no patient" messages.
        /// </summary>
        private void SaveData(PriorAuthorizationParamsDTO _priorAuthorizationParamsDTO)
        {
            string METHOD_NAME = "SaveData";
            try
            {
                List<int> resultPatientIds = new List<int>();
                this.Cursor = Cursors.WaitCursor;
                int patientId;

                // Only the empty string counts as no patient here; text of spaces alone goes on to
                // the lookup.
                if (txtPatientID.Text != "")
                {
                    // The result of GetClientIdActual is turned into text and parsed again, so a
                    // result that is not an integer throws FormatException, which is wrapped
                    // below.
                    patientId = int.Parse(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, this.txtPatientID.Text).ToString());
                    if (patientId > 0)
                    {
                        // Blocks the UI thread on Result in the same way as the other service
                        // calls.
                        PatientInfo _patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, patientId)).Result;

                        resultPatientIds.Add(Convert.ToInt32(patientId));

                    }
                    else
                    {
                        // The form still closes after this message, because the close below sits
                        // outside the if and else branches.
                        MessageBox.Show("Please enter a valid Patient ID and try again. ", "Invalid Patient ID");
                    }
                }
                else
                {
                    MessageBox.Show("Operation was Canceled or No Patient was selected.");
                }

                // Set before Close, so anything reading the flag while the form closes sees it as
                // true.
                closeForSave = true;
                this.Close();



            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        //Method to Save File
        private void SaveFile(string transmissionString)
        {
            // Writes the transmission text as UTF-8 to a location the user chooses and closes the
            // dialog only after the write succeeds.
            string METHOD_NAME = "SaveFile";
            try
            {
                // The dialog closes only after a file was written. Cancelling the save prompt
                // leaves it open with the same values for another try.
                bool lastSaveFlag = false;

                // Shown with no owner argument.
                SaveFileDialog fileDialog = new SaveFileDialog();
                // With AddExtension set, a name typed without an extension gets one added, ".278"
                // by default.
                fileDialog.DefaultExt = "278";
                // The 278 pattern comes first, so it is the filter selected when the dialog opens;
                // the user can switch to EDI, text, XML or any file.
                fileDialog.Filter = "278 file (*.278)|*.278|EDI file (*.edi)|*.edi|Text file (*.txt)|*.txt|XML file (*.xml)|*.xml|All files (*.*)|*.*";
                fileDialog.AddExtension = true;
                // Puts the process's current directory back after the dialog closes, so choosing a
                // folder here does not change relative paths used elsewhere.
                fileDialog.RestoreDirectory = true;
                fileDialog.Title = "Where do you want to save the file?";
                // The dialog opens at the root of drive C each time, since RestoreDirectory does
                // not keep the last folder chosen.
                fileDialog.InitialDirectory = @"C:/";

                // A result other than OK, such as Cancel, skips the write and leaves lastSaveFlag
                // false, so the form stays open.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    // OpenFile creates the file or truncates an existing one, so an existing file
                    // chosen here is fully replaced.
                    FileStream fileStream = (FileStream)fileDialog.OpenFile();

                    // Encoding.UTF8.GetBytes adds no byte-order mark, so the file begins with the
                    // first character of the transmission text.
                    byte[] bytes = Encoding.UTF8.GetBytes(transmissionString);
                    // The whole byte array is written in a single call; a write failure throws
                    // before the success message and before the close.
                    fileStream.Write(bytes, 0, bytes.Length);

                    // The stream is closed before the success message, so the file is complete on
                    // disk when the user sees it.
                    fileStream.Close();
                    fileStream.Dispose();
                    fileDialog.Dispose();
                    // lastSaveFlag is set only after this message is dismissed, and only on this
                    // path.
                    MessageBox.Show("The Prior Authorization Review (EDI 278 Request) file has been created successfully.", "File Created Successfully");
                    lastSaveFlag = true;
                }

                // True only when the OK branch above ran to its end, which means the file was
                // written.
                if (lastSaveFlag)
                {
                    this.closeForSave = true;
                    this.Close();
                }
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }

        }

        //Methods to validate required fields before saving
        private bool ValidateRequiredFields()
        {
            // Decides what counts as required through CommonMethods, which scans the whole form
            // rather than a fixed list of fields.
            string METHOD_NAME = "ValidateRequiredFields";

            try
            {
                // Earlier highlights are cleared first, so a field filled since the last attempt
                // is no longer marked.
                CommonMethods.RestoreLabels(this, Color.Empty);

                // ResetLabel reports whether a required field is empty, hence the negation. True
                // here means every required field has data.
                return !CommonMethods.ResetLabel(this, Color.Firebrick);
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exIn;
            }
            catch (SqlException sqlE)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// If the ID box had focus, its Leave handler runs a lookup on the typed text before this
        /// click handler runs; this search then replaces that result.
        /// </summary>
        private void btnPatientSearch_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnPatientSearch_Click";
            try
            {
                // Fields are cleared before the search, so values from a previous patient do not
                // stay on screen when the new lookup fails.
                InitializeFields();
                // Save stays disabled for the whole search, so a failed or rejected lookup leaves
                // it off.
                SaveButtonEnableDisable(false);
                // InitializeFields leaves the ID box alone, so it is cleared here; if the search
                // yields no usable patient, the box stays empty.
                txtPatientID.Text = "";
                // MainSDIForm is passed to the search dialog, which also uses it as its owner.
                PatientSearch searchDialog = new PatientSearch(MainSDIForm);
                // The id returned by Display goes straight to both service calls without a check
                // in this method.
                int selectedPatientId = searchDialog.Display();
                PatientInfo _patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, selectedPatientId)).Result;
                // Stored even when PatientId is zero, which replaces any earlier usable DTO. Save
                // stays disabled in that case, so the rejected DTO is never sent.
                _priorAuthorizationParamsDTO = Task.Run(() => BillingPriorAuthorizationReviewWrapper.GetPriorAuthorizationParamsDTOforDialog(MainSDIForm.Server, selectedPatientId)).Result;

                // A PatientId of zero is the service's signal that the patient is not set up for
                // 278 export.
                if(_priorAuthorizationParamsDTO.PatientId != 0)
                {
                    RetrieveAndSetInitialValues(_priorAuthorizationParamsDTO);
                    SaveButtonEnableDisable(true);
                }
                else
                    MessageBox.Show("The selected patient is not configured properly for 278 Request File Export.  Potential problems include missing Dosing Information, a missing Linked Document (such as a 952.00 transaction fill-in form), or a missing associated Billable Service configured for 278 Request file export.  Please correct the issue(s) and try again.", "Patient with Missing Data Selected", MessageBoxButtons.OK, MessageBoxIcon.Error);

                // Focus goes to the search button rather than the ID box, so the ID just filled in
                // does not start a Leave lookup until the user enters that box again.
                btnPatientSearch.Focus();
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exIn);
            }
            catch (SqlException sqlE)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }

        }

        /// <summary>
        /// Wired in InitializeComponent but empty; all setup happens in the constructor through
        /// InitForm.
        /// </summary>
        private void PriorAuthRequestFileDialog_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty, so closing is never cancelled here and closeForSave is not read at this point.
        /// </summary>
        private void PriorAuthRequestFileDialog_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        /// <summary>
        /// Runs on every Leave of the ID box. Blank text skips the lookup. Any other text reads the
        /// patient again and overwrites the diagnosis, the dates, the certification type and the
        /// service type with the stored values, discarding edits made to them.
        /// </summary>
        private void PatientInfo_Leave(object sender, EventArgs e)
        {
            // Unlike the other methods, this name includes the parentheses, and frames from this
            // handler show it that way.
            string METHOD_NAME = "PatientInfo_Leave()";
            try
            {
                int patientId;

                // Worked cases: for "" the first test is false and All on an empty string is true,
                // so the lookup is skipped. For "  " the first test is already true, so the lookup
                // runs with that text.
                if (txtPatientID.Text != "" || !txtPatientID.Text.All(char.IsWhiteSpace))
                {
                    // Disabled before resolving the ID. If no positive id is found, the field
                    // keeps the previous DTO while Save stays off.
                    SaveButtonEnableDisable(false);
                    // The typed display ID is turned into the internal patient id. Only a positive
                    // result counts as a match.
                    patientId = int.Parse(Solsalio.Common.Common.GetClientIdActual(MainSDIForm.Server, this.txtPatientID.Text).ToString());
                    if (patientId > 0)
                    {
                        // This blocks on Result on a thread-pool thread, the same way as the file
                        // build.
                        _priorAuthorizationParamsDTO = Task.Run(() => BillingPriorAuthorizationReviewWrapper.GetPriorAuthorizationParamsDTOforDialog(MainSDIForm.Server, patientId)).Result;

                        // Zero is the same rejection signal as in the search handler, and it gets
                        // the same message.
                        if (_priorAuthorizationParamsDTO.PatientId != 0)
                        {
                            RetrieveAndSetInitialValues(_priorAuthorizationParamsDTO);
                            SaveButtonEnableDisable(true);
                        }
                        else
                            MessageBox.Show("The selected patient is not configured properly for 278 Request File Export.  Potential problems include missing Dosing Information, a missing Linked Document (such as a 952.00 transaction fill-in form), or a missing associated Billable Service configured for 278 Request file export.  Please correct the issue(s) and try again.", "Patient with Missing Data Selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                        MessageBox.Show("The selected patient is not configured properly for 278 Request File Export.  Potential problems include missing Dosing Information, a missing Linked Document (such as a 952.00 transaction fill-in form), or a missing associated Billable Service configured for 278 Request file export.  Please correct the issue(s) and try again.", "Patient with Missing Data Selected", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (TortaraException exIn)
            {
                exIn.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exIn);
            }
            catch (SqlException sqlE)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, sqlE));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Disposes the designer container when one exists, then lets the base Form dispose the
        /// form and its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs on both the disposing and the finalizer path, so the base class can release its
            // native window handle.
            base.Dispose(disposing);
        }
    }
}
