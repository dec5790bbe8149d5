/*
 * Lets a user name a document type or subtype and set its expiration-flag rules, loading any saved
 * rules for an existing id before the form is shown. Each constructor stores its arguments in
 * private properties and builds the controls. It then calls BindControls to fill the name, the
 * lookup lists and the saved rule values, and ToggleControls to decide which inputs are enabled
 * and visible. Save checks the name and hands off to SaveData, which copies the control values
 * into the public properties and sets the OK result, so the dialog itself writes no rules back.
 * Errors are wrapped in TortaraException with a class and method frame; the event handlers display
 * them, while the other methods rethrow to their caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Solsalio.Common;
using DocumentTypeOrSubtype = Solsalio.Common.MethEnumerators.DocumentTypeOrSubtype;
using Tortara.Framework.ExceptionManagement;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Microsoft.Data.SqlClient;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;

namespace Solsalio.Client
{
    /// <summary>
    /// Modal dialog that edits a document type or subtype name and its expiration-flag rules. The
    /// caller reads the public properties after an OK result.
    /// </summary>
    public class DocumentInputBox : Form
    {
        /// <summary>
        /// Paired with each method's METHOD_NAME to label the frame pushed onto, or used to build,
        /// a TortaraException.
        /// </summary>
        private const string CLASS_NAME = "DocumentInputBox";

        /// <summary>
        /// Owns the tooltip, so Dispose releases it together with this container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Label lblName;
        private TextBox txtName;
        private GroupBox grpExpirationRules;
        private CheckBox chkUseExpirationRules;
        private Label lblFlagSeverity;
        private Button btnCancel;
        private Button btnSave;
        private NumericUpDown nmBuffer;
        private Label lblBuffer;
        private ToolTip toolTip;
        private Label lblDefaultExpiration;
        private NumericUpDown nmDefaultExpirationDays;
        private Label lblFlagTypes;
        private NStandardCombo cboFlagSeverity;
        private NCheckedListBox clbFlagTypes;
        private NCheckBox chkConstrainPdf;
        private NLabel lblConstrainPdf;
        private NLabel lblBillable;
        private NCheckBox chkBillable;

        /// <summary>
        /// Set once by a constructor and read by BindControls and ToggleControls to set up the
        /// form.
        /// </summary>
        private string DialogName { get; set; }
        private string DefaultText { get; set; }
        private int MaxLength { get; set; }
        /// <summary>
        /// Passed to the fill calls that load the severity and flag-type lookup lists.
        /// </summary>
        private string Server { get; set; }
        private string LabelValue { get; set; }
        private char TypeOrSubtype { get; set; }
        /// <summary>
        /// Null means there is nothing saved to look up, so BindControls skips the rules retrieve.
        /// </summary>
        private int? TypeOrSubtypeId { get; set; }
        /// <summary>
        /// Results for the caller, filled by SaveData. ConstrainPdf and Billable are also read by
        /// BindControls to set the starting state of their check boxes.
        /// </summary>
        public string NewName { get; set; }
        public bool UseExpirationRules { get; set; }
        public int FlagSeverity { get; set; }
        public int Buffer { get; set; }
        public int DefaultExpirationDays { get; set; }
        public string FlagTypes { get; set; }
        public bool ConstrainPdf { get; set; }
        public bool Billable { get; set; }

        /// <summary>
        /// Same as the full overload, with billable left false.
        /// </summary>
        public DocumentInputBox(string server, string text, string caption, string defaultText, int maxLength, DocumentTypeOrSubtype typeOrSubtype, int? typeOrSubtypeId, bool isSystem, bool constrainPdf) : this(server, text, caption, defaultText, maxLength, typeOrSubtype, typeOrSubtypeId, isSystem, constrainPdf, false)
        {

        }

        /// <summary>
        /// Unlike the shorter overloads, this one has no try block. An error from BindControls
        /// reaches the caller as the TortaraException BindControls threw, without a constructor
        /// frame on its stack.
        /// </summary>
        public DocumentInputBox(string server, string text, string caption, string defaultText, int maxLength, DocumentTypeOrSubtype typeOrSubtype, int? typeOrSubtypeId, bool isSystem, bool constrainPdf, bool billable)
        {
            // Must run first, because every later step reads or sets controls this call creates.
            InitializeComponent();
            // Keeps the dialog above other windows while it is open.
            TopMost = true;
            LabelValue = text;
            DialogName = caption;
            DefaultText = defaultText;
            MaxLength = maxLength;
            Server = server;
            // Stored as the enum's char value. ToggleControls compares it against 'S'.
            TypeOrSubtype = (char)typeOrSubtype;
            TypeOrSubtypeId = typeOrSubtypeId;
            ConstrainPdf = constrainPdf;
            Billable = billable;
            // A system entry keeps its name read-only. The other fields stay editable.
            txtName.Enabled = !isSystem;
            BindControls();
            // Needed even after BindControls. CheckedChanged fires only when the box changes, so a
            // dialog with no saved rules would otherwise leave the rule controls enabled and the
            // 'S' extras hidden.
            ToggleControls();
        }

        /// <summary>
        /// Without isSystem the name is always editable, and ConstrainPdf and Billable stay false.
        /// </summary>
        public DocumentInputBox(string server, string text, string caption, string defaultText, int maxLength, DocumentTypeOrSubtype typeOrSubtype, int? typeOrSubtypeId)
        {
            // Names the frame added when an exception passes through this constructor.
            const string METHOD_NAME = "DocumentInputBox";
            try
            {
                // Same steps as the full constructor except that txtName.Enabled, ConstrainPdf and
                // Billable are not set, so the 'S' extras start unchecked.
                InitializeComponent();
                TopMost = true;
                LabelValue = text;
                DialogName = caption;
                DefaultText = defaultText;
                MaxLength = maxLength;
                Server = server;
                TypeOrSubtype = (char)typeOrSubtype;
                TypeOrSubtypeId = typeOrSubtypeId;
                BindControls();
                ToggleControls();
            }
            catch (TortaraException ex)
            {
                // Adds this frame to the exception's call stack, then passes the exception on.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                // SQL errors and all others are wrapped the same way, with an empty message and
                // the original exception as the inner cause.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // Runs on success and on failure, so the cursor is always reset before the
                // constructor exits.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Takes isSystem but no constrainPdf or billable, so both of those check boxes start
        /// unchecked.
        /// </summary>
        public DocumentInputBox(string server, string text, string caption, string defaultText, int maxLength, DocumentTypeOrSubtype typeOrSubtype, int? typeOrSubtypeId, bool isSystem)
        {
            const string METHOD_NAME = "DocumentInputBox";

            try
            {
                InitializeComponent();
                TopMost = true;
                LabelValue = text;
                DialogName = caption;
                DefaultText = defaultText;
                MaxLength = maxLength;
                Server = server;
                TypeOrSubtype = (char)typeOrSubtype;
                TypeOrSubtypeId = typeOrSubtypeId;
                // Must come before BindControls only in the sense that both just set up controls;
                // nothing in BindControls reads Enabled.
                txtName.Enabled = !isSystem;
                BindControls();
                ToggleControls();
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
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Fills the controls from the constructor values, then loads any saved rules. The lookup
        /// lists must be filled before the saved selections are applied.
        /// </summary>
        private void BindControls()
        {
            const string METHOD_NAME = "BindControls";

            try
            {
                // The name is shown as given. It is not trimmed here; trimming happens only when
                // the dialog is saved.
                txtName.Text = DefaultText;
                // Replaces the placeholder title "0" set in InitializeComponent.
                Text = DialogName;
                lblName.Text = LabelValue;
                chkConstrainPdf.Checked = ConstrainPdf;
                chkBillable.Checked = Billable;

                // Severities with id 1 or 4 are left out, and the list is ordered by id.
                CommonMethods.FillBoundCombo(Server, "id", "description", "severity_types_t", cboFlagSeverity, "id not in (1, 4)", false, false, "id");
                // No filter is applied, so every row of the view becomes an item. Each item is a
                // DataRowView, which the loop below and SaveData both cast to.
                CommonMethods.FillBoundListControl(Server, "id", "description", "system_flag_types_v", clbFlagTypes);

                // With no id there are no saved rules to load, so the rules box stays unchecked.
                if (TypeOrSubtypeId != null)
                {
                    // Runs the retrieve on a worker thread and blocks on Result, so the rule
                    // controls are filled before the constructor returns and the form is shown.
                    var rulesDs = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("document_expiration_rules_retrieve_p", false, TypeOrSubtype, TypeOrSubtypeId)).Result;
                    // Missing tables and empty results both count as "no saved rules". When
                    // several rows come back, only the first is read.
                    if (rulesDs.Tables.Count == 0 || rulesDs.Tables[0].Rows.Count == 0)
                    {
                        // Leaves the box at its default. ToggleControls, run later by the
                        // constructor, then disables the rule inputs.
                        chkUseExpirationRules.Checked = false;
                    }
                    else
                    {
                        // Changing the box from unchecked to checked raises CheckedChanged, which
                        // runs ToggleControls and enables the rule inputs before their values are
                        // set below.
                        chkUseExpirationRules.Checked = true;
                        var rulesDr = rulesDs.Tables[0].Rows[0];
                        // The combo must already be filled (above) for this value to select an
                        // item. The cast requires the column to hold an int.
                        cboFlagSeverity.SelectedValue = (int)rulesDr["flag_severity_id"];
                        // NumericUpDown.Value throws if the stored number is outside
                        // Minimum..Maximum: 0..365 here and 0..3652 below. The catch then wraps it
                        // in a TortaraException.
                        nmBuffer.Value = Convert.ToDecimal(rulesDr["expiration_date_buffer"]);
                        nmDefaultExpirationDays.Value = Convert.ToDecimal(rulesDr["default_expiration_days"]);

                        var flagTypes = new List<int>();
                        // A blank or whitespace list leaves every flag type unchecked. It also
                        // keeps int.Parse from being handed an empty string.
                        if (rulesDr["flag_type_ids"].ToString().Trim().Length > 0)
                        {
                            // Reads the same comma format SaveData writes. For example, "2,5"
                            // checks the items whose id is 2 or 5. Ids with no matching item are
                            // ignored.
                            flagTypes = rulesDr["flag_type_ids"].ToString().Split(',').Select(int.Parse).ToList();
                            // Walks the list by position because SetItemChecked takes an index
                            // rather than an item.
                            for (int i = 0; i < clbFlagTypes.Items.Count; i++)
                            {
                                var itm = (DataRowView)clbFlagTypes.Items[i];
                                // Requires the id column to hold an int. Boxed values of any other
                                // type make this cast throw.
                                if (flagTypes.Contains((int)itm["id"]))
                                {
                                    clbFlagTypes.SetItemChecked(i, true);
                                }
                            }
                        }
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
            finally
            {
                // Resets the cursor whether the load succeeded or threw.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Errors are shown here rather than rethrown, so a failed save leaves the dialog open for
        /// another try.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";
            // A name that is empty or only spaces is refused. The dialog stays open because
            // DialogResult is not set.
            if (txtName.Text.Trim().Length == 0)
            {
                MessageBox.Show("You must choose a name.");
                return;
            }
            try
            {
                // Any exception from SaveData is caught below, and DialogResult is set only after
                // every earlier property assignment has succeeded.
                SaveData();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Shows the error in place instead of rethrowing, which would leave a button click
                // with no handler above it.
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
        /// Copies the control values into the public properties and sets the OK result.
        /// </summary>
        private void SaveData()
        {
            const string METHOD_NAME = "SaveData";

            try
            {
                // Uses the same trim as the empty check in btnSave_Click. A result reached through
                // Save therefore always has at least one non-space character.
                NewName = txtName.Text.Trim();
                // The rule values are copied whether or not the box is checked. The caller decides
                // from UseExpirationRules whether to use them.
                UseExpirationRules = chkUseExpirationRules.Checked;
                // If no severity is selected, this cast throws before DialogResult is set.
                // btnSave_Click shows the error and the dialog stays open.
                FlagSeverity = (int)cboFlagSeverity.SelectedValue;
                // NumericUpDown keeps DecimalPlaces at its default of 0 here, so the decimal is a
                // whole number. It is at most 365, or 3652 on the next line, and fits in an int
                // without loss.
                Buffer = (int)nmBuffer.Value;
                DefaultExpirationDays = (int)nmDefaultExpirationDays.Value;
                // Comma-joined ids of the checked items. For example, items with ids 2 and 5 give
                // "2,5", and none checked gives "". BindControls parses this same format back.
                FlagTypes = string.Join(",", clbFlagTypes.CheckedItems.Cast<DataRowView>().Select(x => x["id"].ToString()));
                ConstrainPdf = chkConstrainPdf.Checked;
                // The form closes only after the click handler returns, so Billable, set on the
                // next line, is still filled in when the caller reads it.
                DialogResult = DialogResult.OK;
                Billable = chkBillable.Checked;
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
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The designer also gives btnCancel a DialogResult of Cancel, so a click closes the form
        /// with Cancel even apart from this handler.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";
            try
            {
                // Setting DialogResult on a modal form closes it. Escape gets the same result
                // through CancelButton.
                DialogResult = DialogResult.Cancel;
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
        /// Enables or disables the rule inputs when the rules box is ticked or cleared.
        /// </summary>
        private void chkUseExpirationRules_CheckedChanged(object sender, EventArgs e)
        {
            // Names the frame shown if toggling fails while the user is ticking the box.
            const string METHOD_NAME = "chkUseExpirationRules_CheckedChanged";
            try
            {
                ToggleControls();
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
        /// The rule inputs are enabled only while the rules box is checked.
        /// </summary>
        private void ToggleControls()
        {
            const string METHOD_NAME = "ToggleControls";

            try
            {
                // Read fresh on each call, so the inputs always match the box's current state,
                // whether ToggleControls is called from a constructor or from the event.
                var enable = chkUseExpirationRules.Checked;
                cboFlagSeverity.Enabled = enable;
                nmBuffer.Enabled = enable;
                nmDefaultExpirationDays.Enabled = enable;
                clbFlagTypes.Enabled = enable;

                // The PDF-only and billable controls start hidden. Only 'S' shows them, and
                // nothing here hides them again.
                if (TypeOrSubtype == 'S')
                {
                    lblConstrainPdf.Visible = true;
                    chkConstrainPdf.Visible = true;
                    lblBillable.Visible = true;
                    chkBillable.Visible = true;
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
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Disposes the components container, which holds the tooltip, only on an explicit dispose.
        /// The base call disposes the form and the controls in its Controls collection.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the CheckedChanged and Click handlers. Save is the
        /// AcceptButton, so Enter runs btnSave_Click and its name check, and Cancel is the
        /// CancelButton. The rules check box sits at the top edge of the group box, above the
        /// inputs it enables. The PDF-only and billable rows sit between the name and the group box
        /// and start hidden until ToggleControls shows them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblName = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.grpExpirationRules = new System.Windows.Forms.GroupBox();
            this.clbFlagTypes = new Tortara.Framework.Controls.NCheckedListBox();
            this.cboFlagSeverity = new Tortara.Framework.Controls.NStandardCombo();
            this.lblFlagTypes = new System.Windows.Forms.Label();
            this.chkUseExpirationRules = new System.Windows.Forms.CheckBox();
            this.nmDefaultExpirationDays = new System.Windows.Forms.NumericUpDown();
            this.lblDefaultExpiration = new System.Windows.Forms.Label();
            this.nmBuffer = new System.Windows.Forms.NumericUpDown();
            this.lblBuffer = new System.Windows.Forms.Label();
            this.lblFlagSeverity = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.chkConstrainPdf = new Tortara.Framework.Controls.NCheckBox();
            this.lblConstrainPdf = new Tortara.Framework.Controls.NLabel();
            this.lblBillable = new Tortara.Framework.Controls.NLabel();
            this.chkBillable = new Tortara.Framework.Controls.NCheckBox();
            this.grpExpirationRules.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmDefaultExpirationDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmBuffer)).BeginInit();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(12, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(62, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "(labelValue)";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(132, 6);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(176, 20);
            this.txtName.TabIndex = 0;
            // 
            // grpExpirationRules
            // 
            this.grpExpirationRules.Controls.Add(this.clbFlagTypes);
            this.grpExpirationRules.Controls.Add(this.cboFlagSeverity);
            this.grpExpirationRules.Controls.Add(this.lblFlagTypes);
            this.grpExpirationRules.Controls.Add(this.chkUseExpirationRules);
            this.grpExpirationRules.Controls.Add(this.nmDefaultExpirationDays);
            this.grpExpirationRules.Controls.Add(this.lblDefaultExpiration);
            this.grpExpirationRules.Controls.Add(this.nmBuffer);
            this.grpExpirationRules.Controls.Add(this.lblBuffer);
            this.grpExpirationRules.Controls.Add(this.lblFlagSeverity);
            this.grpExpirationRules.Location = new System.Drawing.Point(12, 86);
            this.grpExpirationRules.Name = "grpExpirationRules";
            this.grpExpirationRules.Size = new System.Drawing.Size(296, 177);
            this.grpExpirationRules.TabIndex = 2;
            this.grpExpirationRules.TabStop = false;
            // 
            // clbFlagTypes
            // 
            this.clbFlagTypes.AssociatedLabel = null;
            this.clbFlagTypes.CheckOnClick = true;
            this.clbFlagTypes.Delimiter = ",";
            this.clbFlagTypes.FormattingEnabled = true;
            this.clbFlagTypes.IsDirty = false;
            this.clbFlagTypes.Location = new System.Drawing.Point(119, 102);
            this.clbFlagTypes.Name = "clbFlagTypes";
            this.clbFlagTypes.Required = false;
            this.clbFlagTypes.ScrollAlwaysVisible = true;
            this.clbFlagTypes.SelectedIndicesList = "";
            this.clbFlagTypes.Size = new System.Drawing.Size(163, 64);
            this.clbFlagTypes.TabIndex = 5;
            // 
            // cboFlagSeverity
            // 
            this.cboFlagSeverity.AssociatedLabel = null;
            this.cboFlagSeverity.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFlagSeverity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFlagSeverity.FormattingEnabled = true;
            this.cboFlagSeverity.IsDirty = false;
            this.cboFlagSeverity.Location = new System.Drawing.Point(119, 21);
            this.cboFlagSeverity.Name = "cboFlagSeverity";
            this.cboFlagSeverity.Required = false;
            this.cboFlagSeverity.Size = new System.Drawing.Size(163, 21);
            this.cboFlagSeverity.TabIndex = 2;
            // 
            // lblFlagTypes
            // 
            this.lblFlagTypes.AutoSize = true;
            this.lblFlagTypes.Location = new System.Drawing.Point(4, 102);
            this.lblFlagTypes.Name = "lblFlagTypes";
            this.lblFlagTypes.Size = new System.Drawing.Size(82, 13);
            this.lblFlagTypes.TabIndex = 0;
            this.lblFlagTypes.Text = "Show Flags On:";
            // 
            // chkUseExpirationRules
            // 
            this.chkUseExpirationRules.AutoSize = true;
            this.chkUseExpirationRules.Location = new System.Drawing.Point(6, 0);
            this.chkUseExpirationRules.Name = "chkUseExpirationRules";
            this.chkUseExpirationRules.Size = new System.Drawing.Size(258, 17);
            this.chkUseExpirationRules.TabIndex = 1;
            this.chkUseExpirationRules.Text = "Use System Flag Expiration (Expiring Soon) Rules";
            this.chkUseExpirationRules.UseVisualStyleBackColor = true;
            this.chkUseExpirationRules.CheckedChanged += new System.EventHandler(this.chkUseExpirationRules_CheckedChanged);
            // 
            // nmDefaultExpirationDays
            // 
            this.nmDefaultExpirationDays.Location = new System.Drawing.Point(236, 49);
            this.nmDefaultExpirationDays.Maximum = new decimal(new int[] { 3652, 0, 0, 0 });
            this.nmDefaultExpirationDays.Name = "nmDefaultExpirationDays";
            this.nmDefaultExpirationDays.Size = new System.Drawing.Size(46, 20);
            this.nmDefaultExpirationDays.TabIndex = 3;
            // 
            // lblDefaultExpiration
            // 
            this.lblDefaultExpiration.AutoSize = true;
            this.lblDefaultExpiration.Location = new System.Drawing.Point(4, 51);
            this.lblDefaultExpiration.Name = "lblDefaultExpiration";
            this.lblDefaultExpiration.Size = new System.Drawing.Size(210, 13);
            this.lblDefaultExpiration.TabIndex = 0;
            this.lblDefaultExpiration.Text = "Default Calculated Expiration Date in Days:";
            this.toolTip.SetToolTip(this.lblDefaultExpiration, "Used to auto-calculate expiration date (optional)");
            // 
            // nmBuffer
            // 
            this.nmBuffer.Location = new System.Drawing.Point(236, 74);
            this.nmBuffer.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            this.nmBuffer.Name = "nmBuffer";
            this.nmBuffer.Size = new System.Drawing.Size(46, 20);
            this.nmBuffer.TabIndex = 4;
            // 
            // lblBuffer
            // 
            this.lblBuffer.AutoSize = true;
            this.lblBuffer.Location = new System.Drawing.Point(4, 76);
            this.lblBuffer.Name = "lblBuffer";
            this.lblBuffer.Size = new System.Drawing.Size(218, 13);
            this.lblBuffer.TabIndex = 0;
            this.lblBuffer.Text = "Days Prior to Exp. to Display Exp. Soon Flag:";
            this.toolTip.SetToolTip(this.lblBuffer, "Amount of days prior to expiration that the flags will show (optional)");
            // 
            // lblFlagSeverity
            // 
            this.lblFlagSeverity.AutoSize = true;
            this.lblFlagSeverity.Location = new System.Drawing.Point(4, 24);
            this.lblFlagSeverity.Name = "lblFlagSeverity";
            this.lblFlagSeverity.Size = new System.Drawing.Size(71, 13);
            this.lblFlagSeverity.TabIndex = 0;
            this.lblFlagSeverity.Text = "Flag Severity:";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(234, 269);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(153, 269);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkConstrainPdf
            // 
            this.chkConstrainPdf.AssociatedLabel = null;
            this.chkConstrainPdf.AutoSize = true;
            this.chkConstrainPdf.IsDirty = false;
            this.chkConstrainPdf.Location = new System.Drawing.Point(293, 36);
            this.chkConstrainPdf.Name = "chkConstrainPdf";
            this.chkConstrainPdf.Required = false;
            this.chkConstrainPdf.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkConstrainPdf.Size = new System.Drawing.Size(15, 14);
            this.chkConstrainPdf.TabIndex = 8;
            this.chkConstrainPdf.UseVisualStyleBackColor = true;
            this.chkConstrainPdf.Visible = false;
            // 
            // lblConstrainPdf
            // 
            this.lblConstrainPdf.AssociatedLabel = null;
            this.lblConstrainPdf.AutoSize = true;
            this.lblConstrainPdf.IsDataLabel = false;
            this.lblConstrainPdf.Location = new System.Drawing.Point(12, 34);
            this.lblConstrainPdf.Name = "lblConstrainPdf";
            this.lblConstrainPdf.Required = false;
            this.lblConstrainPdf.Size = new System.Drawing.Size(189, 13);
            this.lblConstrainPdf.TabIndex = 9;
            this.lblConstrainPdf.Text = "PDF Only (Required for Digital Signing)";
            this.lblConstrainPdf.Visible = false;
            // 
            // lblBillable
            // 
            this.lblBillable.AssociatedLabel = null;
            this.lblBillable.AutoSize = true;
            this.lblBillable.IsDataLabel = false;
            this.lblBillable.Location = new System.Drawing.Point(12, 56);
            this.lblBillable.Name = "lblBillable";
            this.lblBillable.Required = false;
            this.lblBillable.Size = new System.Drawing.Size(40, 13);
            this.lblBillable.TabIndex = 11;
            this.lblBillable.Text = "Billable";
            this.lblBillable.Visible = false;
            // 
            // chkBillable
            // 
            this.chkBillable.AssociatedLabel = null;
            this.chkBillable.AutoSize = true;
            this.chkBillable.IsDirty = false;
            this.chkBillable.Location = new System.Drawing.Point(293, 56);
            this.chkBillable.Name = "chkBillable";
            this.chkBillable.Required = false;
            this.chkBillable.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.chkBillable.Size = new System.Drawing.Size(15, 14);
            this.chkBillable.TabIndex = 12;
            this.chkBillable.UseVisualStyleBackColor = true;
            this.chkBillable.Visible = false;
            // 
            // DocumentInputBox
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(320, 300);
            this.Controls.Add(this.chkBillable);
            this.Controls.Add(this.lblBillable);
            this.Controls.Add(this.lblConstrainPdf);
            this.Controls.Add(this.chkConstrainPdf);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpExpirationRules);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "DocumentInputBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "0";
            this.grpExpirationRules.ResumeLayout(false);
            this.grpExpirationRules.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmDefaultExpirationDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nmBuffer)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
