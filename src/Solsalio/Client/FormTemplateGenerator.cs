/*
 * Shows a dialog that collects a name, a description and a document subtype, and hands them back
 * through three public properties once Generate succeeds. Each constructor runs Initialize, which
 * builds the controls and then fills the form-type combo with one fixed entry and the subtype
 * combo from a stored procedure on _server. Generate runs ValidateDetails, and only if it returns
 * true does it copy the inputs into the properties, set DialogResult to OK and close. Every method
 * that catches errors wraps them as TortaraException, tagged with CLASS_NAME and the method's
 * name.
 */
#region Using Directives
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

using Tortara.Framework;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;

using Solsalio;
using Solsalio.Common.Forms;
using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
#endregion

namespace Solsalio.Client
{
	public class FormTemplateGenerator : System.Windows.Forms.Form
	{
		#region Init

		/// <summary>
		/// Used both as the class tag on every TortaraException raised here and as the form's Name
		/// in InitializeComponent.
		/// </summary>
		private const string CLASS_NAME = "FormTemplateGenerator";

		/// <summary>
		/// Set only by a successful Generate; until then it keeps its default of 0, so callers
		/// should check for DialogResult.OK before reading it.
		/// </summary>
		public int DocumentSubtype { get; set; }
		/// <summary>
		/// Like TemplateDescription, this stays null unless Generate passed validation.
		/// </summary>
		public string TemplateName { get; set; }
		public string TemplateDescription { get; set; }

		/// <summary>
		/// The only use is as the connection argument that fills the subtype combo, so it has to be
		/// set before Initialize runs.
		/// </summary>
		string _server;

		public FormTemplateGenerator()
		{
			// _server stays null on this path and is still passed to FillBoundCombo.
			this.Initialize();
		}

		/// <summary>
		/// Stores the server first, because Initialize reads _server while it fills the subtype
		/// combo.
		/// </summary>
		public FormTemplateGenerator(string server)
		{
			_server = server;
			this.Initialize();
		}

		/// <summary>
		/// Shared by both constructors, so a failure while building or filling the controls
		/// surfaces as a TortaraException out of the constructor and no form is returned.
		/// </summary>
		private void Initialize()
		{
			const string METHOD_NAME = "Initialize";

			try
			{
				InitializeComponent();

                // This must follow InitializeComponent because it fills the combos created there.
                this.InitControls();
            }

            catch (TortaraException nExc)
            {
                // Adds this frame to the exception's own call stack before passing it up.
                nExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nExc;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                // A SqlException can only come from the subtype lookup in InitControls, which
                // reaches this method through the rethrow there as a TortaraException rather than
                // as a SqlException.
                throw new TortaraException(NExceptionCodes.SQL_SERVER_ERROR, CLASS_NAME, METHOD_NAME, sqlE);
            }

            catch (System.Exception exc)
            {
                // Errors other than framework or SQL errors are wrapped as IGNORABLE_ERROR.
                throw new TortaraException(NExceptionCodes.IGNORABLE_ERROR, CLASS_NAME, METHOD_NAME, exc);
            }
        }

        private void InitControls()
        {
            const string METHOD_NAME = "InitControls";

            try
            {
                // Init form type
                cboFormType.Items.Add(new NComboBoxItem { Text = "Patient Import", Value = 1 });
                // Patient Import is the only form type, and selecting it up front means the combo
                // never starts empty.
                cboFormType.SelectedIndex = 0;

                // Init form sub type
                CommonMethods.FillBoundCombo(cboDocSubtype, _server, "document_subtypes_retrieve_p", "description", "id", false, false, true, new object[] { 10004 });
            }

            catch (TortaraException nExc)
            {
                nExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nExc;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(NExceptionCodes.SQL_SERVER_ERROR, CLASS_NAME, METHOD_NAME, sqlE);
            }

            catch (System.Exception exc)
            {
                throw new TortaraException(NExceptionCodes.IGNORABLE_ERROR, CLASS_NAME, METHOD_NAME, exc);
            }
        }

