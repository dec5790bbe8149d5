/*
 * Shows billing service rate rows in a grid and lets the user change the two currency rates and
 * the active flag of an existing row, using the save, refresh and cancel handling inherited from
 * BaseNewEditForm. Display shows the form with the main panel hidden, then runs InitForm,
 * RetrieveData and InitGrid in that order. InitForm fills commandObjects with procedure names and
 * builds the columnInfo array, which ties each grid column to a detail control and a numbered save
 * parameter. The save and cancel overrides call the base version first and then turn the add and
 * delete buttons off. UI handlers report errors with Error.Show, while Display, RefreshScreen and
 * InitForm add their own frame to the TortaraException call stack and rethrow.
 */
#region Using Directives

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Solsalio.Integration;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.ExceptionManagement;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Forms;


#endregion

namespace Solsalio.Client
{
	/// <summary>
	/// Maintenance screen for billing rates per service function code. The grid rows come from
	/// billing_service_rates_retrieve_p. Only the unit-of-service rate, the admin rate and the
	/// active flag are editable. New and Delete are kept disabled after every base call that could
	/// change button state.
	/// </summary>
	public class BillingServiceFunctionCodeRates : BaseNewEditForm, ISolsalioForm
	{
		#region Controls

		/// <summary>
		/// Caption labels hold fixed text set in InitializeComponent and are not bound to any
		/// column.
		/// </summary>
		private Tortara.Framework.Controls.NLabel lblActive;
		private Tortara.Framework.Controls.NLabel lblUOSAdminRate;
		private Tortara.Framework.Controls.NLabel lblUOSRate;
		private Tortara.Framework.Controls.NCheckBox chkActive;
		private Tortara.Framework.Controls.NNumericTextBox txtUOSAdminRate;
		private Tortara.Framework.Controls.NLabel lblServiceFunctionCode;
		private Tortara.Framework.Controls.NLabel lblProviderCode;
		private Tortara.Framework.Controls.NLabel lblProgramCodeDesc;
		private Tortara.Framework.Controls.NLabel lblServiceFunctionDesc;
		/// <summary>
		/// The four labels ending in 1 are bound to columnInfo[2], [4], [5] and [6]. They show the
		/// selected row's program, provider and service function values, and each has save index 0,
		/// so nothing typed or shown there is saved.
		/// </summary>
		private Tortara.Framework.Controls.NLabel lblBillingProgramDesc1;
		private Tortara.Framework.Controls.NLabel lblServiceFunctionDesc1;
		private Tortara.Framework.Controls.NLabel lblServiceFunctionCode1;
        private Tortara.Framework.Controls.NLabel lblBillingProviderDesc1;
        private Tortara.Framework.Controls.NNumericTextBox txtUOSRates;

        /// <summary>
        /// Order matches the columnInfo indices set in InitForm, 0 to 14. Keep both in step when
        /// adding or moving a column.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// By position, colID is 0, colUOSRate is 8, colUOSAdminRate is 9, colActive is 12 and
            /// colUserID is 14. These match the columnInfo entries that carry save parameters.
            /// </summary>
            colID, colProgramCodeId, colProgramCodeDescription, colProviderCodeId, colProviderCodeDescription,
            colServiceFunctionCode, colServiceFunctionCodeDescription, colUOSDescription, colUOSRate,
            colUOSAdminRate, colBillingCategoryTypeId, colBillingCategoryReferenceId, colActive,
            colJournalTypeId, colUserID
        }
        #endregion

        /// <summary>
        /// Pushed onto exception call stacks so errors show which form raised them.
        /// </summary>
        private String CLASS_NAME = "BillingServiceFunctionCodeRates";

