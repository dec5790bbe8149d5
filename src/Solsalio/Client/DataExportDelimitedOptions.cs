/*
 * Modal dialog that edits the delimited-export settings held in an OutputOptions object. The
 * constructor takes the caller's options, or keeps a fresh one, and stamps the template id on them
 * as SourceId. It then builds the controls, fills three combos from the remote server and copies
 * the option values into the controls. On Save, ValidateDetails checks that a delimiter, an
 * end-of-row choice and a file extension are all present. If they are, the control values go back
 * into options, the extension gets a leading dot, and the dialog closes with OK. Each method wraps
 * failures in a TortaraException naming this class and the method.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared.DataExport;
using Tortara.Framework.Common.Forms;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Scanning;
using System.Text;




namespace Solsalio.Client
{
    public class DataExportDelimitedOptions : Form
    {
        private Tortara.Framework.Controls.NGroupBox GrpFileOptions;
        private Tortara.Framework.Controls.NLabel lblDefaultDocumentSubtype;
        private Tortara.Framework.Controls.NStandardCombo cboDefaultSubtype;
        private Tortara.Framework.Controls.NCheckBox chkPrependTime;
        private Tortara.Framework.Controls.NCheckBox chkPrependDate;
        private Tortara.Framework.Controls.NCheckBox chkAppendTime;
        private Tortara.Framework.Controls.NCheckBox chkAppendDate;
        private Tortara.Framework.Controls.NLabel nLabel1;
        private Tortara.Framework.Controls.NLabel lblValidationErrors;
        private Tortara.Framework.Controls.NButton btnSave;
        private Tortara.Framework.Controls.NGroupBox grpDataOptions;
        private Tortara.Framework.Controls.NCheckBox chkIncludeColumnHeader;
        private Tortara.Framework.Controls.NLabel lblMerchantId;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NLabel lblFileExtension;
        private Tortara.Framework.Controls.NLabel lblEndOfRow;
        private Tortara.Framework.Controls.NLabel lblDelimiter;
        private Tortara.Framework.Controls.NCheckBox chkQuoteAllFields;
        private Tortara.Framework.Controls.NStandardCombo cboEndOfRow;
        private Tortara.Framework.Controls.NStandardCombo cboDelimiter;
        private Tortara.Framework.Controls.NLabel lblRequired;
        private System.Windows.Forms.TextBox txtFileExtension;

        /// <summary>
        /// Server passed to every FillBoundCombo call. It stays empty until the main constructor
        /// assigns it, so it must be set before InitControls runs.
        /// </summary>
        private string remoteServer = "";

        /// <summary>
        /// Class name recorded on exceptions thrown or rethrown by this form.
        /// </summary>
        private string CLASS_NAME = "DataExportDelimitedOptions";

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public so the caller can read the edited values after the dialog returns OK. It starts
        /// as a new instance and is replaced by a non-null constructor argument.
        /// </summary>
        public OutputOptions options = new OutputOptions();


        /// <summary>
        /// Creates the form without calling InitializeComponent, so no controls are built and
        /// nothing is loaded.
        /// </summary>
        public DataExportDelimitedOptions()
        {
        }

        public DataExportDelimitedOptions(
                string sdiServer,
            OutputOptions outputOptions,
            int templateId)
        {
            string METHOD_NAME = "CustomerProfileForm";
            try
            {
                //Required for Windows Form Designer support
                InitializeComponent();

                // A null argument keeps the default new OutputOptions instead.
                if (outputOptions != null)
                {
                    options = outputOptions;
                }
                // SourceId is overwritten with the template id whether or not options were passed
                // in.
                options.SourceId = templateId;

                // The server must be stored before InitControls, because the combos are loaded
                // from it.
                remoteServer = sdiServer;
                InitControls();

            }
            catch (TortaraException ex)
            {
                // A TortaraException gets this frame added to its call stack. Any other exception
                // is wrapped, with this class and method name attached.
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


        private void InitControls()
        {
            string METHOD_NAME = "LoadData";
            try
            {
                // Single argument handed to the document_subtypes_retrieve_p call below.
                object[] parameters = new object[1] { 9000 };


                // Hidden at start; only a failed ValidateDetails shows it again.
                lblRequired.Visible = false;

                //bind document subtypes combo
                CommonMethods.FillBoundCombo(cboDefaultSubtype, remoteServer, "document_subtypes_retrieve_p", "description", "id", false, true, true, parameters);

                // The delimiter and end-of-row lists are filled before the saved ids are applied
                // below. Setting SelectedValue on a bound combo only selects an item that is
                // already in its list.
                CommonMethods.FillBoundCombo(remoteServer, "id", "description", "data_export_field_delimiters_t", cboDelimiter, null, false, true, "description");
                CommonMethods.FillBoundCombo(remoteServer, "id", "description", "data_export_end_of_row_options_t", cboEndOfRow, null, false, true, "description");
                if (options != null)
                {

                    chkIncludeColumnHeader.Checked = options.IncludeColumnHeader;
                    chkAppendDate.Checked = options.AppendDate;
                    chkAppendTime.Checked = options.AppendTime;
                    chkPrependDate.Checked = options.PrependDate;
                    chkPrependTime.Checked = options.PrependTime;
                    chkQuoteAllFields.Checked = options.QuoteAllFields;
                    // An id of 0 means "not set", so the combo keeps whatever selection the fill
                    // left it with. Save writes 0 back for an unselected default subtype, so the
                    // two sides match.
                    if (options.DefaultDocumentSubtypeId != 0)
                    {
                        cboDefaultSubtype.SelectedValue = options.DefaultDocumentSubtypeId;
                    }

                    if (options.DelimiterId != 0)
                    {
                        cboDelimiter.SelectedValue = options.DelimiterId;
                    }
                    if (options.EndOfRowId != 0)
                    {
                        cboEndOfRow.SelectedValue = options.EndOfRowId;
                    }

                    // Saved extensions already carry a leading dot from btnSave_Click, so the box
                    // shows values such as ".csv".
                    if (options.FileExtention != null)
                    {
                        txtFileExtension.Text = options.FileExtention.ToString();
                    }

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
        /// Returns true only when all three required inputs have a value. All three checks always
        /// run, so every missing field is marked at once, not just the first.
        /// </summary>
        private bool ValidateDetails()
        {
            string METHOD_NAME = "ValidateDetails";
            try
            {
                bool validFlag = true;


                // Colors and the notice are reset first, so fields corrected since the last
                // attempt lose their red mark.
                lblDelimiter.ForeColor = Color.Empty;
                lblFileExtension.ForeColor = Color.Empty;
                lblEndOfRow.ForeColor = Color.Empty;
                lblRequired.Visible = false;

                // A combo whose selected value is DBNull counts as having no choice.
                if (cboDelimiter.SelectedValue == DBNull.Value)
                {
                    validFlag = false;
                    lblDelimiter.ForeColor = Color.Firebrick;
                }
                if (txtFileExtension.Text == string.Empty)
                {
                    validFlag = false;
                    lblFileExtension.ForeColor = Color.Firebrick;
                }
                if (cboEndOfRow.SelectedValue == DBNull.Value)
                {
                    validFlag = false;
                    lblEndOfRow.ForeColor = Color.Firebrick;
                }

                // The shared "Required Fields" notice appears when any check failed, alongside the
                // red labels.
                if (!validFlag)
                {
                    lblRequired.Visible = true;
                }

                return validFlag;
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
        /// Writes the controls back into options only when validation passes. Otherwise the form
        /// stays open with the missing fields marked, and options is left untouched.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            try
            {
                if (ValidateDetails())
                {
                    options.IncludeColumnHeader = chkIncludeColumnHeader.Checked;
                    options.AppendDate = chkAppendDate.Checked;
                    options.AppendTime = chkAppendTime.Checked;
                    options.PrependDate = chkPrependDate.Checked;
                    options.PrependTime = chkPrependTime.Checked;
                    options.QuoteAllFields = chkQuoteAllFields.Checked;

                    // The default subtype is optional: a DBNull selection is stored as 0, which
                    // InitControls reads back as "not set".
                    if (cboDefaultSubtype.SelectedValue != DBNull.Value)
                    {
                        options.DefaultDocumentSubtypeId = Convert.ToInt32(cboDefaultSubtype.SelectedValue);
                    }
                    else
                    {
                        options.DefaultDocumentSubtypeId = 0;
                    }

                    if (cboDelimiter.SelectedValue != DBNull.Value)
                    {
                        options.DelimiterId = Convert.ToInt32(cboDelimiter.SelectedValue);
                    }
                    else
                    {
                        options.DelimiterId = 0;
                    }
                    if (cboEndOfRow.SelectedValue != DBNull.Value)
                    {
                        options.EndOfRowId = Convert.ToInt32(cboEndOfRow.SelectedValue);
                    }
                    else
                    {
                        options.EndOfRowId = 0;
                    }
                    // The box lowercases typed input (CharacterCasing.Lower). A dot is added only
                    // when missing, so "csv" is stored as ".csv" and ".txt" stays ".txt".
                    if (txtFileExtension.Text != string.Empty)
                    {
                        StringBuilder extension = new StringBuilder();

                        if (!txtFileExtension.Text.StartsWith("."))
                        {
                            extension.Append('.');
                        }
                        extension.Append(txtFileExtension.Text);
                        options.FileExtention = extension.ToString();
                    }

                    // OK tells the caller it may read options. Cancel closes through btnCancel's
                    // DialogResult without this handler running.
                    DialogResult = DialogResult.OK;
                    Close();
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
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from the finalizer
            // path. The base Form then disposes its child controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataExportDelimitedOptions));
            this.GrpFileOptions = new Tortara.Framework.Controls.NGroupBox();
            this.txtFileExtension = new System.Windows.Forms.TextBox();
            this.lblFileExtension = new Tortara.Framework.Controls.NLabel();
            this.lblDefaultDocumentSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDefaultSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.chkPrependTime = new Tortara.Framework.Controls.NCheckBox();
            this.chkPrependDate = new Tortara.Framework.Controls.NCheckBox();
            this.chkAppendTime = new Tortara.Framework.Controls.NCheckBox();
            this.chkAppendDate = new Tortara.Framework.Controls.NCheckBox();
            this.nLabel1 = new Tortara.Framework.Controls.NLabel();
            this.lblValidationErrors = new Tortara.Framework.Controls.NLabel();
            this.btnSave = new Tortara.Framework.Controls.NButton();
            this.grpDataOptions = new Tortara.Framework.Controls.NGroupBox();
            this.lblEndOfRow = new Tortara.Framework.Controls.NLabel();
            this.lblDelimiter = new Tortara.Framework.Controls.NLabel();
            this.chkQuoteAllFields = new Tortara.Framework.Controls.NCheckBox();
            this.cboEndOfRow = new Tortara.Framework.Controls.NStandardCombo();
            this.cboDelimiter = new Tortara.Framework.Controls.NStandardCombo();
            this.chkIncludeColumnHeader = new Tortara.Framework.Controls.NCheckBox();
            this.lblMerchantId = new Tortara.Framework.Controls.NLabel();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.GrpFileOptions.SuspendLayout();
            this.grpDataOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // GrpFileOptions
            // 
            this.GrpFileOptions.AssociatedLabel = null;
            this.GrpFileOptions.CanGrowHorizontally = false;
            this.GrpFileOptions.CanGrowVertically = false;
            this.GrpFileOptions.Controls.Add(this.txtFileExtension);
            this.GrpFileOptions.Controls.Add(this.lblFileExtension);
            this.GrpFileOptions.Controls.Add(this.lblDefaultDocumentSubtype);
            this.GrpFileOptions.Controls.Add(this.cboDefaultSubtype);
            this.GrpFileOptions.Controls.Add(this.chkPrependTime);
            this.GrpFileOptions.Controls.Add(this.chkPrependDate);
            this.GrpFileOptions.Controls.Add(this.chkAppendTime);
            this.GrpFileOptions.Controls.Add(this.chkAppendDate);
            this.GrpFileOptions.Controls.Add(this.nLabel1);
            this.GrpFileOptions.FixedHeight = 0D;
            this.GrpFileOptions.FixedWidth = 0D;
            this.GrpFileOptions.HeightFactor = 1D;
            this.GrpFileOptions.Location = new System.Drawing.Point(10, 143);
            this.GrpFileOptions.Name = "GrpFileOptions";
            this.GrpFileOptions.Required = false;
            this.GrpFileOptions.Size = new System.Drawing.Size(262, 181);
            this.GrpFileOptions.TabIndex = 18;
            this.GrpFileOptions.TabStop = false;
            this.GrpFileOptions.Text = "File Options";
            this.GrpFileOptions.WidthFactor = 1D;
            // 
            // txtFileExtension
            // 
            this.txtFileExtension.CharacterCasing = System.Windows.Forms.CharacterCasing.Lower;
            this.txtFileExtension.Location = new System.Drawing.Point(96, 117);
            this.txtFileExtension.Name = "txtFileExtension";
            this.txtFileExtension.Size = new System.Drawing.Size(121, 20);
            this.txtFileExtension.TabIndex = 16;
            // 
            // lblFileExtension
            // 
            this.lblFileExtension.AssociatedLabel = null;
            this.lblFileExtension.AutoSize = true;
            this.lblFileExtension.IsDataLabel = false;
            this.lblFileExtension.Location = new System.Drawing.Point(4, 121);
            this.lblFileExtension.Name = "lblFileExtension";
            this.lblFileExtension.Required = false;
            this.lblFileExtension.Size = new System.Drawing.Size(75, 13);
            this.lblFileExtension.TabIndex = 15;
            this.lblFileExtension.Text = "File Extension:";
            // 
            // lblDefaultDocumentSubtype
            // 
            this.lblDefaultDocumentSubtype.AssociatedLabel = null;
            this.lblDefaultDocumentSubtype.AutoSize = true;
            this.lblDefaultDocumentSubtype.IsDataLabel = false;
            this.lblDefaultDocumentSubtype.Location = new System.Drawing.Point(4, 146);
            this.lblDefaultDocumentSubtype.Name = "lblDefaultDocumentSubtype";
            this.lblDefaultDocumentSubtype.Required = false;
            this.lblDefaultDocumentSubtype.Size = new System.Drawing.Size(86, 13);
            this.lblDefaultDocumentSubtype.TabIndex = 14;
            this.lblDefaultDocumentSubtype.Text = "Default Subtype:";
            // 
            // cboDefaultSubtype
            // 
            this.cboDefaultSubtype.AssociatedLabel = null;
            this.cboDefaultSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDefaultSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDefaultSubtype.FormattingEnabled = true;
            this.cboDefaultSubtype.IsDirty = false;
            this.cboDefaultSubtype.Location = new System.Drawing.Point(96, 143);
            this.cboDefaultSubtype.Name = "cboDefaultSubtype";
            this.cboDefaultSubtype.Required = false;
            this.cboDefaultSubtype.Size = new System.Drawing.Size(121, 21);
            this.cboDefaultSubtype.TabIndex = 9;
            // 
            // chkPrependTime
            // 
            this.chkPrependTime.AssociatedLabel = null;
            this.chkPrependTime.AutoSize = true;
            this.chkPrependTime.IsDirty = false;
            this.chkPrependTime.Location = new System.Drawing.Point(6, 92);
            this.chkPrependTime.Name = "chkPrependTime";
            this.chkPrependTime.Required = false;
            this.chkPrependTime.Size = new System.Drawing.Size(154, 17);
            this.chkPrependTime.TabIndex = 7;
            this.chkPrependTime.Text = "Prepend Time to File Name";
            this.chkPrependTime.UseVisualStyleBackColor = true;
            // 
            // chkPrependDate
            // 
            this.chkPrependDate.AssociatedLabel = null;
            this.chkPrependDate.AutoSize = true;
            this.chkPrependDate.IsDirty = false;
            this.chkPrependDate.Location = new System.Drawing.Point(6, 70);
            this.chkPrependDate.Name = "chkPrependDate";
            this.chkPrependDate.Required = false;
            this.chkPrependDate.Size = new System.Drawing.Size(154, 17);
            this.chkPrependDate.TabIndex = 6;
            this.chkPrependDate.Text = "Prepend Date to File Name";
            this.chkPrependDate.UseVisualStyleBackColor = true;
            // 
            // chkAppendTime
            // 
            this.chkAppendTime.AssociatedLabel = null;
            this.chkAppendTime.AutoSize = true;
            this.chkAppendTime.IsDirty = false;
            this.chkAppendTime.Location = new System.Drawing.Point(6, 46);
            this.chkAppendTime.Name = "chkAppendTime";
            this.chkAppendTime.Required = false;
            this.chkAppendTime.Size = new System.Drawing.Size(151, 17);
            this.chkAppendTime.TabIndex = 5;
            this.chkAppendTime.Text = "Append Time to File Name";
            this.chkAppendTime.UseVisualStyleBackColor = true;
            // 
            // chkAppendDate
            // 
            this.chkAppendDate.AssociatedLabel = null;
            this.chkAppendDate.AutoSize = true;
            this.chkAppendDate.IsDirty = false;
            this.chkAppendDate.Location = new System.Drawing.Point(6, 23);
            this.chkAppendDate.Name = "chkAppendDate";
            this.chkAppendDate.Required = false;
            this.chkAppendDate.Size = new System.Drawing.Size(151, 17);
            this.chkAppendDate.TabIndex = 4;
            this.chkAppendDate.Text = "Append Date to File Name";
            this.chkAppendDate.UseVisualStyleBackColor = true;
            // 
            // nLabel1
            // 
            this.nLabel1.AssociatedLabel = null;
            this.nLabel1.AutoSize = true;
            this.nLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.nLabel1.IsDataLabel = false;
            this.nLabel1.Location = new System.Drawing.Point(77, 22);
            this.nLabel1.Name = "nLabel1";
            this.nLabel1.Required = false;
            this.nLabel1.Size = new System.Drawing.Size(0, 13);
            this.nLabel1.TabIndex = 8;
            // 
            // lblValidationErrors
            // 
            this.lblValidationErrors.AssociatedLabel = null;
            this.lblValidationErrors.AutoSize = true;
            this.lblValidationErrors.ForeColor = System.Drawing.Color.Firebrick;
            this.lblValidationErrors.IsDataLabel = false;
            this.lblValidationErrors.Location = new System.Drawing.Point(12, 311);
            this.lblValidationErrors.Name = "lblValidationErrors";
            this.lblValidationErrors.Required = false;
            this.lblValidationErrors.Size = new System.Drawing.Size(0, 13);
            this.lblValidationErrors.TabIndex = 21;
            // 
            // btnSave
            // 
            this.btnSave.AssociatedLabel = null;
            this.btnSave.AssociatedMenuName = null;
            this.btnSave.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CustomShow;
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnSave.Location = new System.Drawing.Point(126, 330);
            this.btnSave.Name = "btnSave";
            this.btnSave.Required = false;
            this.btnSave.Size = new System.Drawing.Size(70, 23);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "&Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // grpDataOptions
            // 
            this.grpDataOptions.AssociatedLabel = null;
            this.grpDataOptions.CanGrowHorizontally = false;
            this.grpDataOptions.CanGrowVertically = false;
            this.grpDataOptions.Controls.Add(this.lblEndOfRow);
            this.grpDataOptions.Controls.Add(this.lblDelimiter);
            this.grpDataOptions.Controls.Add(this.chkQuoteAllFields);
            this.grpDataOptions.Controls.Add(this.cboEndOfRow);
            this.grpDataOptions.Controls.Add(this.cboDelimiter);
            this.grpDataOptions.Controls.Add(this.chkIncludeColumnHeader);
            this.grpDataOptions.Controls.Add(this.lblMerchantId);
            this.grpDataOptions.FixedHeight = 0D;
            this.grpDataOptions.FixedWidth = 0D;
            this.grpDataOptions.HeightFactor = 1D;
            this.grpDataOptions.Location = new System.Drawing.Point(12, 12);
            this.grpDataOptions.Name = "grpDataOptions";
            this.grpDataOptions.Required = false;
            this.grpDataOptions.Size = new System.Drawing.Size(262, 125);
            this.grpDataOptions.TabIndex = 17;
            this.grpDataOptions.TabStop = false;
            this.grpDataOptions.Text = "Data Options";
            this.grpDataOptions.WidthFactor = 1D;
            // 
            // lblEndOfRow
            // 
            this.lblEndOfRow.AssociatedLabel = null;
            this.lblEndOfRow.AutoSize = true;
            this.lblEndOfRow.IsDataLabel = false;
            this.lblEndOfRow.Location = new System.Drawing.Point(6, 70);
            this.lblEndOfRow.Name = "lblEndOfRow";
            this.lblEndOfRow.Required = false;
            this.lblEndOfRow.Size = new System.Drawing.Size(68, 13);
            this.lblEndOfRow.TabIndex = 14;
            this.lblEndOfRow.Text = "End Of Row:";
            // 
            // lblDelimiter
            // 
            this.lblDelimiter.AssociatedLabel = null;
            this.lblDelimiter.AutoSize = true;
            this.lblDelimiter.IsDataLabel = false;
            this.lblDelimiter.Location = new System.Drawing.Point(6, 43);
            this.lblDelimiter.Name = "lblDelimiter";
            this.lblDelimiter.Required = false;
            this.lblDelimiter.Size = new System.Drawing.Size(50, 13);
            this.lblDelimiter.TabIndex = 13;
            this.lblDelimiter.Text = "Delimiter:";
            // 
            // chkQuoteAllFields
            // 
            this.chkQuoteAllFields.AssociatedLabel = null;
            this.chkQuoteAllFields.AutoSize = true;
            this.chkQuoteAllFields.IsDirty = false;
            this.chkQuoteAllFields.Location = new System.Drawing.Point(7, 17);
            this.chkQuoteAllFields.Name = "chkQuoteAllFields";
            this.chkQuoteAllFields.Required = false;
            this.chkQuoteAllFields.Size = new System.Drawing.Size(99, 17);
            this.chkQuoteAllFields.TabIndex = 0;
            this.chkQuoteAllFields.Text = "Quote All Fields";
            this.chkQuoteAllFields.UseVisualStyleBackColor = true;
            // 
            // cboEndOfRow
            // 
            this.cboEndOfRow.AssociatedLabel = null;
            this.cboEndOfRow.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboEndOfRow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboEndOfRow.FormattingEnabled = true;
            this.cboEndOfRow.IsDirty = false;
            this.cboEndOfRow.Location = new System.Drawing.Point(94, 67);
            this.cboEndOfRow.Name = "cboEndOfRow";
            this.cboEndOfRow.Required = false;
            this.cboEndOfRow.Size = new System.Drawing.Size(121, 21);
            this.cboEndOfRow.TabIndex = 2;
            // 
            // cboDelimiter
            // 
            this.cboDelimiter.AssociatedLabel = null;
            this.cboDelimiter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDelimiter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDelimiter.FormattingEnabled = true;
            this.cboDelimiter.IsDirty = false;
            this.cboDelimiter.Location = new System.Drawing.Point(94, 40);
            this.cboDelimiter.Name = "cboDelimiter";
            this.cboDelimiter.Required = false;
            this.cboDelimiter.Size = new System.Drawing.Size(121, 21);
            this.cboDelimiter.TabIndex = 1;
            // 
            // chkIncludeColumnHeader
            // 
            this.chkIncludeColumnHeader.AssociatedLabel = null;
            this.chkIncludeColumnHeader.AutoSize = true;
            this.chkIncludeColumnHeader.IsDirty = false;
            this.chkIncludeColumnHeader.Location = new System.Drawing.Point(7, 94);
            this.chkIncludeColumnHeader.Name = "chkIncludeColumnHeader";
            this.chkIncludeColumnHeader.Required = false;
            this.chkIncludeColumnHeader.Size = new System.Drawing.Size(137, 17);
            this.chkIncludeColumnHeader.TabIndex = 3;
            this.chkIncludeColumnHeader.Text = "Include Column Header";
            this.chkIncludeColumnHeader.UseVisualStyleBackColor = true;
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
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = Tortara.Framework.Controls.NButton.ButtonType.CustomShow;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(202, 330);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(70, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "&Cancel";
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(7, 335);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(80, 13);
            this.lblRequired.TabIndex = 22;
            this.lblRequired.Text = "Required Fields";
            // 
            // DataExportDelimitedOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 359);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.GrpFileOptions);
            this.Controls.Add(this.lblValidationErrors);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.grpDataOptions);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DataExportDelimitedOptions";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Delimited Export Options";
            this.GrpFileOptions.ResumeLayout(false);
            this.GrpFileOptions.PerformLayout();
            this.grpDataOptions.ResumeLayout(false);
            this.grpDataOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