		/// <summary>
		/// Returns true only when Name and Description are non-empty and the subtype value is not
		/// DBNull. Example: Name "A", Description empty, subtype chosen gives false, turns only
		/// lblDescription red and shows the notice.
		/// </summary>
		private bool ValidateDetails()
		{
			const string METHOD_NAME = "ValidateDetails";

            try
            {
                bool retValue = true;

                // Clear earlier highlights first so a field fixed since the last attempt no longer
                // shows red; Color.Empty returns each label to its inherited colour.
                lblRequired.Visible = false;
                lblName.ForeColor = Color.Empty;
                lblSubtype.ForeColor = Color.Empty;
                lblDescription.ForeColor = Color.Empty;

                // All three checks run without returning early, so every missing field is
                // highlighted in one pass. Only a zero-length string fails here.
                if (txtName.Text.Length == 0)
                {
                    retValue = false;
                    lblName.ForeColor = Color.Firebrick;
                }

                if (txtDescription.Text.Length == 0)
                {
                    retValue = false;
                    lblDescription.ForeColor = Color.Firebrick;
                }

                // A subtype entry whose value is DBNull counts as no selection, so the label is
                // flagged.
                if (cboDocSubtype.SelectedValue == System.DBNull.Value)
                {
                    retValue = false;
                    lblSubtype.ForeColor = Color.Firebrick;
                }

                // The "Required Fields" notice appears only when at least one check failed.
                if (!retValue)
                {
                    lblRequired.Visible = true;
                }

                return retValue;
            }

            catch (TortaraException nExc)
            {
                nExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw nExc;
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                throw new TortaraException(NExceptionCodes.SQL_SERVER_ERROR, CLASS_NAME, METHOD_NAME, sqlE);
            }

            catch (System.Exception exc)
            {
                throw new TortaraException(NExceptionCodes.IGNORABLE_ERROR, CLASS_NAME, METHOD_NAME, exc);
            }
        }

		#endregion

		#region Event Handlers

		/// <summary>
		/// Unlike btnCancel_Click, this handler has no try/catch, so an exception from
		/// ValidateDetails or from the cast propagates to the WinForms event dispatch.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
            // Properties are assigned only after validation passes; a failed check leaves the
            // dialog open with the highlights shown.
            if (ValidateDetails())
            {
                // The subtype combo stores the "id" column as its value, which is read back here
                // as an int.
                this.DocumentSubtype = (int)cboDocSubtype.SelectedValue;
                // Text is copied as typed, with no trimming, so a name made only of spaces passes
                // the length check in ValidateDetails.
                this.TemplateDescription = txtDescription.Text;
                this.TemplateName = txtName.Text;

                // Only this path reports OK; closing through Cancel leaves the dialog result as
                // Cancel.
                this.DialogResult = DialogResult.OK;

                // Close runs after DialogResult is set, so a caller using ShowDialog sees OK as
                // the result.
                this.Close();
            }
        }

        /// <summary>
        /// Only closes the form; none of the three public properties is assigned on this path.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnCancel_Click";

            try
            {
                Close();
            }

            catch (TortaraException nExc)
            {
                nExc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // A click handler has no caller to catch a rethrow, so errors are shown here
                // instead.
                Error.Show(nExc);
            }

            catch (Microsoft.Data.SqlClient.SqlException sqlE)
            {
                Error.Show(new TortaraException(NExceptionCodes.SQL_SERVER_ERROR, CLASS_NAME, METHOD_NAME, sqlE));
            }