        /// <summary>
        /// Builds the controls and nothing else. No data is loaded until Display runs.
        /// </summary>
        public BillingServiceFunctionCodeRates()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base form's panels and grid are suspended here before the detail controls are added,
        /// and resumed at the end. Keep new controls between those two points.
        /// </summary>
        private void InitializeComponent()
        {
            txtUOSRates = new NNumericTextBox();
            txtUOSAdminRate = new NNumericTextBox();
            chkActive = new NCheckBox();
            lblUOSRate = new NLabel();
            lblUOSAdminRate = new NLabel();
            lblActive = new NLabel();
            lblProgramCodeDesc = new NLabel();
            lblProviderCode = new NLabel();
            lblServiceFunctionCode = new NLabel();
            lblServiceFunctionDesc = new NLabel();
            lblBillingProgramDesc1 = new NLabel();
            lblBillingProviderDesc1 = new NLabel();
            lblServiceFunctionCode1 = new NLabel();
            lblServiceFunctionDesc1 = new NLabel();
            pnlEnterCancel.SuspendLayout();
            pnlNewEditDelete.SuspendLayout();
            pnlGrid.SuspendLayout();
            pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)grdDetails).BeginInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).BeginInit();
            pnlDetails.SuspendLayout();
            pnlMain.SuspendLayout();
            SuspendLayout();
            // 
            // pnlNewEditDelete
            // 
            pnlNewEditDelete.Location = new System.Drawing.Point(8, 287);
            // 
            // pnlGrid
            // 
            pnlGrid.Size = new System.Drawing.Size(768, 279);
            // 
            // btnNew
            // 
            btnNew.Enabled = false;
            // 
            // btnDelete
            // 
            btnDelete.Enabled = false;
            // 
            // grdDetails
            // 
            grdDetails.RowSelectorPane.Visible = false;
            grdDetails.Size = new System.Drawing.Size(768, 255);
            // 
            // pnlDetails
            // 
            pnlDetails.Controls.Add(lblServiceFunctionDesc1);
            pnlDetails.Controls.Add(lblServiceFunctionCode1);
            pnlDetails.Controls.Add(lblBillingProviderDesc1);
            pnlDetails.Controls.Add(lblBillingProgramDesc1);
            pnlDetails.Controls.Add(lblServiceFunctionDesc);
            pnlDetails.Controls.Add(lblServiceFunctionCode);
            pnlDetails.Controls.Add(lblProviderCode);
            pnlDetails.Controls.Add(lblProgramCodeDesc);
            pnlDetails.Controls.Add(lblActive);
            pnlDetails.Controls.Add(lblUOSAdminRate);
            pnlDetails.Controls.Add(lblUOSRate);
            pnlDetails.Controls.Add(chkActive);
            pnlDetails.Controls.Add(txtUOSAdminRate);
            pnlDetails.Controls.Add(txtUOSRates);
            pnlDetails.Location = new System.Drawing.Point(8, 327);
            pnlDetails.Size = new System.Drawing.Size(768, 123);
            // 
            // txtUOSRates
            // 
            txtUOSRates.AllowNegative = false;
            txtUOSRates.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtUOSRates.AssociatedLabel = null;
            txtUOSRates.ForceDecimals = false;
            txtUOSRates.HiddenText = "";
            txtUOSRates.IsDirty = false;
            txtUOSRates.Location = new System.Drawing.Point(613, 12);
            txtUOSRates.MaxValue = 2147483647D;
            txtUOSRates.MinValue = 0D;
            txtUOSRates.Name = "txtUOSRates";
            txtUOSRates.NumberOfDecimalDigits = 2;
            txtUOSRates.NumericTextBoxType = NNumericTextBox.NumType.CURR;
            txtUOSRates.Required = true;
            txtUOSRates.ShowCutCopyPasteContextMenu = false;
            txtUOSRates.Size = new System.Drawing.Size(62, 19);
            txtUOSRates.TabIndex = 0;
            txtUOSRates.UnderlineYOffset = 0;
            // 
            // txtUOSAdminRate
            // 
            txtUOSAdminRate.AllowNegative = false;
            txtUOSAdminRate.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            txtUOSAdminRate.AssociatedLabel = null;
            txtUOSAdminRate.ForceDecimals = false;
            txtUOSAdminRate.HiddenText = "";
            txtUOSAdminRate.IsDirty = false;
            txtUOSAdminRate.Location = new System.Drawing.Point(613, 40);
            txtUOSAdminRate.MaxValue = 2147483647D;
            txtUOSAdminRate.MinValue = 0D;
            txtUOSAdminRate.Name = "txtUOSAdminRate";
            txtUOSAdminRate.NumberOfDecimalDigits = 2;
            txtUOSAdminRate.NumericTextBoxType = NNumericTextBox.NumType.CURR;
            txtUOSAdminRate.Required = true;
            txtUOSAdminRate.ShowCutCopyPasteContextMenu = false;
            txtUOSAdminRate.Size = new System.Drawing.Size(62, 19);
            txtUOSAdminRate.TabIndex = 1;
            txtUOSAdminRate.UnderlineYOffset = 0;
            // 
            // chkActive
            // 
            chkActive.AssociatedLabel = null;
            chkActive.AutoSize = true;
            chkActive.IsDirty = false;
            chkActive.Location = new System.Drawing.Point(613, 69);
            chkActive.Name = "chkActive";
            chkActive.Required = false;
            chkActive.Size = new System.Drawing.Size(15, 14);
            chkActive.TabIndex = 2;
            chkActive.UseVisualStyleBackColor = true;
            // 
            // lblUOSRate
            // 
            lblUOSRate.AssociatedLabel = null;
            lblUOSRate.AutoSize = true;
            lblUOSRate.Location = new System.Drawing.Point(455, 18);
            lblUOSRate.Name = "lblUOSRate";
            lblUOSRate.Required = false;
            lblUOSRate.Size = new System.Drawing.Size(111, 13);
            lblUOSRate.TabIndex = 3;
            lblUOSRate.Text = "Units of Service Rate:";
            // 
            // lblUOSAdminRate
            // 
            lblUOSAdminRate.AssociatedLabel = null;
            lblUOSAdminRate.AutoSize = true;
            lblUOSAdminRate.Location = new System.Drawing.Point(455, 43);
            lblUOSAdminRate.Name = "lblUOSAdminRate";
            lblUOSAdminRate.Required = false;
            lblUOSAdminRate.Size = new System.Drawing.Size(143, 13);
            lblUOSAdminRate.TabIndex = 4;
            lblUOSAdminRate.Text = "Units of Service Admin Rate:";
            // 
            // lblActive
            // 
            lblActive.AssociatedLabel = null;
            lblActive.AutoSize = true;
            lblActive.Location = new System.Drawing.Point(455, 69);
            lblActive.Name = "lblActive";
            lblActive.Required = false;
            lblActive.Size = new System.Drawing.Size(109, 13);
            lblActive.TabIndex = 5;
            lblActive.Text = "Active Billing Service:";
            // 
            // lblProgramCodeDesc
            // 
            lblProgramCodeDesc.AssociatedLabel = null;
            lblProgramCodeDesc.AutoSize = true;
            lblProgramCodeDesc.Location = new System.Drawing.Point(30, 18);
            lblProgramCodeDesc.Name = "lblProgramCodeDesc";
            lblProgramCodeDesc.Required = false;
            lblProgramCodeDesc.Size = new System.Drawing.Size(79, 13);
            lblProgramCodeDesc.TabIndex = 6;
            lblProgramCodeDesc.Text = "Billing Program:";
            // 
            // lblProviderCode
            // 
            lblProviderCode.AssociatedLabel = null;
            lblProviderCode.AutoSize = true;
            lblProviderCode.Location = new System.Drawing.Point(30, 43);
            lblProviderCode.Name = "lblProviderCode";
            lblProviderCode.Required = false;
            lblProviderCode.Size = new System.Drawing.Size(79, 13);
            lblProviderCode.TabIndex = 7;
            lblProviderCode.Text = "Billing Provider:";
            // 
            // lblServiceFunctionCode
            // 
            lblServiceFunctionCode.AssociatedLabel = null;
            lblServiceFunctionCode.AutoSize = true;
            lblServiceFunctionCode.Location = new System.Drawing.Point(30, 69);
            lblServiceFunctionCode.Name = "lblServiceFunctionCode";
            lblServiceFunctionCode.Required = false;
            lblServiceFunctionCode.Size = new System.Drawing.Size(118, 13);
            lblServiceFunctionCode.TabIndex = 8;
            lblServiceFunctionCode.Text = "Service Function Code:";
            // 
            // lblServiceFunctionDesc
            // 
            lblServiceFunctionDesc.AssociatedLabel = null;
            lblServiceFunctionDesc.AutoSize = true;
            lblServiceFunctionDesc.Location = new System.Drawing.Point(30, 94);
            lblServiceFunctionDesc.Name = "lblServiceFunctionDesc";
            lblServiceFunctionDesc.Required = false;
            lblServiceFunctionDesc.Size = new System.Drawing.Size(146, 13);
            lblServiceFunctionDesc.TabIndex = 9;
            lblServiceFunctionDesc.Text = "Service Function Description:";
            // 
            // lblBillingProgramDesc1
            // 
            lblBillingProgramDesc1.AssociatedLabel = null;
            lblBillingProgramDesc1.AutoSize = true;
            lblBillingProgramDesc1.Location = new System.Drawing.Point(115, 18);
            lblBillingProgramDesc1.Name = "lblBillingProgramDesc1";
            lblBillingProgramDesc1.Required = false;
            lblBillingProgramDesc1.Size = new System.Drawing.Size(0, 13);
            lblBillingProgramDesc1.TabIndex = 10;
            // 
            // lblBillingProviderDesc1
            // 
            lblBillingProviderDesc1.AssociatedLabel = null;
            lblBillingProviderDesc1.AutoSize = true;
            lblBillingProviderDesc1.Location = new System.Drawing.Point(115, 43);
            lblBillingProviderDesc1.Name = "lblBillingProviderDesc1";
            lblBillingProviderDesc1.Required = false;
            lblBillingProviderDesc1.Size = new System.Drawing.Size(45, 13);
            lblBillingProviderDesc1.TabIndex = 11;
            lblBillingProviderDesc1.Text = "nLabel1";
            // 
            // lblServiceFunctionCode1
            // 
            lblServiceFunctionCode1.AssociatedLabel = null;
            lblServiceFunctionCode1.AutoSize = true;
            lblServiceFunctionCode1.Location = new System.Drawing.Point(155, 69);
            lblServiceFunctionCode1.Name = "lblServiceFunctionCode1";
            lblServiceFunctionCode1.Required = false;
            lblServiceFunctionCode1.Size = new System.Drawing.Size(45, 13);
            lblServiceFunctionCode1.TabIndex = 12;
            lblServiceFunctionCode1.Text = "nLabel1";
            // 
            // lblServiceFunctionDesc1
            // 
            lblServiceFunctionDesc1.AssociatedLabel = null;
            lblServiceFunctionDesc1.AutoSize = true;
            lblServiceFunctionDesc1.Location = new System.Drawing.Point(183, 94);
            lblServiceFunctionDesc1.Name = "lblServiceFunctionDesc1";
            lblServiceFunctionDesc1.Required = false;
            lblServiceFunctionDesc1.Size = new System.Drawing.Size(45, 13);
            lblServiceFunctionDesc1.TabIndex = 13;
            lblServiceFunctionDesc1.Text = "nLabel1";
            // 
            // BillingServiceFunctionCodeRates
            // 
            Name = "BillingServiceFunctionCodeRates";
            pnlEnterCancel.ResumeLayout(false);
            pnlNewEditDelete.ResumeLayout(false);
            pnlGrid.ResumeLayout(false);
            pnlTop.ResumeLayout(false);
            pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)grdDetails).EndInit();
            ((System.ComponentModel.ISupportInitialize)columnManagerRow1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataRowTemplate1).EndInit();
            pnlDetails.ResumeLayout(false);
            pnlDetails.PerformLayout();
            pnlMain.ResumeLayout(false);
            ResumeLayout(false);

        }

        /// <summary>
        /// This is a UI event entry point, so errors are shown to the user here rather than
        /// rethrown.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            // Recorded with CLASS_NAME in the exception call stack, so an error report names both
            // this form and this handler.
            string sFunctionName = "btnSave_Click()";
            try
            {
                // If the base save throws, the button reset on the next line is skipped and
                // control goes straight to the catch blocks.
                base.btnSave_Click(sender, e);
                // Re-applied after the base save so add and delete stay off whatever state the
                // base call left them in.
                btnDelete.Enabled = btnNew.Enabled = false;
            }
            catch (TortaraException ne)
            {
                // A TortaraException already carries a call stack, so this frame is pushed onto it
                // instead of wrapping the exception again.
                ne.CallStack.Push(CLASS_NAME, sFunctionName);
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                // Database errors are wrapped in a new TortaraException with an empty message,
                // passing the SqlException along with this form and handler name.
                Error.Show(new TortaraException("", CLASS_NAME, sFunctionName, ex));
            }
            catch (Exception e1)
            {
                // Catches only what the two more specific handlers above did not, so every failure
                // from the save ends up shown through Error.Show.
                Error.Show(new TortaraException("", CLASS_NAME, sFunctionName, e1));
            }
        }

        /// <summary>
        /// Rethrows rather than showing the error, so the caller decides how to report a failed
        /// refresh. The call stack is extended first.
        /// </summary>
        public override void RefreshScreen()
        {
            // Has no trailing parentheses, unlike btnSave_Click() and Display(), so call stacks
            // show it as plain RefreshScreen.
            string sFunctionName = "RefreshScreen";
            try
            {
                // A failure in the base refresh skips the button reset and leaves through the
                // catch blocks below.
                base.RefreshScreen();
                // Re-applied after the base refresh for the same reason as in btnSave_Click.
                btnNew.Enabled = btnDelete.Enabled = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sFunctionName);
                // Rethrows the same TortaraException object, now carrying this frame, to whoever
                // called RefreshScreen.
                throw ne;
            }
            catch (SqlException ex)
            {
                // A SqlException is converted here so callers only have to handle
                // TortaraException.
                throw new TortaraException("", CLASS_NAME, sFunctionName, ex);
            }
            catch (Exception e1)
            {
                // Any other exception is wrapped the same way, so every exception that leaves this
                // method is a TortaraException.
                throw new TortaraException("", CLASS_NAME, sFunctionName, e1);
            }
        }

        /// <summary>
        /// The arguments are not used by this screen.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string sFunctionName = "Display()";
            try
            {
                // The main panel stays hidden while the form is set up and loaded, so the user
                // does not see a half-built grid.
                pnlMain.Visible = false;
                // Show runs before the loading steps, so the window is already open while only its
                // inner panel is hidden.
                Show();
                // Order matters here. InitForm sets the select procedure and column map that
                // RetrieveData and InitGrid rely on.
                InitForm();
                RetrieveData();
                InitGrid();
                // Set again after InitGrid, even though InitForm already disabled both buttons, so
                // the state holds after the base loading calls.
                btnNew.Enabled = btnDelete.Enabled = false;
                // Returning from inside try still runs the finally block, so the panel becomes
                // visible on success as well.
                return;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sFunctionName);
                // Display rethrows rather than showing the error, so a failed load reaches the
                // code that called Display.
                throw ne;
            }
            catch (SqlException ex)
            {
                // Database errors from RetrieveData or the other setup calls are wrapped with this
                // form and the Display() name.
                throw new TortaraException("", CLASS_NAME, sFunctionName, ex);
            }
            catch (Exception e1)
            {
                // Every other failure is wrapped the same way before it is rethrown.
                throw new TortaraException("", CLASS_NAME, sFunctionName, e1);
            }
            finally
            {
                // Runs even when loading fails, so the panel is never left hidden.
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// This is a UI event entry point, so errors are shown here like in btnSave_Click.
        /// </summary>
        protected override void btnCancel_Click(object sender, EventArgs e)
        {
            // Name used for this handler's frame in error call stacks.
            string sFunctionName = "btnCancel_Click";
            try
            {
                // If the base cancel throws, the buttons are not reset and the error is shown
                // instead.
                base.btnCancel_Click(sender, e);
                // The base cancel may reset button state, so add and delete are switched off
                // again.
                btnDelete.Enabled = btnNew.Enabled = false;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, sFunctionName);
                // The error is shown to the user and the handler then returns normally, so nothing
                // propagates out of the click event.
                Error.Show(ne);
            }
            catch (SqlException ex)
            {
                // Same wrapping as in btnSave_Click, with this handler's name.
                Error.Show(new TortaraException("", CLASS_NAME, sFunctionName, ex));
            }
            catch (Exception e1)
            {
                // Catch-all for failures that are neither TortaraException nor SqlException.
                Error.Show(new TortaraException("", CLASS_NAME, sFunctionName, e1));
            }
        }

        /// <summary>
        /// Sets up the procedures and the column-to-parameter map for the base form, then calls
        /// base.InitForm last so it sees the full setup.
        /// </summary>
        protected override void InitForm()
        {
            // Name used for this method's frame when base setup or array filling fails.
            string sFunctionName = "InitForm";
            try
            {
                // Hides the grid's group-by row and the print button for this screen.
                groupByRow1.Visible = false;
                ShowPrintButton = false;
                // Set here with the other flags so that base.InitForm, which runs last, sees the
                // final values.
                IsPatientAware = false;
                // Turned off before any data loads, and then again after each later base call.
                btnNew.Enabled = btnDelete.Enabled = false;
                // Insert and update share one save procedure. The procedure itself must tell a new
                // row from an existing one, going by @id.
                commandObjects.cmdSelectProc = "billing_service_rates_retrieve_p";
                commandObjects.cmdInsertProc = "billing_service_rates_save_p";
                commandObjects.cmdUpdateProc = "billing_service_rates_save_p";
                // A delete procedure is wired even though btnDelete is always disabled on this
                // screen.
                commandObjects.cmdDeleteProc = "billing_service_rates_delete_p";
                // Must equal the number of gridColumns members (15) because columnInfo is indexed
                // by them.
                gridColumnCount = 15;
                // Allocates 15 entries, one per gridColumns member. Any field that is not assigned
                // below keeps its default value.
                columnInfo = new ColumnInfo[gridColumnCount];
                // This is the primary key. Its save and delete index is 1, so @id is the first
                // procedure parameter.
                columnInfo[0].columnDBName = "id"; columnInfo[0].columnPrimaryKey = true; columnInfo[0].columnAutoIncrement = true; columnInfo[0].columnDisplayIndex = 0; columnInfo[0].columnDisplayWidth = 0; columnInfo[0].columnDisplayWidthPercent = 0; columnInfo[0].columnLabel = "ID"; columnInfo[0].columnVisible = false; columnInfo[0].parameterDirection = ParameterDirection.Input; columnInfo[0].parameterSize = 0; columnInfo[0].parameterType = SqlDbType.Int; columnInfo[0].columnSaveIndex = 1; columnInfo[0].columnDeleteIndex = 1; columnInfo[0].bindableDBParameter = "@id";
                // Save and delete index 0 on a column means it takes no place in the numbered
                // procedure parameters. The program code ID is only carried in the hidden grid
                // column.
                columnInfo[1].columnDBName = "program_code_id"; columnInfo[1].columnPrimaryKey = false; columnInfo[1].columnAutoIncrement = false; columnInfo[1].columnDisplayIndex = 0; columnInfo[1].columnLabel = "Program Code ID"; columnInfo[1].columnDisplayWidth = 0; columnInfo[1].columnDisplayWidthPercent = 0; columnInfo[1].columnVisible = false; columnInfo[1].columnSaveIndex = 0; columnInfo[1].columnDeleteIndex = 0;
                // Shown in the detail panel through a label only. Save index 0 keeps it out of the
                // save.
                columnInfo[2].columnLabel = "Program Code Description"; columnInfo[2].columnVisible = true; columnInfo[2].columnDBName = "program_code_desc"; columnInfo[2].columnDisplayIndex = 1; columnInfo[2].columnDisplayWidth = 200; columnInfo[2].columnDisplayWidthPercent = 30; columnInfo[2].columnDeleteIndex = 0; columnInfo[2].columnSaveIndex = 0; columnInfo[2].bindableProperty = "Text"; columnInfo[2].bindableControl = lblBillingProgramDesc1; columnInfo[2].columnAutoIncrement = false; columnInfo[2].columnPrimaryKey = false;
                // The provider code ID is handled like the program code ID: hidden, unbound and
                // given save index 0, so it is only carried in the grid row.
                columnInfo[3].columnLabel = "Provider Code ID"; columnInfo[3].columnDeleteIndex = 0; columnInfo[3].columnSaveIndex = 0; columnInfo[3].columnPrimaryKey = false; columnInfo[3].columnDisplayWidthPercent = 0; columnInfo[3].columnDisplayWidth = 0; columnInfo[3].columnDeleteIndex = 0; columnInfo[3].columnAutoIncrement = false; columnInfo[3].columnDBName = "provider_code_id"; columnInfo[3].columnVisible = false; columnInfo[3].columnDisplayIndex = 0;
                // Display index 2 puts the provider description second among the visible columns.
                // It is shown in the detail panel through a label, and its save index 0 means an
                // edit there is never saved.
                columnInfo[4].columnDisplayIndex = 2; columnInfo[4].columnDisplayWidth = 200; columnInfo[4].columnDisplayWidthPercent = 30; columnInfo[4].columnDeleteIndex = 0; columnInfo[4].columnSaveIndex = 0; columnInfo[4].columnPrimaryKey = false; columnInfo[4].columnLabel = "Provider Code Description"; columnInfo[4].columnDBName = "provider_code_desc"; columnInfo[4].columnAutoIncrement = false; columnInfo[4].bindableProperty = "Text"; columnInfo[4].bindableControl = lblBillingProviderDesc1; columnInfo[4].bindableDBParameter = "provider_code_desc"; columnInfo[4].columnVisible = true; columnInfo[4].columnAutoIncrement = false;
                // Display index 3 with width 25. The code is read-only here because it is bound to
                // a label and has save index 0.
                columnInfo[5].columnAutoIncrement = false; columnInfo[5].columnDBName = "service_function_code"; columnInfo[5].columnDeleteIndex = 0; columnInfo[5].columnDisplayIndex = 3; columnInfo[5].columnDisplayWidth = 25; columnInfo[5].columnDisplayWidthPercent = 0; columnInfo[5].columnLabel = "Service Function Code"; columnInfo[5].columnPrimaryKey = false; columnInfo[5].columnSaveIndex = 0; columnInfo[5].columnVisible = true; columnInfo[5].bindableControl = lblServiceFunctionCode1; columnInfo[5].bindableProperty = "Text";
                // Visible columns in display order are program description, provider description,
                // service function code, service function description, UOS rate, admin rate and
                // active (indices 1 to 7). Their widths add up to 200+200+25+200+50+50+25 = 750,
                // which fits in the 768-wide grid.
                columnInfo[6].bindableControl = lblServiceFunctionDesc1; columnInfo[6].bindableProperty = "Text"; columnInfo[6].columnAutoIncrement = false; columnInfo[6].columnDBName = "service_function_code_desc"; columnInfo[6].columnDeleteIndex = 0; columnInfo[6].columnDisplayIndex = 4; columnInfo[6].columnDisplayWidth = 200; columnInfo[6].columnDisplayWidthPercent = 30; columnInfo[6].columnLabel = "Service Function Code Description"; columnInfo[6].columnPrimaryKey = false; columnInfo[6].columnSaveIndex = 0; columnInfo[6].columnVisible = true;
                // Hidden, unbound and not saved. The value only travels with the retrieved row.
                columnInfo[7].columnAutoIncrement = false; columnInfo[7].columnDBName = "uos_description"; columnInfo[7].columnDeleteIndex = 0; columnInfo[7].columnDisplayIndex = 0; columnInfo[7].columnDisplayWidth = 0; columnInfo[7].columnDisplayWidthPercent = 0; columnInfo[7].columnLabel = "UOS Description"; columnInfo[7].columnPrimaryKey = false; columnInfo[7].columnSaveIndex = 0; columnInfo[7].columnVisible = false;
                // The unit-of-service rate is save index 2 and is sent as SqlDbType.Money from the
                // currency text box. That box allows 0 or more, with 2 decimal places. Example:
                // 12.50 is entered and saved as 12.5.
                columnInfo[8].bindableControl = txtUOSRates; columnInfo[8].bindableDBParameter = "@uos_rate"; columnInfo[8].bindableProperty = "Text"; columnInfo[8].columnAutoIncrement = false; columnInfo[8].columnDBName = "uos_rate"; columnInfo[8].columnDeleteIndex = 2; columnInfo[8].columnDisplayIndex = 5; columnInfo[8].columnDisplayWidth = 50; columnInfo[8].columnDisplayWidthPercent = 0; columnInfo[8].columnLabel = "UOS Rate"; columnInfo[8].columnPrimaryKey = false; columnInfo[8].columnSaveIndex = 2; columnInfo[8].columnVisible = true; columnInfo[8].parameterDirection = ParameterDirection.Input; columnInfo[8].parameterType = SqlDbType.Money; columnInfo[8].parameterSize = 0;
                // The admin rate is save index 3 and follows the same rules as the UOS rate.
                columnInfo[9].bindableControl = txtUOSAdminRate; columnInfo[9].bindableDBParameter = "@uos_admin_rate"; columnInfo[9].bindableProperty = "Text"; columnInfo[9].columnAutoIncrement = false; columnInfo[9].columnDBName = "uos_admin_rate"; columnInfo[9].columnDeleteIndex = 3; columnInfo[9].columnDisplayIndex = 6; columnInfo[9].columnDisplayWidth = 50; columnInfo[9].columnDisplayWidthPercent = 0; columnInfo[9].columnLabel = "UOS Admin Rate"; columnInfo[9].columnPrimaryKey = false; columnInfo[9].columnSaveIndex = 3; columnInfo[9].columnVisible = true; columnInfo[9].parameterDirection = ParameterDirection.Input; columnInfo[9].parameterType = SqlDbType.Money; columnInfo[9].parameterSize = 0;
                // The billing category type ID is hidden, unbound and has save index 0.
                columnInfo[10].columnAutoIncrement = false; columnInfo[10].columnDBName = "billing_category_type_id"; columnInfo[10].columnDeleteIndex = 0; columnInfo[10].columnDisplayIndex = 0; columnInfo[10].columnDisplayWidth = 0; columnInfo[10].columnDisplayWidthPercent = 0; columnInfo[10].columnLabel = "Billing Category Type ID"; columnInfo[10].columnPrimaryKey = false; columnInfo[10].columnSaveIndex = 0; columnInfo[10].columnVisible = false;
                // The billing category reference ID is handled the same way as the type ID above.
                columnInfo[11].columnVisible = false; columnInfo[11].columnSaveIndex = 0; columnInfo[11].columnPrimaryKey = false; columnInfo[11].columnLabel = "Billing Category Reference ID"; columnInfo[11].columnDisplayWidthPercent = 0; columnInfo[11].columnDisplayWidth = 0; columnInfo[11].columnDeleteIndex = 0; columnInfo[11].columnDBName = "billing_category_reference_id"; columnInfo[11].columnAutoIncrement = false;
                // Bound through the Checked property, not Text, and sent as SqlDbType.Bit at save
                // index 4.
                columnInfo[12].bindableControl = chkActive; columnInfo[12].bindableDBParameter = "@active"; columnInfo[12].bindableProperty = "Checked"; columnInfo[12].columnAutoIncrement = false; columnInfo[12].columnDBName = "active"; columnInfo[12].columnDeleteIndex = 4; columnInfo[12].columnDisplayIndex = 7; columnInfo[12].columnDisplayWidth = 25; columnInfo[12].columnDisplayWidthPercent = 0; columnInfo[12].columnLabel = "Active"; columnInfo[12].columnPrimaryKey = false; columnInfo[12].columnSaveIndex = 4; columnInfo[12].columnVisible = true; columnInfo[12].parameterDirection = ParameterDirection.Input; columnInfo[12].parameterSize = 0; columnInfo[12].parameterType = SqlDbType.Bit;
                // Typed as an Int InputOutput parameter but given save index 0, so it takes no
                // place in the numbered save parameters and is not bound to a control.
                columnInfo[13].columnAutoIncrement = false; columnInfo[13].columnDBName = "Journal Type ID"; columnInfo[13].columnDeleteIndex = 0; columnInfo[13].columnDisplayIndex = 0; columnInfo[13].columnDisplayWidth = 0; columnInfo[13].columnDisplayWidthPercent = 0; columnInfo[13].columnLabel = "Journal Type Id"; columnInfo[13].columnPrimaryKey = false; columnInfo[13].columnSaveIndex = 0; columnInfo[13].parameterDirection = ParameterDirection.InputOutput; columnInfo[13].parameterSize = 0; columnInfo[13].parameterType = SqlDbType.Int;
                // The user ID comes from the base form's txtBaseUserID and is hidden. As save
                // index 5 it is the last save parameter. The save order is therefore @id,
                // @uos_rate, @uos_admin_rate, @active, @user_id.
                columnInfo[14].bindableControl = txtBaseUserID; columnInfo[14].bindableDBParameter = "@user_id"; columnInfo[14].bindableProperty = "Text"; columnInfo[14].columnAutoIncrement = false; columnInfo[14].columnDBName = "user_id"; columnInfo[14].columnDeleteIndex = 2; columnInfo[14].columnDisplayIndex = 5; columnInfo[14].columnDisplayWidth = 50; columnInfo[14].columnDisplayWidthPercent = 0; columnInfo[14].columnLabel = "User ID"; columnInfo[14].columnPrimaryKey = false; columnInfo[14].columnSaveIndex = 5; columnInfo[14].columnVisible = false; columnInfo[14].parameterDirection = ParameterDirection.Input; columnInfo[14].parameterType = SqlDbType.Int; columnInfo[14].parameterSize = 0;
                // Any exception from the base setup is caught below and also gets this InitForm
                // frame.
                base.InitForm();
            }
            catch (TortaraException ne)
            {
                // This frame is added to the existing call stack before the exception is rethrown
                // to Display.
                ne.CallStack.Push(CLASS_NAME, sFunctionName);
                throw ne;
            }
            catch (SqlException ex)
            {
                // Database errors during setup are converted to TortaraException for Display to
                // handle.
                throw new TortaraException("", CLASS_NAME, sFunctionName, ex);
            }
            catch (Exception e1)
            {
                // Other setup failures are wrapped in the same way.
                throw new TortaraException("", CLASS_NAME, sFunctionName, e1);
            }
        }
    }
}
