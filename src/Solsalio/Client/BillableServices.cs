/*
 * A list-and-detail form for billable service rates per billing provider, built on
 * BaseNewEditForm. InitializeComponent places three lookup combos, a procedure code box and a
 * money rate box in a group on the base form's detail panel. InitForm names the retrieve, save and
 * delete procedures, then describes nine grid columns: for each, which DB column, which control
 * property and which procedure parameter and position it maps to. It then lets the base form build
 * from that description and fills the combos. Display runs InitForm, retrieves rows and builds the
 * grid before showing the form. Errors are wrapped in TortaraException with this class name and
 * the method. Display and InitForm rethrow them, while the delete handler shows them.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;

namespace Solsalio.Client
{
	/// <summary>
	/// Gets its grid, panels, buttons, commandObjects and columnInfo from BaseNewEditForm. What it
	/// adds is the detail group, the column description and the combo lists.
	/// </summary>
	public class BillableServices : BaseNewEditForm
	{
        /// <summary>
        /// Set only in btnDelete_Click and LoadListsAndCombos, each time around a step that changes
        /// grid or combo selection.
        /// </summary>
        private bool isLoading;


        /// <summary>
        /// Goes into every TortaraException this class raises and onto each call stack it pushes,
        /// paired with the method's SOURCE string.
        /// </summary>
        private string CLASS_NAME = "BillableServices"; // this is used for exception processing *required


        /// <summary>
        /// Holds all ten detail controls; InitializeComponent adds it to the base form's
        /// pnlDetails.
        /// </summary>
        private NGroupBox grpBillableServices;
        /// <summary>
        /// All three combos use the DropDownList style, so only a listed entry can be picked, and
        /// all three are Required.
        /// </summary>
        private NStandardCombo cboServiceType;
        private NLabel lblServiceType;
        private NStandardCombo cboBillableService;
        private NLabel lblBillableService;
        private NStandardCombo cboBillingProvider;
        private NNumericTextBox ntxtServiceRate;
        private NLabel lblRate;
        private NSimpleTextBox txtProcedureCode;
        private NLabel lblProcedureCode;
        private NLabel lblBillingProvider;

        /// <summary>
        /// Only lays out controls. Columns, data and combo lists are set up later, when Display
        /// runs InitForm.
        /// </summary>
        public BillableServices()
		{
            InitializeComponent();
        }
		/// <summary>
		/// Designer layout. The base form's panels and grid are suspended, the detail group is
		/// built and added to pnlDetails, and layout is resumed at the end. The base grid loses its
		/// column splitter and row selector, and btnPrint is hidden. TabIndex runs from 0 to 9 over
		/// label and control pairs, so tabbing goes provider, billable service, service type (the
		/// left column, top to bottom), then procedure code and rate on the right.
		/// </summary>
		private void InitializeComponent()
		{
            this.grpBillableServices = new Tortara.Framework.Controls.NGroupBox(); // use NGroupBox instead System.Windows.Forms.GroupBox
            this.ntxtServiceRate = new Tortara.Framework.Controls.NNumericTextBox();
            this.lblRate = new Tortara.Framework.Controls.NLabel();
            this.txtProcedureCode = new Tortara.Framework.Controls.NSimpleTextBox();
            this.lblProcedureCode = new Tortara.Framework.Controls.NLabel();
            this.cboServiceType = new Tortara.Framework.Controls.NStandardCombo();
            this.lblServiceType = new Tortara.Framework.Controls.NLabel();
            this.cboBillableService = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBillableService = new Tortara.Framework.Controls.NLabel();
            this.cboBillingProvider = new Tortara.Framework.Controls.NStandardCombo();
            this.lblBillingProvider = new Tortara.Framework.Controls.NLabel();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.grpBillableServices.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            // 
            // btnPrint
            // 
            this.btnPrint.Visible = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.grpBillableServices);
            this.pnlDetails.Click += new System.EventHandler(this.pnlDetails_Click);
            // 
            // grpBillableServices
            // 
            this.grpBillableServices.AssociatedLabel = null;
            this.grpBillableServices.CanGrowHorizontally = false;
            this.grpBillableServices.CanGrowVertically = false;
            this.grpBillableServices.Controls.Add(this.ntxtServiceRate);
            this.grpBillableServices.Controls.Add(this.lblRate);
            this.grpBillableServices.Controls.Add(this.txtProcedureCode);
            this.grpBillableServices.Controls.Add(this.lblProcedureCode);
            this.grpBillableServices.Controls.Add(this.cboServiceType);
            this.grpBillableServices.Controls.Add(this.lblServiceType);
            this.grpBillableServices.Controls.Add(this.cboBillableService);
            this.grpBillableServices.Controls.Add(this.lblBillableService);
            this.grpBillableServices.Controls.Add(this.cboBillingProvider);
            this.grpBillableServices.Controls.Add(this.lblBillingProvider);
            this.grpBillableServices.FixedHeight = 0D;
            this.grpBillableServices.FixedWidth = 0D;
            this.grpBillableServices.HeightFactor = 1D;
            this.grpBillableServices.Location = new System.Drawing.Point(4, 7);
            this.grpBillableServices.Name = "grpBillableServices";
            this.grpBillableServices.Required = false;
            this.grpBillableServices.Size = new System.Drawing.Size(761, 135);
            this.grpBillableServices.TabIndex = 0;
            this.grpBillableServices.TabStop = false;
            this.grpBillableServices.Text = "Billable Services:";
            this.grpBillableServices.WidthFactor = 1D;
            // 
            // ntxtServiceRate
            // 
            this.ntxtServiceRate.AllowNegative = false;
            this.ntxtServiceRate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.ntxtServiceRate.AssociatedLabel = this.lblRate;
            this.ntxtServiceRate.ForceDecimals = false;
            this.ntxtServiceRate.HiddenText = "";
            this.ntxtServiceRate.IsDirty = false;
            this.ntxtServiceRate.Location = new System.Drawing.Point(458, 59);
            this.ntxtServiceRate.MaxValue = 2147483647D;
            this.ntxtServiceRate.MinValue = 0D;
            this.ntxtServiceRate.Name = "ntxtServiceRate";
            this.ntxtServiceRate.NumberOfDecimalDigits = 2;
            this.ntxtServiceRate.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.Money;
            this.ntxtServiceRate.Required = true;
            this.ntxtServiceRate.ShowCutCopyPasteContextMenu = false;
            this.ntxtServiceRate.Size = new System.Drawing.Size(100, 19);
            this.ntxtServiceRate.TabIndex = 9;
            this.ntxtServiceRate.UnderlineYOffset = 0;
            // 
            // lblRate
            // 
            this.lblRate.AssociatedLabel = null;
            this.lblRate.AutoSize = true;
            this.lblRate.IsDataLabel = false;
            this.lblRate.Location = new System.Drawing.Point(364, 62);
            this.lblRate.Name = "lblRate";
            this.lblRate.Required = false;
            this.lblRate.Size = new System.Drawing.Size(72, 13);
            this.lblRate.TabIndex = 8;
            this.lblRate.Text = "Service Rate:";
            // 
            // txtProcedureCode
            // 
            this.txtProcedureCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right))));
            this.txtProcedureCode.AssociatedLabel = this.lblProcedureCode;
            this.txtProcedureCode.HiddenText = "";
            this.txtProcedureCode.IsDirty = false;
            this.txtProcedureCode.Location = new System.Drawing.Point(458, 27);
            this.txtProcedureCode.Name = "txtProcedureCode";
            this.txtProcedureCode.Required = false;
            this.txtProcedureCode.ShowCutCopyPasteContextMenu = false;
            this.txtProcedureCode.Size = new System.Drawing.Size(152, 19);
            this.txtProcedureCode.TabIndex = 7;
            this.txtProcedureCode.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.NoBehavior;
            this.txtProcedureCode.UnderlineYOffset = 0;
            // 
            // lblProcedureCode
            // 
            this.lblProcedureCode.AssociatedLabel = null;
            this.lblProcedureCode.AutoSize = true;
            this.lblProcedureCode.IsDataLabel = false;
            this.lblProcedureCode.Location = new System.Drawing.Point(364, 29);
            this.lblProcedureCode.Name = "lblProcedureCode";
            this.lblProcedureCode.Required = false;
            this.lblProcedureCode.Size = new System.Drawing.Size(87, 13);
            this.lblProcedureCode.TabIndex = 6;
            this.lblProcedureCode.Text = "Procedure Code:";
            // 
            // cboServiceType
            // 
            this.cboServiceType.AssociatedLabel = this.lblServiceType;
            this.cboServiceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceType.FormattingEnabled = true;
            this.cboServiceType.IsDirty = false;
            this.cboServiceType.Location = new System.Drawing.Point(121, 91);
            this.cboServiceType.Name = "cboServiceType";
            this.cboServiceType.Required = true;
            this.cboServiceType.Size = new System.Drawing.Size(156, 21);
            this.cboServiceType.TabIndex = 5;
            // 
            // lblServiceType
            // 
            this.lblServiceType.AssociatedLabel = null;
            this.lblServiceType.AutoSize = true;
            this.lblServiceType.IsDataLabel = false;
            this.lblServiceType.Location = new System.Drawing.Point(29, 94);
            this.lblServiceType.Name = "lblServiceType";
            this.lblServiceType.Required = false;
            this.lblServiceType.Size = new System.Drawing.Size(73, 13);
            this.lblServiceType.TabIndex = 4;
            this.lblServiceType.Text = "Service Type:";
            // 
            // cboBillableService
            // 
            this.cboBillableService.AssociatedLabel = this.lblBillableService;
            this.cboBillableService.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillableService.FormattingEnabled = true;
            this.cboBillableService.IsDirty = false;
            this.cboBillableService.Location = new System.Drawing.Point(121, 59);
            this.cboBillableService.Name = "cboBillableService";
            this.cboBillableService.Required = true;
            this.cboBillableService.Size = new System.Drawing.Size(156, 21);
            this.cboBillableService.TabIndex = 3;
            this.cboBillableService.SelectedIndexChanged += new System.EventHandler(this.cboBillableService_SelectedIndexChanged);
            // 
            // lblBillableService
            // 
            this.lblBillableService.AssociatedLabel = null;
            this.lblBillableService.AutoSize = true;
            this.lblBillableService.IsDataLabel = false;
            this.lblBillableService.Location = new System.Drawing.Point(29, 62);
            this.lblBillableService.Name = "lblBillableService";
            this.lblBillableService.Required = false;
            this.lblBillableService.Size = new System.Drawing.Size(82, 13);
            this.lblBillableService.TabIndex = 2;
            this.lblBillableService.Text = "Billable Service:";
            // 
            // cboBillingProvider
            // 
            this.cboBillingProvider.AssociatedLabel = this.lblBillingProvider;
            this.cboBillingProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBillingProvider.FormattingEnabled = true;
            this.cboBillingProvider.IsDirty = false;
            this.cboBillingProvider.Location = new System.Drawing.Point(121, 27);
            this.cboBillingProvider.Name = "cboBillingProvider";
            this.cboBillingProvider.Required = true;
            this.cboBillingProvider.Size = new System.Drawing.Size(223, 21);
            this.cboBillingProvider.TabIndex = 1;
            // 
            // lblBillingProvider
            // 
            this.lblBillingProvider.AssociatedLabel = null;
            this.lblBillingProvider.AutoSize = true;
            this.lblBillingProvider.IsDataLabel = false;
            this.lblBillingProvider.Location = new System.Drawing.Point(29, 30);
            this.lblBillingProvider.Name = "lblBillingProvider";
            this.lblBillingProvider.Required = false;
            this.lblBillingProvider.Size = new System.Drawing.Size(79, 13);
            this.lblBillingProvider.TabIndex = 0;
            this.lblBillingProvider.Text = "Billing Provider:";
            // 
            // BillableServices
            // 
            this.Name = "BillableServices";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlMain.ResumeLayout(false);
            this.grpBillableServices.ResumeLayout(false);
            this.grpBillableServices.PerformLayout();
            this.ResumeLayout(false);
        }
        #region Method Overrides
        /// <summary>
        /// Wraps the base delete; the actual delete is left to the base form. Errors are shown to
        /// the user here rather than rethrown, unlike the other methods in this class.
        /// </summary>
        protected override void btnDelete_Click(object sender, EventArgs e)
        {
            string SOURCE = string.Empty;
            try
            {
                // Raised around the base delete so selection changes caused by refreshing after
                // the delete can be told apart from user edits.
                this.isLoading = true;
                // The base form's delete runs between the two isLoading writes. If it throws, the
                // catches below show the error.
                base.btnDelete_Click(sender, e);
                this.isLoading = false;
            }
            catch (TortaraException NetEx)
            {
                // Adds this class to the exception's call stack, then shows it; a click handler
                // has no caller to rethrow to.
                NetEx.CallStack.Push(this.CLASS_NAME, SOURCE);
                Error.Show(NetEx);
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                // A SQL error from the delete is wrapped in a TortaraException with this class
                // name and shown the same way as any other exception.
                Error.Show(new TortaraException("", this.CLASS_NAME, SOURCE, oEx));
            }
            catch (Exception oEx)
            {
                Error.Show(new TortaraException("", this.CLASS_NAME, SOURCE, oEx));
            }
        }

        /// <summary>
        /// Builds the description the base form works from: procedure names first, then the nine
        /// columnInfo entries, then base.InitForm and the combo lists. Display calls it each time
        /// the form is shown.
        /// </summary>
        protected override void InitForm()
        {
            // Paired with CLASS_NAME in every exception below, so traces name InitForm.
            string SOURCE = "InitForm";
            try
            {
                // The group-by row is hidden, and the form turns off patient awareness and delete
                // auditing in the base form, because these rates are not tied to a patient.
                this.groupByRow1.Visible = false;
                base.IsPatientAware = false;
                base.IsDeleteAuditAware = false;

                // Set before base.InitForm and before Display calls base.RetrieveData, so both see
                // the procedure names.
                this.commandObjects.cmdSelectProc = "billable_services_retrieve_p";
                // Insert and update share one procedure. Whether a row is new is carried by @id,
                // not by the procedure name.
                this.commandObjects.cmdInsertProc = "billable_services_save_p";
                this.commandObjects.cmdUpdateProc = "billable_services_save_p";
                this.commandObjects.cmdDeleteProc = "billable_services_delete_p";

                // Must equal the number of gridColumns members (nine, colID through colRate). A
                // smaller value makes the indexed writes below throw IndexOutOfRangeException, and
                // a larger one leaves unset entries.
                gridColumnCount = 9;

                // Created anew on each call, and Display calls InitForm every time, so every entry
                // below is rewritten rather than carried over from an earlier display.
                this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];
 
                // The key column is hidden and bound to no control. Delete passes it alone
                // (columnDeleteIndex 1) to billable_services_delete_p.
                this.columnInfo[0].columnDBName = "id";
                this.columnInfo[0].columnPrimaryKey = true;
                this.columnInfo[0].columnAutoIncrement = true;
                // Hidden columns all use display index 0 and width percent 0. The visible ones
                // take display indexes 1 to 5 in this order: provider, billable service, service
                // type, procedure code, rate.
                this.columnInfo[0].columnDisplayIndex = 0;
                this.columnInfo[0].columnDisplayWidthPercent = 0;
                this.columnInfo[0].columnLabel = "ID";
                this.columnInfo[0].columnVisible = false;
                this.columnInfo[0].bindableControl = null;
                this.columnInfo[0].bindableProperty = "";
                this.columnInfo[0].bindableDBParameter = "@id";
                // InputOutput lets the shared save procedure hand an id back. The default of 0 is
                // what goes in when no id is known yet.
                this.columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
                this.columnInfo[0].parameterSize = 0;
                this.columnInfo[0].parameterType = SqlDbType.Int;
                this.columnInfo[0].columnSaveIndex = 1;
                this.columnInfo[0].columnDeleteIndex = 1;
                this.columnInfo[0].columnDefaultValue = "0";

                // Bound to the provider combo's SelectedValue and sent as a 4-byte int in
                // @billing_provider_id.
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnDBName = "billing_provider_id";
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnLabel = "Provider ID";
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colBillingProviderID].bindableControl = this.cboBillingProvider;
                this.columnInfo[(int)gridColumns.colBillingProviderID].bindableProperty = "SelectedValue";
                this.columnInfo[(int)gridColumns.colBillingProviderID].bindableDBParameter = "@billing_provider_id";
                this.columnInfo[(int)gridColumns.colBillingProviderID].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colBillingProviderID].parameterSize = 4;
                this.columnInfo[(int)gridColumns.colBillingProviderID].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnSaveIndex = 1;
                this.columnInfo[(int)gridColumns.colBillingProviderID].columnDeleteIndex = 0;
                // The description columns have no DB parameter and save index 0, so they only fill
                // the grid from the retrieve result and are never sent on save. Each one reads the
                // Text of the same combo whose SelectedValue feeds the matching ID column.
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnDBName = "billing_provider_desc";
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnDisplayIndex = 1;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnDisplayWidth = 0;
                // Only this column (100) and the billable service description (30) set a width
                // percent; the other visible columns use 0.
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnDisplayWidthPercent = 100;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnLabel = "Billing Provider";
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnVisible = true;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].bindableControl = this.cboBillingProvider;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].bindableDBParameter = null;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].parameterSize = 25;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colBillingProviderDesc].columnDeleteIndex = 0;

                // The ID columns are bound to SelectedValue, so the value saved is the combo's
                // "id" member as filled in LoadListsAndCombos, not the text shown.
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnDBName = "billable_service_hdr_id";
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnLabel = "Service Hdr ID";
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].bindableControl = this.cboBillableService;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].bindableProperty = "SelectedValue";
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].bindableDBParameter = "@billable_service_hdr_id";
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].parameterSize = 25;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].parameterType = SqlDbType.Int;
                // The save indexes give the parameter order for the save procedure: billable
                // service 2, service type 3, procedure code 4, rate 5.
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnSaveIndex = 2;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrID].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnDBName = "billable_service_hdr_desc";
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnDisplayIndex = 2;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnDisplayWidthPercent = 30;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnLabel = "Billable Service";
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnVisible = true;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].bindableControl = this.cboBillableService;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].bindableDBParameter = null;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].parameterSize = 50;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceHdrDesc].columnDeleteIndex = 0;

                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnDBName = "billable_service_dtl_id";
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnDisplayIndex = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnLabel = "Service Type ID";
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnVisible = false;
                // The dtl pair is the one the form labels Service Type. Its ID comes from
                // cboServiceType.SelectedValue and its description from the same combo's Text.
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].bindableControl = this.cboServiceType;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].bindableProperty = "SelectedValue";
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].bindableDBParameter = "@billable_service_dtl_id";
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].parameterSize = 4;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].parameterType = SqlDbType.Int;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnSaveIndex = 3;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlID].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnDBName = "billable_service_dtl_desc";
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnDisplayIndex = 3;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnLabel = "Service Type";
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnVisible = true;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].bindableControl = this.cboServiceType;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].bindableDBParameter = null;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].parameterSize = 50;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnSaveIndex = 0;
                this.columnInfo[(int)gridColumns.colBillableServiceDtlDesc].columnDeleteIndex = 0;

                this.columnInfo[(int)gridColumns.colProcedureCode].columnDBName = "procedure_code";
                this.columnInfo[(int)gridColumns.colProcedureCode].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colProcedureCode].columnDisplayIndex = 4;
                this.columnInfo[(int)gridColumns.colProcedureCode].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colProcedureCode].columnLabel = "Procedure Code";
                this.columnInfo[(int)gridColumns.colProcedureCode].columnVisible = true;
                // The procedure code is not marked Required on its text box, so an empty string
                // can reach @procedure_code. The parameter size is 250 characters.
                this.columnInfo[(int)gridColumns.colProcedureCode].bindableControl = this.txtProcedureCode;
                this.columnInfo[(int)gridColumns.colProcedureCode].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colProcedureCode].bindableDBParameter = "@procedure_code";
                this.columnInfo[(int)gridColumns.colProcedureCode].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colProcedureCode].parameterSize = 250;
                this.columnInfo[(int)gridColumns.colProcedureCode].parameterType = SqlDbType.VarChar;
                this.columnInfo[(int)gridColumns.colProcedureCode].columnSaveIndex = 4;
                this.columnInfo[(int)gridColumns.colProcedureCode].columnDeleteIndex = 0;
                this.columnInfo[(int)gridColumns.colRate].columnDBName = "rate";
                this.columnInfo[(int)gridColumns.colRate].columnPrimaryKey = false;
                this.columnInfo[(int)gridColumns.colRate].columnDisplayIndex = 5;
                this.columnInfo[(int)gridColumns.colRate].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colRate].columnLabel = "Service Rate";
                this.columnInfo[(int)gridColumns.colRate].columnVisible = true;
                // The rate is bound by Text but passed as SqlDbType.Float. The control accepts 0
                // up to 2147483647 with two decimal digits, so 12.5 is entered and saved as a
                // number, not a string.
                this.columnInfo[(int)gridColumns.colRate].bindableControl = this.ntxtServiceRate;
                this.columnInfo[(int)gridColumns.colRate].bindableProperty = "Text";
                this.columnInfo[(int)gridColumns.colRate].bindableDBParameter = "@rate";
                this.columnInfo[(int)gridColumns.colRate].parameterDirection = ParameterDirection.Input;
                this.columnInfo[(int)gridColumns.colRate].parameterSize = 50;
                this.columnInfo[(int)gridColumns.colRate].parameterType = SqlDbType.Float;
                this.columnInfo[(int)gridColumns.colRate].columnSaveIndex = 5;
                this.columnInfo[(int)gridColumns.colRate].columnDeleteIndex = 0;
                // The base form has to see the full column set before it builds anything from it.
                // That is why every columnInfo entry is filled first.
                base.InitForm();
                // The combos are filled after base.InitForm, so the bound controls exist and are
                // set up before they get their lists.
                this.LoadListsAndCombos();
            }
            catch (TortaraException NetEx)
            {
                // Adds InitForm to the call stack and rethrows the same exception. Display's
                // handler then adds its own entry on top, so a trace reads InitForm, then Display.
                NetEx.CallStack.Push(this.CLASS_NAME, SOURCE);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                // A SQL error from the base setup or the combo fills is wrapped with this class
                // and "InitForm", then rethrown to the caller.
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
        }
        #endregion Method Overrides
        #region Public Methods
        /// <summary>
        /// This overload loads the rows with RetrieveData before building the grid, so the list
        /// opens already filled.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string SOURCE = "Display";
            try
            {
                // The main panel is hidden while columns, combos and the grid are rebuilt. The
                // finally block shows it again even if setup throws.
                this.pnlMain.Visible = false;
                // Runs first so the procedure names and columnInfo exist before RetrieveData and
                // InitGrid use them.
                InitForm();
                base.RetrieveData();
                base.InitGrid();
                base.Show();
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(this.CLASS_NAME, SOURCE);
                // Rethrown after adding Display to the stack. A failure inside InitForm therefore
                // reaches the caller with both InitForm and Display recorded.
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                // Anything not already a TortaraException, SQL or otherwise, is wrapped with
                // "Display" as its source.
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// As the object[] overload, this one loads the rows with RetrieveData before building the
        /// grid, so the list opens already filled.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            // SOURCE differs from the object[] overload ("Display()" versus "Display"), so a trace
            // shows which overload ran. The two bodies are otherwise the same, and neither reads
            // its arguments.
            string SOURCE = "Display()";
            try
            {
                this.pnlMain.Visible = false;
                InitForm();
                base.RetrieveData();
                base.InitGrid();
                base.Show();
            }
            catch (TortaraException NetEx)
            {
                NetEx.CallStack.Push(this.CLASS_NAME, SOURCE);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
            finally
            {
                this.pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// Empty. Its signature fits a Binding Parse handler, and because it is protected virtual a
        /// derived form can override it.
        /// </summary>
        protected virtual void ParseHandler(object sender, ConvertEventArgs e)
        {
        }
        #endregion Public Methods
        #region Private Methods
        /// <summary>
        /// Fills the three required combos from their lookup tables, sorted by description. Each
        /// one displays "description" and stores "id" as the value.
        /// </summary>
        private void LoadListsAndCombos()
        {
            #region Declarations 
            string SOURCE = "LoadListsAndCombos()";
            #endregion Declarations
            try
            {
                // Raised while the combos are refilled, so handlers that check it can ignore the
                // selection changes that filling causes. It is cleared only when all three loads
                // succeed.
                this.isLoading = true;
                // Filled in the order the fields appear on the form: provider, billable service,
                // service type. A throw from one fill skips the fills after it.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id" , "description", "billing_provider_codes_t", this.cboBillingProvider, null, false, true, "description");
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id" , "description", "billable_service_hdr_t", this.cboBillableService, null, false, true, "description");
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id" , "description", "billable_service_dtl_t", this.cboServiceType, null, false, true, "description");
                this.isLoading = false;
            }
            catch (TortaraException NetEx)
            {
                // Rethrown with LoadListsAndCombos() on the stack; InitForm's handler then pushes
                // InitForm on top.
                NetEx.CallStack.Push(this.CLASS_NAME, SOURCE);
                throw NetEx;
            }
            catch (Microsoft.Data.SqlClient.SqlException oEx)
            {
                // Wrapped with LoadListsAndCombos() as source. It reaches InitForm as a
                // TortaraException, so InitForm pushes its own name onto it.
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
            catch (Exception oEx)
            {
                throw new TortaraException("", this.CLASS_NAME, SOURCE, oEx);
            }
        }
        #endregion Private Methods
        #region Event Handlers
        /// <summary>
        /// Wired to pnlDetails.Click in InitializeComponent; the body is empty, so a click on the
        /// panel does nothing.
        /// </summary>
        private void pnlDetails_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Each member's position is the index into columnInfo, so the order here must match the
        /// order the grid columns are described in InitForm. colID sits at 0, which InitForm
        /// addresses with a literal 0.
        /// </summary>
        private enum gridColumns
        {
            /// <summary>
            /// colID is 0 and colRate is 8, so gridColumnCount 9 equals colRate + 1. Adding a
            /// member means raising gridColumnCount and adding a matching columnInfo block in
            /// InitForm.
            /// </summary>
            colID,
            colBillingProviderID,
            colBillingProviderDesc,
            colBillableServiceHdrID,
            colBillableServiceHdrDesc,
            colBillableServiceDtlID,
            colBillableServiceDtlDesc,
            colProcedureCode,
            colRate,
        };
        #endregion Event Handlers

        /// <summary>
        /// Wired to cboBillableService.SelectedIndexChanged in InitializeComponent. It is empty, so
        /// picking a billable service changes no other control.
        /// </summary>
        private void cboBillableService_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
    }
}
