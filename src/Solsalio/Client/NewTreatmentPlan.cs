/*
 * Provides a child control that creates a new treatment plan, either as a template or for one
 * patient, and can copy selected problems from a template or from the patient's active plan of a
 * chosen type. Display reads the arguments to decide the kind of plan and its ids. The Copy From
 * box and the radio buttons then load the combos, and a combo choice fills the problems list
 * through RetrieveTxPlanProblems. Create runs both validations, looks up the active plan id if
 * needed, and passes everything to tx_copy_tx_plan_p before closing the hosting PopupDialog with
 * OK. mlPlanId is shared state: the combo and radio handlers set or reset it, and CopyPlan reads
 * it.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;


using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;

using Solsalio.Common;
using Solsalio.Client;
using Tortara.Framework;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;

namespace Solsalio.Client
{
	/// <summary>
	/// Summary description for NewTreatmentPlan.
	/// </summary>
	public class NewTreatmentPlan : PriroNixChildDoc, ISolsalioForm
	{
		#region Constructor
		/// <summary>
		/// Builds the designer controls only; the plan kind, the ids and the code tables are not
		/// known until Display runs.
		/// </summary>
		public NewTreatmentPlan()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		#endregion

		#region Dispose
		/// <summary>
		/// When called from Dispose(), this disposes the designer components and then lets the base
		/// class release its own resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.pnlFirstTop = new Tortara.Framework.Controls.NPanel();
            this.txtName = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblName = new Tortara.Framework.Controls.NLabel();
            this.grpCopy = new Tortara.Framework.Controls.NGroupBox();
            this.cboTemplate = new Tortara.Framework.Controls.NStandardCombo();
            this.cboTxPlanType = new Tortara.Framework.Controls.NStandardCombo();
            this.optTemplate = new Tortara.Framework.Controls.NRadioButton();
            this.optActivePlan = new Tortara.Framework.Controls.NRadioButton();
            this.chkCopyFrom = new Tortara.Framework.Controls.NCheckBox();
            this.pnlSecondTop = new Tortara.Framework.Controls.NPanel();
            this.pnlBottom = new Tortara.Framework.Controls.NPanel();
            this.lblInfo = new Tortara.Framework.Controls.NLabel();
            this.lblProblems = new Tortara.Framework.Controls.NLabel();
            this.lblRequired = new Tortara.Framework.Controls.NLabel();
            this.lstProblems = new Tortara.Framework.Controls.NCheckedListBox();
            this.btnCreate = new Tortara.Framework.Controls.NButton();
            this.btnCancel = new Tortara.Framework.Controls.NButton();
            this.btnSelectAll = new Tortara.Framework.Controls.NButton();
            this.pnlFirstTop.SuspendLayout();
            this.grpCopy.SuspendLayout();
            this.pnlSecondTop.SuspendLayout();
            this.pnlBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlFirstTop
            // 
            this.pnlFirstTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlFirstTop.CanGrowHorizontally = false;
            this.pnlFirstTop.CanGrowVertically = false;
            this.pnlFirstTop.Controls.Add(this.txtName);
            this.pnlFirstTop.Controls.Add(this.lblName);
            this.pnlFirstTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlFirstTop.FixedHeight = 0D;
            this.pnlFirstTop.FixedWidth = 0D;
            this.pnlFirstTop.HeightFactor = 1D;
            this.pnlFirstTop.Location = new System.Drawing.Point(0, 0);
            this.pnlFirstTop.Name = "pnlFirstTop";
            this.pnlFirstTop.Size = new System.Drawing.Size(576, 31);
            this.pnlFirstTop.TabIndex = 0;
            this.pnlFirstTop.WidthFactor = 1D;
            // 
            // txtName
            // 
            this.txtName.AssociatedLabel = this.lblName;
            this.txtName.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right));
            this.txtName.HiddenText = "";
            this.txtName.IsDirty = false;
            this.txtName.Location = new System.Drawing.Point(80, 6);
            this.txtName.Name = "txtName";
            this.txtName.Required = true;
            this.txtName.ShowCutCopyPasteContextMenu = false;
            this.txtName.Size = new System.Drawing.Size(483, 19);
            this.txtName.TabIndex = 1;
            this.txtName.TextBoxType =
                Tortara.Framework.Controls.NSimpleTextBox.Type.General;
            this.txtName.UnderlineYOffset = 0;
            // 
            // lblName
            // 
            this.lblName.AssociatedLabel = null;
            this.lblName.Location = new System.Drawing.Point(18, 6);
            this.lblName.Name = "lblName";
            this.lblName.Required = false;
            this.lblName.Size = new System.Drawing.Size(55, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name:";
            // 
            // grpCopy
            // 
            this.grpCopy.AssociatedLabel = null;
            this.grpCopy.BackColor = System.Drawing.Color.Transparent;
            this.grpCopy.CanGrowHorizontally = false;
            this.grpCopy.CanGrowVertically = false;
            this.grpCopy.Controls.Add(this.cboTemplate);
            this.grpCopy.Controls.Add(this.cboTxPlanType);
            this.grpCopy.Controls.Add(this.optTemplate);
            this.grpCopy.Controls.Add(this.optActivePlan);
            this.grpCopy.FixedHeight = 0D;
            this.grpCopy.FixedWidth = 0D;
            this.grpCopy.HeightFactor = 1D;
            this.grpCopy.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.grpCopy.Location = new System.Drawing.Point(18, 20);
            this.grpCopy.Name = "grpCopy";
            this.grpCopy.Required = false;
            this.grpCopy.Size = new System.Drawing.Size(544, 65);
            this.grpCopy.TabIndex = 2;
            this.grpCopy.TabStop = false;
            this.grpCopy.WidthFactor = 1D;
            // 
            // cboTemplate
            // 
            this.cboTemplate.AssociatedLabel = null;
            this.cboTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTemplate.FormattingEnabled = true;
            this.cboTemplate.IsDirty = false;
            this.cboTemplate.Location = new System.Drawing.Point(203, 41);
            this.cboTemplate.Name = "cboTemplate";
            this.cboTemplate.Required = false;
            this.cboTemplate.Size = new System.Drawing.Size(331, 21);
            this.cboTemplate.TabIndex = 4;
            this.cboTemplate.SelectedIndexChanged +=
                new System.EventHandler(this.cboTemplate_SelectedIndexChanged);
            // 
            // cboTxPlanType
            // 
            this.cboTxPlanType.AssociatedLabel = null;
            this.cboTxPlanType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTxPlanType.FormattingEnabled = true;
            this.cboTxPlanType.IsDirty = false;
            this.cboTxPlanType.Location = new System.Drawing.Point(203, 12);
            this.cboTxPlanType.Name = "cboTxPlanType";
            this.cboTxPlanType.Required = false;
            this.cboTxPlanType.Size = new System.Drawing.Size(331, 21);
            this.cboTxPlanType.TabIndex = 3;
            this.cboTxPlanType.SelectedIndexChanged +=
                new System.EventHandler(this.cboTxPlanType_SelectedIndexChanged);
            // 
            // optTemplate
            // 
            this.optTemplate.AssociatedLabel = null;
            this.optTemplate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.optTemplate.IsDirty = false;
            this.optTemplate.Location = new System.Drawing.Point(18, 41);
            this.optTemplate.Name = "optTemplate";
            this.optTemplate.Required = false;
            this.optTemplate.Size = new System.Drawing.Size(155, 20);
            this.optTemplate.TabIndex = 1;
            this.optTemplate.Text = "Treatment Plan Template";
            this.optTemplate.CheckedChanged += new System.EventHandler(this.optTemplate_CheckedChanged);
            // 
            // optActivePlan
            // 
            this.optActivePlan.AssociatedLabel = null;
            this.optActivePlan.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.optActivePlan.IsDirty = false;
            this.optActivePlan.Location = new System.Drawing.Point(18, 12);
            this.optActivePlan.Name = "optActivePlan";
            this.optActivePlan.Required = false;
            this.optActivePlan.Size = new System.Drawing.Size(182, 21);
            this.optActivePlan.TabIndex = 0;
            this.optActivePlan.Text = "Patient\'s Active Treatment Plan";
            this.optActivePlan.CheckedChanged += new System.EventHandler(this.optActivePlan_CheckedChanged);
            // 
            // chkCopyFrom
            // 
            this.chkCopyFrom.AssociatedLabel = null;
            this.chkCopyFrom.AutoSize = true;
            this.chkCopyFrom.IsDirty = false;
            this.chkCopyFrom.Location = new System.Drawing.Point(19, 6);
            this.chkCopyFrom.Name = "chkCopyFrom";
            this.chkCopyFrom.Required = false;
            this.chkCopyFrom.Size = new System.Drawing.Size(122, 17);
            this.chkCopyFrom.TabIndex = 5;
            this.chkCopyFrom.Text = "Copy from (optional):";
            this.chkCopyFrom.CheckedChanged += new System.EventHandler(this.chkCopyFrom_CheckedChanged);
            // 
            // pnlSecondTop
            // 
            this.pnlSecondTop.BackColor = System.Drawing.Color.Transparent;
            this.pnlSecondTop.CanGrowHorizontally = false;
            this.pnlSecondTop.CanGrowVertically = false;
            this.pnlSecondTop.Controls.Add(this.chkCopyFrom);
            this.pnlSecondTop.Controls.Add(this.grpCopy);
            this.pnlSecondTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSecondTop.FixedHeight = 0D;
            this.pnlSecondTop.FixedWidth = 0D;
            this.pnlSecondTop.HeightFactor = 1D;
            this.pnlSecondTop.Location = new System.Drawing.Point(0, 31);
            this.pnlSecondTop.Name = "pnlSecondTop";
            this.pnlSecondTop.Size = new System.Drawing.Size(576, 91);
            this.pnlSecondTop.TabIndex = 3;
            this.pnlSecondTop.WidthFactor = 1D;
            // 
            // pnlBottom
            // 
            this.pnlBottom.BackColor = System.Drawing.Color.Transparent;
            this.pnlBottom.CanGrowHorizontally = false;
            this.pnlBottom.CanGrowVertically = false;
            this.pnlBottom.Controls.Add(this.lblInfo);
            this.pnlBottom.Controls.Add(this.lblProblems);
            this.pnlBottom.Controls.Add(this.lblRequired);
            this.pnlBottom.Controls.Add(this.lstProblems);
            this.pnlBottom.Controls.Add(this.btnCreate);
            this.pnlBottom.Controls.Add(this.btnCancel);
            this.pnlBottom.Controls.Add(this.btnSelectAll);
            this.pnlBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBottom.FixedHeight = 0D;
            this.pnlBottom.FixedWidth = 0D;
            this.pnlBottom.HeightFactor = 1D;
            this.pnlBottom.Location = new System.Drawing.Point(0, 122);
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Size = new System.Drawing.Size(576, 157);
            this.pnlBottom.TabIndex = 4;
            this.pnlBottom.WidthFactor = 1D;

            // 
            // lblInfo
            // 
            this.lblInfo.AssociatedLabel = null;
            this.lblInfo.AutoSize = true;
            this.lblInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.Location = new System.Drawing.Point(79, 5);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Required = false;
            this.lblInfo.Size = new System.Drawing.Size(439, 13);
            this.lblInfo.TabIndex = 7;
            this.lblInfo.Text = "Only Problems with status \'Active\' or \'Ongoing\' are shown and will be copied";
            // 
            // lblProblems
            // 
            this.lblProblems.AssociatedLabel = null;
            this.lblProblems.Location = new System.Drawing.Point(18, 5);
            this.lblProblems.Name = "lblProblems";
            this.lblProblems.Required = false;
            this.lblProblems.Size = new System.Drawing.Size(55, 14);
            this.lblProblems.TabIndex = 6;
            this.lblProblems.Text = "Problems:";
            // 
            // lblRequired
            // 
            this.lblRequired.AssociatedLabel = null;
            this.lblRequired.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblRequired.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRequired.ForeColor = System.Drawing.Color.Firebrick;
            this.lblRequired.Location = new System.Drawing.Point(20, 135);
            this.lblRequired.Name = "lblRequired";
            this.lblRequired.Required = false;
            this.lblRequired.Size = new System.Drawing.Size(62, 14);
            this.lblRequired.TabIndex = 5;
            this.lblRequired.Text = "*  Required";
            this.lblRequired.Visible = false;
            // 
            // lstProblems
            // 
            this.lstProblems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lstProblems.AssociatedLabel = this.lblProblems;
            this.lstProblems.CheckOnClick = true;
            this.lstProblems.Delimiter = ",";
            this.lstProblems.FormattingEnabled = true;
            this.lstProblems.IsDirty = false;
            this.lstProblems.Location = new System.Drawing.Point(18, 23);
            this.lstProblems.Name = "lstProblems";
            this.lstProblems.Required = true;
            this.lstProblems.SelectedIndicesList = "";
            this.lstProblems.Size = new System.Drawing.Size(544, 94);
            this.lstProblems.TabIndex = 4;
            // 
            // btnCreate
            // 
            this.btnCreate.AssociatedLabel = null;
            this.btnCreate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCreate.ButtonFunction =
                Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnCreate.Location = new System.Drawing.Point(406, 130);
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Required = false;
            this.btnCreate.Size = new System.Drawing.Size(75, 23);
            this.btnCreate.TabIndex = 3;
            this.btnCreate.Text = "&Create";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AssociatedLabel = null;
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.ButtonFunction =
                Tortara.Framework.Controls.NButton.ButtonType.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(487, 131);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Required = false;
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cance&l";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.AssociatedLabel = null;
            this.btnSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSelectAll.ButtonFunction =
                Tortara.Framework.Controls.NButton.ButtonType.Add;
            this.btnSelectAll.Location = new System.Drawing.Point(325, 130);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Required = false;
            this.btnSelectAll.Size = new System.Drawing.Size(75, 23);
            this.btnSelectAll.TabIndex = 1;
            this.btnSelectAll.Text = "&Select All";
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // NewTreatmentPlan
            // 
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.pnlSecondTop);
            this.Controls.Add(this.pnlFirstTop);
            this.Name = "NewTreatmentPlan";
            this.Size = new System.Drawing.Size(576, 279);
            this.pnlFirstTop.ResumeLayout(false);
            this.grpCopy.ResumeLayout(false);
            this.pnlSecondTop.ResumeLayout(false);
            this.pnlSecondTop.PerformLayout();
            this.pnlBottom.ResumeLayout(false);
            this.pnlBottom.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region Display
		/// <summary>
		/// Must run before any handler, because it sets popupForm, ctCodeTables, PlanType and the
		/// ids that the handlers and CopyPlan read. One argument means a template. Otherwise
		/// arguments[1] is the patient id and arguments[2] the plan type id, so {"x","12","3"}
		/// gives patient 12 and type 3.
		/// </summary>
		public override void Display(params string[] arguments)
		{
			string strProcName = "Display";

			// Each method pushes its name onto a TortaraException's CallStack and rethrows it. Any
			// other exception is wrapped in a new TortaraException, so the caller sees the chain
			// of methods the failure passed through.
			try {
				// Control flow in PopupDialog(s) is different.
				// They can act as Parents to NewContact, NewPharmacy type controls..
				if (ParentForm.GetType() == typeof(PopupDialog)) {
					// The test matches the exact type. A parent of any other type, a subclass
					// included, leaves popupForm null and MainSDIForm unchanged; the Create and
					// Cancel handlers rely on popupForm.
					popupForm = (PopupDialog)ParentForm;

					// Popup parent will have the application object, which contains
					// the Main() Form estimation so...
					MainSDIForm = (MainForm)popupForm.SdiParent;
				}

				// Lock the controls first..
				Tortara.Framework.Common.Forms.CommonMethods.LockControls(grpCopy, true);

				// Get the code from app object..
				Tortara.Framework.Common.Forms.App app = (Tortara.Framework.Common.Forms.App)MainSDIForm.appObject;
				// The code tables come from the main form's application object, so MainSDIForm
				// must be set by this point.
				ctCodeTables = app.CodeTables;

				// If arguments has only 1, this activity will result to creation of template..
				// Otherwise, this is for a specific patient..

				if (arguments.Length == 1)
				{
					// A template has no patient or plan type, so mlPatientId stays 0 and mlTypeId
					// is 0; both are still sent to the copy procedure.
					PlanType = PlanTypes.Template;
					mlTypeId = 0;
				}
				else
				{
					PlanType = PlanTypes.Patient;
					// Convert.ToInt32 throws on a non-numeric argument, and the catch below wraps
					// that in a TortaraException.
					mlPatientId = Convert.ToInt32(arguments[1]);
					mlTypeId = Convert.ToInt32(arguments[2]);
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				throw ne;
			}
			catch (SqlException ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
			catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
		}
		#endregion

		#region LoadListsAndCombos
		/// <summary>
		/// Binds the plan type combo to code table 44 through the shared code tables, so it needs
		/// ctCodeTables from Display.
		/// </summary>
		private void LoadListsAndCombos()
		{
			string strProcName = "LoadListsAndCombos";

			try {
				// Load the combo for Plan Type..
				ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboTxPlanType, 44);
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				throw ne;
			}
			catch (SqlException ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
			catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
		}
		#endregion

		#region Check/UncheckAll
		/// <summary>
		/// Event handlers end the exception chain: WinForms calls them directly, so they show the
		/// error with Error.Show instead of rethrowing. This one checks every problem in the list.
		/// </summary>
		private void btnSelectAll_Click(object sender, System.EventArgs e)
		{
			string strProcName = "btnSelectAll_Click";

			try {
				for (int i = 0; i < lstProblems.Items.Count; i++) {
					lstProblems.SetItemCheckState(i, CheckState.Checked);
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion

		#region Methods

		#region RetrieveTxPlanProblems
		/// <summary>
		/// Reloads the problems list from the view tx_problems_for_new_tx_plan_v, showing
		/// problem_desc with id as the value. With pbCopyFromPlan true it ignores plPlanId and
		/// filters the patient's non-template plans by the selected plan type. Otherwise it filters
		/// on the template plan plPlanId.
		/// </summary>
		private void RetrieveTxPlanProblems(bool pbCopyFromPlan, long plPlanId)
		{
			string strProcName = "RetrieveTxPlanProblems";

			try {

				string strFilter = null;
				
				if (pbCopyFromPlan) {
					// For patient 12 and plan type 3 this gives "template = 0 and patient_id = 12
					// and tx_plan_type_id = 3". Convert.ToInt32 turns a null SelectedValue into 0.
					strFilter = "template = 0 and patient_id = " + mlPatientId + 
						" and tx_plan_type_id = " + Convert.ToInt32(cboTxPlanType.SelectedValue);
				}
				else {
					// For template 7 this gives "template = 1 and tx_plan_id = 7".
					strFilter = "template = 1 and tx_plan_id = " + plPlanId;
				}

				// Clearing the data source first drops the previous plan's problems before the
				// list is refilled.
				lstProblems.DataSource = null;
				// Select the problems of the template/patient active plan. . .
				Tortara.Framework.Common.Forms.CommonMethods.FillBoundListControl(MainSDIForm.Server, 
					"id", "problem_desc", "tx_problems_for_new_tx_plan_v", lstProblems, strFilter); 

			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				throw ne;
			}
			catch (SqlException ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
			catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
		}
		#endregion

        #region ValidateDetails
        /// <summary>
        /// Checks the required controls inside pControl, which is the name panel when CopyPlan
        /// calls it. Labels are restored first, so a field that has been filled since the last try
        /// is no longer marked. Returns true only when ResetLabel reports no error.
        /// </summary>
        protected bool ValidateDetails(Control pControl)
		{
			string strProcName = "ValidateDetails()";

			try {

				bool blnErrorFound = false;
					
				// Format labels according to their control types.
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pControl, Color.Empty);
		
				// Initially hide the Required label i.e. ("*" message-type)
				lblRequired.Visible = false;

				// Check if any required fields have been left empty.
                blnErrorFound = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pControl, Color.Firebrick);

                // Show the Required label if there are missing values..
                lblRequired.Visible = blnErrorFound;

				// This is the same message as the one shown in Transaction Delivery.  This is to standardize..
				if (blnErrorFound) MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
				
				return !blnErrorFound;
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				throw ne;
			}
			catch (SqlException ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
			catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
		}

		/// <summary>
		/// Checks the problems rule rather than the Required flags: when Copy From is ticked, at
		/// least one problem must be checked. When Copy From is clear it returns true, even though
		/// lstProblems is marked Required. pControl only has its labels restored.
		/// </summary>
		protected bool Validate(Control pControl)
		{
			string strProcName = "Validate";

			try {

				bool blnErrorFound = false;
					
				// Format labels according to their control types.
				Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pControl, Color.Empty);
		
				// Initially hide the Required label i.e. ("*" message-type)
				lblRequired.Visible = false;

				
				if (chkCopyFrom.Checked && lstProblems.CheckedItems.Count == 0)
				{
					lblProblems.ForeColor = Color.Firebrick;
					// The chained assignment both shows the Required label and records the error.
					blnErrorFound = lblRequired.Visible = true;
				}

				if (blnErrorFound) MessageBox.Show("You have to choose at-least one Problem or uncheck \'Copy From\'", "Validation Failed!");
				
				return !blnErrorFound;
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				throw ne;
			}
			catch (SqlException ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
			catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
		}
		#endregion
		#endregion

		#region Events

		#region btnCreate_Click
		/// <summary>
		/// Closes the popup with OK only when CopyPlan returns true. After a validation failure the
		/// dialog stays open with its message already shown. Any other failure is shown by
		/// Error.Show, and the dialog also stays open.
		/// </summary>
		private void btnCreate_Click(object sender, System.EventArgs e)
		{
			string strProcName = "btnCreate_Click";

			try {
				if (CopyPlan() == true)
				{
					// Close PopupDialog..
					popupForm.DialogResult = System.Windows.Forms.DialogResult.OK;
					popupForm.Close();
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion

		#region CopyPlan
		/// <summary>
		/// Validates the input, resolves the plan to copy from, then calls the copy procedure.
		/// Returns false only when validation fails. Any other failure is thrown as a
		/// TortaraException.
		/// </summary>
		private bool CopyPlan()
		{
			string strProcName = "CopyPlan";

			try {

				// Because of &&, Validate runs only after ValidateDetails passes, so a click shows
				// at most one validation message.
				if (ValidateDetails(pnlFirstTop) && Validate(pnlBottom)) {

					int pnProblemCount = 0;
					ArrayList alParam = new ArrayList();

					// Get the number of selected problems..
					pnProblemCount = (lstProblems.SelectedIndicesList.Split(new char[]{','})).Length - 1;

					// Get the plan id of the active treatment plan..
					if (optActivePlan.Checked && mlPlanId == 0) {
						// The active plan id is looked up only while mlPlanId is 0, and then stays
						// cached until the Active Plan option or the Copy From box resets it.
						// Task.Run(...).Result blocks the UI thread until the service replies. A
						// failure arrives as an AggregateException, which the catch below wraps.
						NetSqlParameterCollection output = Task.Run(() => 
							RemoteDataAccessServiceWrapper.GetOutputParameterValues("tx_get_active_tx_plan_id_p",
							mlPatientId, Convert.ToInt64(cboTxPlanType.SelectedValue), 0)).Result;
						// The id is read from the third output parameter; long.Parse throws if its
						// value is empty or not numeric.
						mlPlanId = long.Parse(output[2].Value.ToString());
					}

					// Create parameters for the sp..
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@tx_plan_id_to_copy_from",
						SqlDbType.Int, 4, ParameterDirection.Input, mlPlanId));
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id",
						SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@plan_desc",
						SqlDbType.VarChar, 3500, ParameterDirection.Input, txtName.Text));
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@created_by",
						SqlDbType.Int, 4, ParameterDirection.Input, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID));
					// The status goes as a Bit of 0, matching the existing "inactive" note.
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@tx_plan_status_id",
						SqlDbType.Bit, 1, ParameterDirection.Input, 0));	// inactive
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@tx_plan_type_id",
						SqlDbType.Int, 4, ParameterDirection.Input, mlTypeId));
					// @template is true only when Display received a single argument.
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@template",
						SqlDbType.Bit, 1, ParameterDirection.Input, PlanType == PlanTypes.Template));
					// @problem_ids receives SelectedIndicesList as it stands, and @problem_count
					// was derived from that same string above, so both describe one selection.
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@problem_ids",
						SqlDbType.VarChar, 6000, ParameterDirection.Input, lstProblems.SelectedIndicesList));
					alParam.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@problem_count",
						SqlDbType.Int, 4, ParameterDirection.Input, pnProblemCount));

					// Call stored procedure (this returns succeed/failed and stat string)..
					dsCopyPlan = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(
						"tx_copy_tx_plan_p", false, alParam)).Result;

					// The result set is kept in dsCopyPlan; success here means the call returned
					// without an exception.
					return true;
				}
				else {
					return false;
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				throw ne;
			}
			catch (SqlException ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
			catch (Exception ex) {
				throw new TortaraException(string.Empty, CLASS_NAME, strProcName, ex);
			}
		}
		#endregion

		#region btnCancel_Click
		/// <summary>
		/// Closes the popup with Cancel without saving anything.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			string strProcName = "btnCancel_Click";

			try {
				popupForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				popupForm.Close();
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion

		#region cboTemplate_SelectedIndexChanged
		/// <summary>
		/// The SelectedIndex &gt; -1 guard is needed because optActivePlan_CheckedChanged sets the
		/// index to -1, which raises this event with no template chosen. A real choice stores the
		/// template id in mlPlanId for CopyPlan and reloads the problems from that template.
		/// </summary>
		private void cboTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strProcName = "cboTemplate_SelectedIndexChanged";

			try {
				if (cboTemplate.SelectedIndex > -1) {
					mlPlanId = Convert.ToInt32(cboTemplate.SelectedValue);
					RetrieveTxPlanProblems(false, mlPlanId);
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion

		#region cboTxPlanType_SelectedIndexChanged
		/// <summary>
		/// Uses the same guard, because optTemplate_CheckedChanged sets the index to -1. A chosen
		/// type reloads the problems from the patient's non-template plans of that type, and leaves
		/// mlPlanId for CopyPlan to look up.
		/// </summary>
		private void cboTxPlanType_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			string strProcName = "cboTxPlanType_SelectedIndexChanged";

			try {
				if (cboTxPlanType.SelectedIndex > -1) {
					RetrieveTxPlanProblems(true, 0);
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion
		
		#region chkCopyFrom_CheckedChanged
		/// <summary>
		/// Ticking the box unlocks the copy group. For a template, the Active Plan option and the
		/// type combo stay disabled because there is no patient. Clearing the box undoes every
		/// choice so the next tick starts fresh: mlPlanId returns to 0, the radios are unchecked,
		/// the combos and list are emptied and the group is locked.
		/// </summary>
		private void chkCopyFrom_CheckedChanged(object sender, System.EventArgs e)
		{
			string strProcName = "chkCopyFrom_CheckedChanged";

			try {
				if (chkCopyFrom.Checked) {					
					cboTxPlanType.Enabled = cboTemplate.Enabled = true;
					Tortara.Framework.Common.Forms.CommonMethods.LockControls(grpCopy, false);

					// if we're creating this from a template, we do not have access to
					// a patient's active tx plan, so we need to disable that option..
					if (PlanType == PlanTypes.Template) {
						optActivePlan.Enabled = false;
						cboTxPlanType.Enabled = false;
					}
				}
				else {
					// DataSource is cleared before Items.Clear on the list and on both combos,
					// because WinForms does not allow changing Items while a data source is set.
					lstProblems.DataSource = null;
					lstProblems.Items.Clear();
					mlPlanId = 0;
					// Unchecking both radios raises their handlers, but each handler acts only
					// when its button becomes checked.
					optActivePlan.Checked = optTemplate.Checked = false;
					cboTxPlanType.Enabled = cboTemplate.Enabled = false;
					cboTxPlanType.DataSource = null;
					cboTemplate.DataSource = null;
					cboTxPlanType.Items.Clear();
					cboTemplate.Items.Clear();
					Tortara.Framework.Common.Forms.CommonMethods.LockControls(grpCopy, true);
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion

		#region optTemplate_CheckedChanged
		/// <summary>
		/// Switching to a template copy disables and clears the type combo, then refills
		/// cboTemplate from tx_retrieve_templates_v with id as the value and plan_desc as the text.
		/// The problems list is reloaded by cboTemplate_SelectedIndexChanged once a template is
		/// picked.
		/// </summary>
		private void optTemplate_CheckedChanged(object sender, System.EventArgs e)
		{
			string strProcName = "optTemplate_CheckedChanged";

			try {
				if (optTemplate.Checked) {

					// Disable tx type and set the selected index to -1..
					cboTxPlanType.Enabled = false;
					cboTxPlanType.SelectedIndex = -1;

					// Enable templates list..
					cboTemplate.Enabled = true;
					
					// Clean existing bindings..
					cboTemplate.DataBindings.Clear();

					// Bind the combo box to the templates..
					Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "plan_desc", "tx_retrieve_templates_v", cboTemplate);
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion

		#region optActivePlan_CheckedChanged
		/// <summary>
		/// Switching to the active plan resets mlPlanId so CopyPlan looks the id up again. It also
		/// clears the template choice and rebinds the type combo to code table 44.
		/// </summary>
		private void optActivePlan_CheckedChanged(object sender, System.EventArgs e)
		{
			string strProcName = "optActivePlan_CheckedChanged";

			try {
				if (optActivePlan.Checked) {

					// Reset the plan id; the active plan is looked up on create..
					mlPlanId = 0;

					// disable templates..
					cboTemplate.Enabled = false;
					cboTemplate.SelectedIndex = -1;

					// enable tx plan type..
					cboTxPlanType.Enabled = true;
					cboTxPlanType.DataBindings.Clear();
					ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboTxPlanType, 44);
				}
			}
			catch (TortaraException ne) {
				ne.CallStack.Push(CLASS_NAME, strProcName);
				Error.Show(ne);
			}
			catch (SqlException ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
			catch (Exception ex) {
				Error.Show(new TortaraException(string.Empty, CLASS_NAME, strProcName, ex));
			}
		}
		#endregion
		
		#endregion

		#region Attributes
		/// <summary>
		/// Pushed onto exception call stacks together with each method's strProcName.
		/// </summary>
		string CLASS_NAME = "NewTreatmentPlan";
		#endregion

		#region Member variables
		enum PlanTypes
		{
			Patient = 0,
			Template = 1
		};

		enum PlanStatuses
		{
			Inactive = 0,
			Active = 1
		};

		PlanTypes PlanType;
		/// <summary>
		/// Set from arguments[1] in Display; it stays 0 for a template.
		/// </summary>
		long mlPatientId = 0;
		/// <summary>
		/// Holds the plan to copy from: a template id from cboTemplate or the looked-up active plan
		/// id, and 0 when neither is chosen.
		/// </summary>
		long mlPlanId = 0;
		long mlTypeId;

		/// <summary>
		/// Set in Display only when the parent form is a PopupDialog; the Create and Cancel
		/// handlers close it.
		/// </summary>
		PopupDialog popupForm = null;
		/// <summary>
		/// Taken from the application object in Display and used to bind the plan type combo.
		/// </summary>
		protected Tortara.Framework.Common.CodeTable ctCodeTables;
		DataSet dsCopyPlan;
		#endregion

		#region Form Control Declarations
		// These objects are declared here, containers first..
		private NPanel pnlFirstTop;			
		private NLabel lblName;
		
		private NSimpleTextBox txtName;
		private NGroupBox grpCopy;
		private NRadioButton optActivePlan;
		private NRadioButton optTemplate;
		private NPanel pnlSecondTop;
		private NPanel pnlBottom;
		private NCheckedListBox lstProblems;
		private NButton btnSelectAll;
		private NButton btnCancel;
		private NButton btnCreate;
		private NLabel lblRequired;
		private NLabel lblProblems;
		private NStandardCombo cboTxPlanType;
		private NCheckBox chkCopyFrom;
		private NLabel lblInfo;
		private NStandardCombo cboTemplate;
		private IContainer components;
		#endregion
	}
}