            catch (System.Exception exc)
            {
                Error.Show(new TortaraException(NExceptionCodes.IGNORABLE_ERROR, CLASS_NAME, METHOD_NAME, exc));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; a finalizer call skips
            // straight to base.Dispose.
            if (disposing)
            {
                // Guards the call because InitializeComponent never assigns components, so it can
                // be null here.
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NStandardCombo cboFormType;
        private Tortara.Framework.Controls.NButton btnGenerate;
        private Tortara.Framework.Controls.NButton btnCancel;
        private Tortara.Framework.Controls.NSimpleTextBox txtName;
        private Tortara.Framework.Controls.NGroupBox nGroupBox1;
        private Tortara.Framework.Controls.NLabel lblDescription;
        private Tortara.Framework.Controls.NSimpleTextBox txtDescription;
        private Tortara.Framework.Controls.NLabel lblName;
        private Tortara.Framework.Controls.NLabel lblFormType;
        /// <summary>
        /// Filled at runtime by InitControls rather than by the designer, so it has no items until
        /// InitializeComponent has returned.
        /// </summary>
        private NStandardCombo cboDocSubtype;
        private NLabel lblSubtype;
        /// <summary>
        /// Starts hidden, is shown by ValidateDetails when any check fails, and is hidden again at
        /// the start of the next validation.
        /// </summary>
        private NLabel lblRequired;
        /// <summary>
        /// AcceptButton is set below, so pressing Enter runs the Generate validation.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboFormType = new Tortara.Framework.Controls.NStandardCombo();
            this.btnGenerate = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.nGroupBox1 = new Tortara.Framework.Controls.NGroupBox();
            this.lblSubtype = new Tortara.Framework.Controls.NLabel();
            this.cboDocSubtype = new Tortara.Framework.Controls.NStandardCombo();
            this.lblDescription = new Tortara.Framework.Controls.NLabel();
            this.txtDescription = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.lblFormType = new Tortara.Framework.Controls.NLabel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.nGroupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboFormType
            // 
            this.cboFormType.AssociatedLabel = null;
            this.cboFormType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFormType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFormType.FormattingEnabled = true;
            this.cboFormType.IsDirty = false;
            this.cboFormType.Location = new System.Drawing.Point(75, 12);
            this.cboFormType.Name = "cboFormType";
            this.cboFormType.Required = false;
            this.cboFormType.Size = new System.Drawing.Size(173, 21);
            this.cboFormType.TabIndex = 0;
            // 
            // btnGenerate
            // 
            this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnGenerate.AssociatedLabel = null;
            this.btnGenerate.AssociatedMenuName = null;
            this.btnGenerate.ButtonFunction = global::Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnGenerate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnGenerate.Location = new System.Drawing.Point(182, 198);
            this.btnGenerate.Name = "btnGenerate";
            this.btnGenerate.Required = false;
            this.btnGenerate.Size = new System.Drawing.Size(75, 23);
            this.btnGenerate.TabIndex = 1;
            this.btnGenerate.Text = "Generate";
            this.btnGenerate.UseVisualStyleBackColor = true;
            this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.AssociatedMenuName = null;
            this.btnCancel.ButtonFunction = global::Tortara.Framework.Controls.NButton.ButtonType.Default;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btnCancel.Location = new System.Drawing.Point(102, 198);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // txtName
            // 
            this.txtName.AssociatedLabel = null;
            this.txtName.HiddenText = "";
            this.txtName.IsDirty = false;
            this.txtName.Location = new System.Drawing.Point(87, 21);
            this.txtName.Name = "txtName";
            this.txtName.Required = false;
            this.txtName.ShowCutCopyPasteContextMenu = false;
            this.txtName.Size = new System.Drawing.Size(146, 19);
            this.txtName.TabIndex = 3;
            this.txtName.TextBoxType = global::Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtName.UnderlineYOffset = 0;
            // 
            // nGroupBox1
            // 
            this.nGroupBox1.AssociatedLabel = null;
            this.nGroupBox1.CanGrowHorizontally = false;
            this.nGroupBox1.CanGrowVertically = false;
            this.nGroupBox1.Controls.Add(this.lblSubtype);
            this.nGroupBox1.Controls.Add(this.cboDocSubtype);
            this.nGroupBox1.Controls.Add(this.lblDescription);
            this.nGroupBox1.Controls.Add(this.txtDescription);
            this.nGroupBox1.Controls.Add(this.lblName);
            this.nGroupBox1.Controls.Add(this.txtName);
            this.nGroupBox1.FixedHeight = 0D;
            this.nGroupBox1.FixedWidth = 0D;
            this.nGroupBox1.HeightFactor = 1D;
            this.nGroupBox1.Location = new System.Drawing.Point(12, 40);
            this.nGroupBox1.Name = "nGroupBox1";
            this.nGroupBox1.Required = false;
            this.nGroupBox1.Size = new System.Drawing.Size(245, 149);
            this.nGroupBox1.TabIndex = 4;
            this.nGroupBox1.TabStop = false;
            this.nGroupBox1.Text = "Properties";
            this.nGroupBox1.WidthFactor = 1D;
            // 
            // lblSubtype
            // 
            this.lblSubtype.AssociatedLabel = null;
            this.lblSubtype.AutoSize = true;
            this.lblSubtype.IsDataLabel = false;
            this.lblSubtype.Location = new System.Drawing.Point(8, 115);
            this.lblSubtype.Name = "lblSubtype";
            this.lblSubtype.Required = false;
            this.lblSubtype.Size = new System.Drawing.Size(72, 13);
            this.lblSubtype.TabIndex = 8;
            this.lblSubtype.Text = "Doc Subtype:";
            // 
            // cboDocSubtype
            // 
            this.cboDocSubtype.AssociatedLabel = null;
            this.cboDocSubtype.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboDocSubtype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDocSubtype.FormattingEnabled = true;
            this.cboDocSubtype.IsDirty = false;
            this.cboDocSubtype.Location = new System.Drawing.Point(87, 112);
            this.cboDocSubtype.Name = "cboDocSubtype";
            this.cboDocSubtype.Required = false;
            this.cboDocSubtype.Size = new System.Drawing.Size(146, 21);
            this.cboDocSubtype.TabIndex = 7;
            // 
            // lblDescription
            // 
            this.lblDescription.AssociatedLabel = null;
            this.lblDescription.AutoSize = true;
            this.lblDescription.IsDataLabel = false;
            this.lblDescription.Location = new System.Drawing.Point(8, 55);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Required = false;
            this.lblDescription.Size = new System.Drawing.Size(63, 13);
            this.lblDescription.TabIndex = 6;
            this.lblDescription.Text = "Description:";
            // 
            // txtDescription
            // 
            this.txtDescription.AssociatedLabel = null;
            this.txtDescription.HiddenText = "";
            this.txtDescription.IsDirty = false;
            this.txtDescription.Location = new System.Drawing.Point(87, 52);
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Required = false;
            this.txtDescription.ShowCutCopyPasteContextMenu = false;
            this.txtDescription.Size = new System.Drawing.Size(146, 48);
            this.txtDescription.TabIndex = 5;
            this.txtDescription.TextBoxType = global::Tortara.Framework.Controls.NSimpleTextBox.Type.Text;
            this.txtDescription.UnderlineYOffset = 0;
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.AutoSize = true;
            this.lblName.IsDataLabel = false;
            this.lblName.Location = new System.Drawing.Point(8, 24);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(38, 13);
            this.lblName.TabIndex = 4;
            this.lblName.Text = "Name:";
            // 
            // lblFormType
            // 
            this.lblFormType.AssociatedLabel = null;
            this.lblFormType.AutoSize = true;
            this.lblFormType.IsDataLabel = false;
            this.lblFormType.Location = new System.Drawing.Point(9, 15);
            this.lblFormType.Name = "lblFormType";
            this.lblFormType.Required = false;
            this.lblFormType.Size = new System.Drawing.Size(60, 13);
            this.lblFormType.TabIndex = 5;
            this.lblFormType.Text = "Form Type:";
            // 
            // lblRequired
            // 
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.AutoSize = true;
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.IsDataLabel = false;
            this.lblRequired.Location = new System.Drawing.Point(13, 203);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(80, 13);
            this.lblRequired.TabIndex = 6;
            this.lblRequired.Text = "Required Fields";
            this.lblRequired.Visible = false;
            // 
            // FormTemplateGenerator
            // 
            this.AcceptButton = this.btnGenerate;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(272, 233);
            this.Controls.Add(this.lblRequired);
            this.Controls.Add(this.lblFormType);
            this.Controls.Add(this.nGroupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnGenerate);
            this.Controls.Add(this.cboFormType);
            this.Name = CLASS_NAME;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Generate New Form";
            this.nGroupBox1.ResumeLayout(false);
            this.nGroupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
