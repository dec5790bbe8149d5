/*
 * Edits a patient's billing authorizations as a grid of saved rows above a detail panel, building
 * on BaseNewEditForm. InitForm names the stored procedures and fills twelve ColumnInfo entries
 * that tie each database column to a grid slot, a detail control and a SQL parameter, then hands
 * them to base.InitForm before the combos are bound. Display and RefreshScreen both load rows for
 * one patient through RetrieveData and then build the grid with InitGrid. Picking authorization
 * type 5 shows the journal type combo and makes it required; saving checks required details and
 * date order before the base save runs. Most methods rethrow errors as TortaraException carrying
 * this class's call-stack entry, while the two event handlers show them instead.
 */
using System;
using System.ComponentModel;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Error = Tortara.Framework.Common.Error;

namespace Solsalio.Client
{
    /// <summary>
    /// Implements ISolsalioForm, so it is opened through Display and reloaded through RefreshScreen
    /// rather than only through its constructor.
    /// </summary>
    internal class BillingAuthorizations : BaseNewEditForm, ISolsalioForm
    {
        private NPanel pnlDetailTop;
        private NStandardCombo cboAuthorizationType;
        private NLabel lblAuthorizationType;
        private NPanel pnlDetailBottom;
        private NJanusCalendar dteEndDate;
        private NJanusCalendar dteStartDate;
        private NNumericTextBox txtNoofUnits;
        private NSimpleTextBox txtAuthorizationNo;
        private NLabel lblAuthorizationNo;
        private NLabel lblStartDate;
        private NLabel lblEndDate;
        private NLabel lblNoofUnits;
        private NStandardCombo cboJournalType;
        private NLabel lblJournalType;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Each member's value matches its slot in the columnInfo array built by InitForm, so the
        /// casts such as (int)gridColumns.colPatientID index the same entry they describe.
        /// </summary>
        private enum gridColumns
        {
            colID = 0,
            colPatientID = 1,
            colauthorizationtypeid = 2,
            colauthorizationtypedesc = 3,
            coljournaltypeid = 4,
            coljournaltypedesc = 5,
            colstartdate = 6,
            colenddate = 7,
            colnumberofunits = 8,
            colauthorizationnumber = 9,
            colChangeCtr = 10,
            colModifiedBy = 11
        }

        /// <summary>
        /// Pushed onto a TortaraException's call stack, or passed when wrapping other exceptions,
        /// so a logged error names this form as its source.
        /// </summary>
        private string CLASS_NAME = "BillingAuthorizations";
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose; the finalizer path goes
            // straight to the base class.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        public BillingAuthorizations()
        {
            //This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Loading order matters here: InitForm must fill columnInfo and bind the combos before
        /// RetrieveData and InitGrid can use them, so every step runs inside one try whose finally
        /// always reveals the panel again, even when loading fails.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string method = "Display()";

            try
            {
                // Hide the center panel until the grid is built.
                pnlMain.Visible = false;
                // InitForm runs before Show so the combos are already bound and the journal
                // controls already hidden when the form first paints.
                InitForm();
                Show();

                // When a first argument is given it must parse as an integer patient id; a
                // non-numeric value throws and is wrapped as a TortaraException. With no
                // argument, or a null one, the PatientID already held is used.
                if ((arguments.Length > 0) &&
                    (arguments[0] != null))
                    PatientID = int.Parse(arguments[0]);

                // Rows are fetched for the patient just settled; for an argument of "42" PatientID
                // becomes 42 and the array passed is { null, 42 }.
                RetrieveData(new object[] { null, PatientID });
                InitGrid();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                // An exception already wrapped is not wrapped again; it only gains this method on
                // its call stack, so each level adds one entry.
                throw nex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
            finally
            {
                // Unhide the center panel now that the grid is built.
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Places the detail controls on two panels inside pnlDetails and sets their rules:
        /// authorization type and both dates are required, the journal type starts optional, units
        /// accept only non-negative integers up to Int32.MaxValue, and the dates are nullable with
        /// a floor of year 1800.
        /// </summary>
        private void InitializeComponent()
		{
			this.pnlDetailTop = new Tortara.Framework.Controls.NPanel();
			this.cboJournalType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblJournalType = new Tortara.Framework.Controls.NLabel();
			this.cboAuthorizationType = new Tortara.Framework.Controls.NStandardCombo();
			this.lblAuthorizationType = new Tortara.Framework.Controls.NLabel();
			this.pnlDetailBottom = new Tortara.Framework.Controls.NPanel();
			this.dteEndDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblEndDate = new Tortara.Framework.Controls.NLabel();
			this.dteStartDate = new Tortara.Framework.Controls.NJanusCalendar();
			this.lblStartDate = new Tortara.Framework.Controls.NLabel();
			this.txtNoofUnits = new Tortara.Framework.Controls.NNumericTextBox();
			this.lblNoofUnits = new Tortara.Framework.Controls.NLabel();
			this.txtAuthorizationNo = new Tortara.Framework.Controls.NSimpleTextBox();
			this.lblAuthorizationNo = new Tortara.Framework.Controls.NLabel();
			this.pnlEnterCancel.SuspendLayout();
			this.pnlNewEditDelete.SuspendLayout();
			this.pnlGrid.SuspendLayout();
			this.pnlTop.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
			this.pnlDetails.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.pnlDetailTop.SuspendLayout();
			this.pnlDetailBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// grdDetails
			// 
			this.grdDetails.FixedColumnSplitter.Visible = false;
			this.grdDetails.RowSelectorPane.Visible = false;
			// 
			// BtnPrint
			// 
			this.btnPrint.Visible = false;
			// 
			// pnlDetails
			// 
			this.pnlDetails.Controls.Add(this.pnlDetailBottom);
			this.pnlDetails.Controls.Add(this.pnlDetailTop);
			// 
			// pnlDetailTop
			// 
			this.pnlDetailTop.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailTop.CanGrowHorizontally = false;
			this.pnlDetailTop.CanGrowVertically = false;
			this.pnlDetailTop.Controls.Add(this.cboJournalType);
			this.pnlDetailTop.Controls.Add(this.lblJournalType);
			this.pnlDetailTop.Controls.Add(this.cboAuthorizationType);
			this.pnlDetailTop.Controls.Add(this.lblAuthorizationType);
			this.pnlDetailTop.FixedHeight = 0F;
			this.pnlDetailTop.FixedWidth = 0F;
			this.pnlDetailTop.HeightFactor = 1F;
			this.pnlDetailTop.Location = new System.Drawing.Point(4, 6);
			this.pnlDetailTop.Name = "pnlDetailTop";
			this.pnlDetailTop.Size = new System.Drawing.Size(761, 38);
			this.pnlDetailTop.TabIndex = 0;
			this.pnlDetailTop.WidthFactor = 1F;
			// 
			// cboJournalType
			// 
			this.cboJournalType.AssociatedLabel = this.lblJournalType;
			this.cboJournalType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboJournalType.FormattingEnabled = true;
			this.cboJournalType.IsDirty = false;
			this.cboJournalType.Location = new System.Drawing.Point(500, 12);
			this.cboJournalType.Name = "cboJournalType";
			this.cboJournalType.Required = false;
			this.cboJournalType.Size = new System.Drawing.Size(179, 21);
			this.cboJournalType.TabIndex = 7;
			// 
			// lblJournalType
			// 
			this.lblJournalType.AssociatedLabel = null;
			this.lblJournalType.AutoSize = true;
			this.lblJournalType.IsDataLabel = false;
			this.lblJournalType.Location = new System.Drawing.Point(400, 15);
			this.lblJournalType.Name = "lblJournalType";
			this.lblJournalType.Required = false;
			this.lblJournalType.Size = new System.Drawing.Size(71, 13);
			this.lblJournalType.TabIndex = 25;
			this.lblJournalType.Text = "Journal Type:";
			// 
			// cboAuthorizationType
			// 
			this.cboAuthorizationType.AssociatedLabel = this.lblAuthorizationType;
			this.cboAuthorizationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAuthorizationType.FormattingEnabled = true;
			this.cboAuthorizationType.IsDirty = false;
			this.cboAuthorizationType.Location = new System.Drawing.Point(150, 12);
			this.cboAuthorizationType.Name = "cboAuthorizationType";
			this.cboAuthorizationType.Required = true;
			this.cboAuthorizationType.Size = new System.Drawing.Size(179, 21);
			this.cboAuthorizationType.TabIndex = 6;
			this.cboAuthorizationType.SelectedValueChanged += new System.EventHandler(this.cboAuthorizationType_SelectedValueChanged);
			// 
			// lblAuthorizationType
			// 
			this.lblAuthorizationType.AssociatedLabel = null;
			this.lblAuthorizationType.AutoSize = true;
			this.lblAuthorizationType.IsDataLabel = false;
			this.lblAuthorizationType.Location = new System.Drawing.Point(25, 15);
			this.lblAuthorizationType.Name = "lblAuthorizationType";
			this.lblAuthorizationType.Required = false;
			this.lblAuthorizationType.Size = new System.Drawing.Size(98, 13);
			this.lblAuthorizationType.TabIndex = 30;
			this.lblAuthorizationType.Text = "Authorization Type:";
			// 
			// pnlDetailBottom
			// 
			this.pnlDetailBottom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pnlDetailBottom.BackColor = System.Drawing.Color.Transparent;
			this.pnlDetailBottom.CanGrowHorizontally = false;
			this.pnlDetailBottom.CanGrowVertically = false;
			this.pnlDetailBottom.Controls.Add(this.dteEndDate);
			this.pnlDetailBottom.Controls.Add(this.dteStartDate);
			this.pnlDetailBottom.Controls.Add(this.txtNoofUnits);
			this.pnlDetailBottom.Controls.Add(this.txtAuthorizationNo);
			this.pnlDetailBottom.Controls.Add(this.lblAuthorizationNo);
			this.pnlDetailBottom.Controls.Add(this.lblStartDate);
			this.pnlDetailBottom.Controls.Add(this.lblEndDate);
			this.pnlDetailBottom.Controls.Add(this.lblNoofUnits);
			this.pnlDetailBottom.FixedHeight = 0F;
			this.pnlDetailBottom.FixedWidth = 0F;
			this.pnlDetailBottom.HeightFactor = 1F;
			this.pnlDetailBottom.Location = new System.Drawing.Point(3, 45);
			this.pnlDetailBottom.Name = "pnlDetailBottom";
			this.pnlDetailBottom.Size = new System.Drawing.Size(761, 97);
			this.pnlDetailBottom.TabIndex = 1;
			this.pnlDetailBottom.WidthFactor = 1F;
			// 
			// dteEndDate
			// 
			this.dteEndDate.AssociatedLabel = this.lblEndDate;
			this.dteEndDate.BindableValue = new System.DateTime(2006, 5, 1, 0, 0, 0, 0);
			// 
			// 
			// 
			this.dteEndDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteEndDate.DropDownCalendar.Name = "";
			this.dteEndDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteEndDate.DropDownCalendar.TabIndex = 0;
			this.dteEndDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
			this.dteEndDate.IsDirty = false;
			this.dteEndDate.Location = new System.Drawing.Point(500, 48);
			this.dteEndDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteEndDate.Name = "dteEndDate";
			this.dteEndDate.Nullable = true;
			this.dteEndDate.Required = true;
			this.dteEndDate.Size = new System.Drawing.Size(104, 20);
			this.dteEndDate.TabIndex = 11;
			this.dteEndDate.Value = new System.DateTime(2006, 5, 1, 0, 0, 0, 0);
			// 
			// lblEndDate
			// 
			this.lblEndDate.AssociatedLabel = null;
			this.lblEndDate.AutoSize = true;
			this.lblEndDate.IsDataLabel = false;
			this.lblEndDate.Location = new System.Drawing.Point(400, 50);
			this.lblEndDate.Name = "lblEndDate";
			this.lblEndDate.Required = false;
			this.lblEndDate.Size = new System.Drawing.Size(55, 13);
			this.lblEndDate.TabIndex = 15;
			this.lblEndDate.Text = "End Date:";
			// 
			// dteStartDate
			// 
			this.dteStartDate.AssociatedLabel = this.lblStartDate;
			this.dteStartDate.BindableValue = new System.DateTime(2006, 5, 1, 0, 0, 0, 0);
			// 
			// 
			// 
			this.dteStartDate.DropDownCalendar.Location = new System.Drawing.Point(0, 0);
			this.dteStartDate.DropDownCalendar.Name = "";
			this.dteStartDate.DropDownCalendar.Size = new System.Drawing.Size(166, 169);
			this.dteStartDate.DropDownCalendar.TabIndex = 0;
			this.dteStartDate.EditStyle = Janus.Windows.CalendarCombo.EditStyle.Standard;
			this.dteStartDate.IsDirty = false;
			this.dteStartDate.Location = new System.Drawing.Point(500, 12);
			this.dteStartDate.MinDate = new System.DateTime(1800, 1, 1, 0, 0, 0, 0);
			this.dteStartDate.Name = "dteStartDate";
			this.dteStartDate.Nullable = true;
			this.dteStartDate.Required = true;
			this.dteStartDate.Size = new System.Drawing.Size(104, 20);
			this.dteStartDate.TabIndex = 10;
			this.dteStartDate.Value = new System.DateTime(2006, 5, 1, 0, 0, 0, 0);
			// 
			// lblStartDate
			// 
			this.lblStartDate.AssociatedLabel = null;
			this.lblStartDate.AutoSize = true;
			this.lblStartDate.IsDataLabel = false;
			this.lblStartDate.Location = new System.Drawing.Point(400, 15);
			this.lblStartDate.Name = "lblStartDate";
			this.lblStartDate.Required = false;
			this.lblStartDate.Size = new System.Drawing.Size(58, 13);
			this.lblStartDate.TabIndex = 25;
			this.lblStartDate.Text = "Start Date:";
			// 
			// txtNoofUnits
			// 
			this.txtNoofUnits.AllowNegative = false;
			this.txtNoofUnits.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtNoofUnits.AssociatedLabel = this.lblNoofUnits;
			this.txtNoofUnits.ForceDecimals = false;
			this.txtNoofUnits.HiddenText = "";
			this.txtNoofUnits.IsDirty = false;
			this.txtNoofUnits.Location = new System.Drawing.Point(150, 48);
			this.txtNoofUnits.MaxValue = 2147483647D;
			this.txtNoofUnits.MinValue = 0;
			this.txtNoofUnits.Name = "txtNoofUnits";
			this.txtNoofUnits.NumberOfDecimalDigits = 2;
			this.txtNoofUnits.NumericTextBoxType = Tortara.Framework.Controls.NNumericTextBox.NumType.INTEGER;
			this.txtNoofUnits.Required = false;
			this.txtNoofUnits.ShowCutCopyPasteContextMenu = false;
			this.txtNoofUnits.Size = new System.Drawing.Size(100, 19);
			this.txtNoofUnits.TabIndex = 9;
			this.txtNoofUnits.UnderlineYOffset = 0;
			// 
			// lblNoofUnits
			// 
			this.lblNoofUnits.AssociatedLabel = null;
			this.lblNoofUnits.AutoSize = true;
			this.lblNoofUnits.IsDataLabel = false;
			this.lblNoofUnits.Location = new System.Drawing.Point(25, 50);
			this.lblNoofUnits.Name = "lblNoofUnits";
			this.lblNoofUnits.Required = false;
			this.lblNoofUnits.Size = new System.Drawing.Size(86, 13);
			this.lblNoofUnits.TabIndex = 35;
			this.lblNoofUnits.Text = "Number of Units:";
			// 
			// txtAuthorizationNo
			// 
			this.txtAuthorizationNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
			this.txtAuthorizationNo.AssociatedLabel = this.lblAuthorizationNo;
			this.txtAuthorizationNo.HiddenText = "";
			this.txtAuthorizationNo.IsDirty = false;
			this.txtAuthorizationNo.Location = new System.Drawing.Point(150, 12);
			this.txtAuthorizationNo.Name = "txtAuthorizationNo";
			this.txtAuthorizationNo.Required = false;
			this.txtAuthorizationNo.ShowCutCopyPasteContextMenu = false;
			this.txtAuthorizationNo.Size = new System.Drawing.Size(179, 19);
			this.txtAuthorizationNo.TabIndex = 8;
			this.txtAuthorizationNo.TextBoxType = Tortara.Framework.Controls.NSimpleTextBox.Type.LETTERSANDDIGITS;
			this.txtAuthorizationNo.UnderlineYOffset = 0;
			// 
			// lblAuthorizationNo
			// 
			this.lblAuthorizationNo.AssociatedLabel = null;
			this.lblAuthorizationNo.AutoSize = true;
			this.lblAuthorizationNo.IsDataLabel = false;
			this.lblAuthorizationNo.Location = new System.Drawing.Point(25, 15);
			this.lblAuthorizationNo.Name = "lblAuthorizationNo";
			this.lblAuthorizationNo.Required = false;
			this.lblAuthorizationNo.Size = new System.Drawing.Size(81, 13);
			this.lblAuthorizationNo.TabIndex = 31;
			this.lblAuthorizationNo.Text = "Authorization #:";
			// 
			// BillingAuthorizations
			// 
			this.Name = "BillingAuthorizations";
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
			this.pnlDetailTop.ResumeLayout(false);
			this.pnlDetailTop.PerformLayout();
			this.pnlDetailBottom.ResumeLayout(false);
			this.pnlDetailBottom.PerformLayout();
			this.ResumeLayout(false);

		}
        /// <summary>
        /// Fills both combos from code tables and blanks the dates, which otherwise keep the fixed
        /// default dates set in InitializeComponent; InitForm calls this after base.InitForm.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string method = "LoadListsAndCombos()";

            try
            {
                // The trailing number selects which code table fills the combo; an empty
                // CodeTableItemCollection is passed in alongside it.
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboAuthorizationType, 99);
                // Selecting value 0 leaves no real type chosen; if this fires the handler below, 0
                // is not 5, so the journal controls end hidden.
                cboAuthorizationType.SelectedValue = 0;

                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboJournalType, 77);
                cboJournalType.SelectedValue = 0;

                // DBNull rather than a date leaves both calendars empty, so a new row is not saved
                // with a default date.
                dteEndDate.BindableValue = DBNull.Value;
                dteStartDate.BindableValue = DBNull.Value;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                throw nex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Keeps the journal type combo tied to the authorization type: only when the selected
        /// value is 5 is it shown and required, so ValidateDetails can demand it just for that
        /// type.
        /// </summary>
        private void cboAuthorizationType_SelectedValueChanged(object sender, EventArgs e)
        {
            string method = "cboAuthorizationType_SelectedValueChanged";

            try
            {
                // A cleared combo (SelectedIndex -1) yields a null SelectedValue, which
                // Convert.ToInt32 turns into 0, so clearing the type also hides the journal
                // controls.
                if (Convert.ToInt32(cboAuthorizationType.SelectedValue) == 5) // Journal
                {
                    lblJournalType.Visible = true;
                    cboJournalType.Visible = true;
                    cboJournalType.Required = true;
                }
                else
                {
                    lblJournalType.Visible = false;
                    cboJournalType.Visible = false;
                    cboJournalType.Required = false;
                }
            }
            catch (TortaraException nex)
            {
                // Being an event handler, it shows the error to the user instead of rethrowing it
                // into the control's event dispatch.
                nex.CallStack.Push(CLASS_NAME, method);
                Error.Show(nex); 
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, ex));
            }
        }

        /// <summary>
        /// Describes the table to the base form: which procedures to call and, for every column,
        /// its database name, grid layout, bound control and property, and SQL parameter settings.
        /// </summary>
        protected override void InitForm()
        {
            string method = "InitForm";

            try
            {
                groupByRow1.Visible = false;
                ShowPrintButton = false;
                IsPatientAware = true;
                IsDeleteAuditAware = true;

                // Insert and update share one save procedure; the id parameter is InputOutput, so
                // the same call can send an existing id and return a new one.
                commandObjects.cmdSelectProc = "billing_authorizations_retrieve_p";
                commandObjects.cmdInsertProc = "billing_authorizations_save_p";
                commandObjects.cmdUpdateProc = "billing_authorizations_save_p";
                commandObjects.cmdDeleteProc = "billing_authorizations_delete_p";
                // The array length must match gridColumns and the twelve entries filled below; an
                // index past 11 would throw IndexOutOfRangeException.
                gridColumnCount = 12;
                columnInfo = new ColumnInfo[gridColumnCount];

                // The primary key is auto-incremented, hidden and has no bound control, so its
                // value comes from the loaded row or the save procedure's output.
                columnInfo[0].columnDBName = "id";
                columnInfo[0].columnPrimaryKey = true;
                columnInfo[0].columnAutoIncrement = true;
                columnInfo[0].columnDisplayIndex = 0;
                columnInfo[0].columnDisplayWidth = 0;
                columnInfo[0].columnDisplayWidthPercent = 0;
                columnInfo[0].columnLabel = "ID";
                columnInfo[0].columnVisible = false;
                columnInfo[0].bindableControl = null;
                columnInfo[0].bindableProperty = "";
                columnInfo[0].bindableDBParameter = "@id";
                columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[0].parameterSize = 0;
                columnInfo[0].parameterType = SqlDbType.Int;
                // Save indices run from 1 to 12 across the entries: most columns use their own
                // position, while id is placed 11th and modified_by 12th.
                columnInfo[0].columnSaveIndex = 11;
                // Only id and modified_by carry nonzero delete indices (1 and 2); every other
                // column uses 0.
                columnInfo[0].columnDeleteIndex = 1;

                columnInfo[1].columnDBName = "patient_id";
                columnInfo[1].columnPrimaryKey = false;
                columnInfo[1].columnDisplayIndex = 0;
                columnInfo[1].columnDisplayWidth = 0;
                columnInfo[1].columnDisplayWidthPercent = 0;
                columnInfo[1].columnLabel = "Patient ID";
                columnInfo[1].columnVisible = false;
                columnInfo[1].bindableControl = txtBasePatientID;
                columnInfo[1].bindableProperty = "Text";
                // The parameter name is built from the column name, here giving "@patient_id"; the
                // value comes from the base form's hidden patient id box.
                columnInfo[1].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colPatientID].columnDBName;
                columnInfo[1].parameterDirection = ParameterDirection.Input;
                columnInfo[1].parameterSize = 0;
                columnInfo[1].parameterType = SqlDbType.Int;
                columnInfo[1].columnSaveIndex = (int)gridColumns.colPatientID;
                columnInfo[1].columnDeleteIndex = 0;

                columnInfo[2].columnDBName = "authorization_type_id";
                columnInfo[2].columnPrimaryKey = false;
                columnInfo[2].columnDisplayIndex = 0;
                columnInfo[2].columnDisplayWidth = 0;
                columnInfo[2].columnDisplayWidthPercent = 0;
                columnInfo[2].columnLabel = "Authorization Type";
                columnInfo[2].columnVisible = false;
                // The authorization type is stored as two columns on one combo: this hidden id
                // reads SelectedValue, and the visible description in the next entry reads Text
                // from the same combo.
                columnInfo[2].bindableControl = cboAuthorizationType;
                columnInfo[2].bindableProperty = "SelectedValue";
                columnInfo[2].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colauthorizationtypeid].columnDBName;
                columnInfo[2].parameterDirection = ParameterDirection.Input;
                columnInfo[2].parameterSize = 0;
                columnInfo[2].parameterType = SqlDbType.Int;
                columnInfo[2].columnSaveIndex = (int)gridColumns.colauthorizationtypeid;
                columnInfo[2].columnDeleteIndex = 0;

                columnInfo[3].columnDBName = "authorization_type_desc";
                columnInfo[3].columnPrimaryKey = false;
                columnInfo[3].columnDisplayIndex = 1;
                columnInfo[3].columnDisplayWidth = 200;
                columnInfo[3].columnDisplayWidthPercent = 0;
                columnInfo[3].columnLabel = "Authorization Type";
                columnInfo[3].columnVisible = true;
                columnInfo[3].bindableControl = cboAuthorizationType;
                columnInfo[3].bindableProperty = "Text";
                columnInfo[3].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colauthorizationtypedesc].columnDBName;
                columnInfo[3].parameterDirection = ParameterDirection.Input;
                columnInfo[3].parameterSize = 50;
                columnInfo[3].parameterType = SqlDbType.VarChar;
                columnInfo[3].columnSaveIndex = (int)gridColumns.colauthorizationtypedesc;
                columnInfo[3].columnDeleteIndex = 0;

                columnInfo[4].columnDBName = "journal_type_id";
                columnInfo[4].columnPrimaryKey = false;
                columnInfo[4].columnDisplayIndex = 0;
                columnInfo[4].columnDisplayWidth = 0;
                columnInfo[4].columnDisplayWidthPercent = 0;
                columnInfo[4].columnLabel = "Journal Type";
                columnInfo[4].columnVisible = false;
                columnInfo[4].bindableControl = cboJournalType;
                columnInfo[4].bindableProperty = "SelectedValue";
                columnInfo[4].bindableDBParameter = "@" + columnInfo[(int)gridColumns.coljournaltypeid].columnDBName;
                columnInfo[4].parameterDirection = ParameterDirection.Input;
                columnInfo[4].parameterSize = 0;
                columnInfo[4].parameterType = SqlDbType.Int;
                columnInfo[4].columnSaveIndex = (int)gridColumns.coljournaltypeid;
                columnInfo[4].columnDeleteIndex = 0;
                // Journal type id is one of two entries with special type 1 and a default of "0",
                // the other being the change counter.
                columnInfo[4].columnSpecialType = 1;
                columnInfo[4].columnDefaultValue = "0";

                columnInfo[5].columnDBName = "journal_type_desc";
                columnInfo[5].columnPrimaryKey = false;
                // Visible columns appear in display-index order: authorization type, journal type,
                // start date, end date, units, authorization number.
                columnInfo[5].columnDisplayIndex = 2;
                columnInfo[5].columnDisplayWidth = 200;
                // Journal type and authorization number are the only columns with a width percent
                // of 100; the rest use fixed widths or none.
                columnInfo[5].columnDisplayWidthPercent = 100;
                columnInfo[5].columnLabel = "Journal Type";
                columnInfo[5].columnVisible = true;
                columnInfo[5].bindableControl = cboJournalType;
                columnInfo[5].bindableProperty = "Text";
                columnInfo[5].bindableDBParameter = "@" + columnInfo[(int)gridColumns.coljournaltypedesc].columnDBName;
                columnInfo[5].parameterDirection = ParameterDirection.Input;
                columnInfo[5].parameterSize = 50;
                columnInfo[5].parameterType = SqlDbType.VarChar;
                columnInfo[5].columnSaveIndex = (int)gridColumns.coljournaltypedesc;
                columnInfo[5].columnDeleteIndex = 0;

                columnInfo[6].columnDBName = "start_date";
                columnInfo[6].columnPrimaryKey = false;
                columnInfo[6].columnDisplayIndex = 3;
                columnInfo[6].columnDisplayWidth = 70;
                columnInfo[6].columnDisplayWidthPercent = 0;
                columnInfo[6].columnLabel = "Start Date";
                columnInfo[6].columnVisible = true;
                // Both dates bind through BindableValue, which accepts DBNull, so an empty
                // calendar maps to an empty value rather than a fixed date.
                columnInfo[6].bindableControl = dteStartDate;
                columnInfo[6].bindableProperty = "BindableValue";
                columnInfo[6].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colstartdate].columnDBName;
                columnInfo[6].parameterDirection = ParameterDirection.Input;
                columnInfo[6].parameterSize = 0;
                columnInfo[6].parameterType = SqlDbType.DateTime;
                columnInfo[6].columnSaveIndex = (int)gridColumns.colstartdate;
                columnInfo[6].columnDeleteIndex = 0;

                columnInfo[7].columnDBName = "end_date";
                columnInfo[7].columnPrimaryKey = false;
                columnInfo[7].columnDisplayIndex = 4;
                columnInfo[7].columnDisplayWidth = 70;
                columnInfo[7].columnDisplayWidthPercent = 0;
                columnInfo[7].columnLabel = "End Date";
                columnInfo[7].columnVisible = true;
                columnInfo[7].bindableControl = dteEndDate;
                columnInfo[7].bindableProperty = "BindableValue";
                columnInfo[7].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colenddate].columnDBName;
                columnInfo[7].parameterDirection = ParameterDirection.Input;
                columnInfo[7].parameterSize = 0;
                columnInfo[7].parameterType = SqlDbType.DateTime;
                columnInfo[7].columnSaveIndex = (int)gridColumns.colenddate;
                columnInfo[7].columnDeleteIndex = 0;

                columnInfo[8].columnDBName = "number_of_units";
                columnInfo[8].columnPrimaryKey = false;
                columnInfo[8].columnDisplayIndex = 5;
                columnInfo[8].columnDisplayWidth = 50;
                columnInfo[8].columnDisplayWidthPercent = 0;
                columnInfo[8].columnLabel = "Units";
                columnInfo[8].columnVisible = true;
                // Units bind through the text box's Text, and the control itself limits entry to
                // whole numbers from 0 upward.
                columnInfo[8].bindableControl = txtNoofUnits;
                columnInfo[8].bindableProperty = "Text";
                columnInfo[8].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colnumberofunits].columnDBName;
                columnInfo[8].parameterDirection =  ParameterDirection.Input;
                columnInfo[8].parameterSize = 50;
                columnInfo[8].parameterType = SqlDbType.Int;
                columnInfo[8].columnSaveIndex = (int)gridColumns.colnumberofunits;
                columnInfo[8].columnDeleteIndex = 0;

                columnInfo[9].columnDBName = "authorization_number";
                columnInfo[9].columnPrimaryKey = false;
                columnInfo[9].columnDisplayIndex = 6;
                columnInfo[9].columnDisplayWidth = 150;
                columnInfo[9].columnDisplayWidthPercent = 100;
                columnInfo[9].columnLabel = "Authorization #";
                columnInfo[9].columnVisible = true;
                columnInfo[9].bindableControl = txtAuthorizationNo;
                columnInfo[9].bindableProperty = "Text";
                columnInfo[9].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colauthorizationnumber].columnDBName;
                columnInfo[9].parameterDirection = ParameterDirection.Input;
                columnInfo[9].parameterSize = 0;
                columnInfo[9].parameterType = SqlDbType.VarChar;
                columnInfo[9].columnSaveIndex = (int)gridColumns.colauthorizationnumber;
                columnInfo[9].columnDeleteIndex = 0;

                columnInfo[10].columnDBName = "change_counter";
                columnInfo[10].columnPrimaryKey = false;
                columnInfo[10].columnDisplayIndex = 0;
                columnInfo[10].columnDisplayWidth = 0;
                columnInfo[10].columnDisplayWidthPercent = 0;
                columnInfo[10].columnLabel = "Change Ctr";
                columnInfo[10].columnVisible = false;
                columnInfo[10].bindableControl = null;
                columnInfo[10].bindableProperty = "";
                // This parameter name is written out and does not follow the "@" + column name
                // rule; it is InputOutput, so the save procedure both receives and returns it.
                columnInfo[10].bindableDBParameter = "@change_ctr";
                columnInfo[10].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[10].parameterSize = 0;
                columnInfo[10].parameterType = SqlDbType.Int;
                columnInfo[10].columnSaveIndex = (int)gridColumns.colChangeCtr;
                columnInfo[10].columnDeleteIndex = 0;
                columnInfo[10].columnSpecialType = 1;
                columnInfo[10].columnDefaultValue = "0";

                columnInfo[11].columnDBName = "modified_by";
                columnInfo[11].columnPrimaryKey = false;
                columnInfo[11].columnDisplayIndex = 0;
                columnInfo[11].columnDisplayWidth = 0;
                columnInfo[11].columnDisplayWidthPercent = 0;
                columnInfo[11].columnLabel = "modified_by";
                columnInfo[11].columnVisible = false;
                // The modifying user comes from the base form's hidden user id box, so every saved
                // or deleted row carries the current user.
                columnInfo[11].bindableControl = txtBaseUserID;
                columnInfo[11].bindableProperty = "Text";
                columnInfo[11].bindableDBParameter = "@" + columnInfo[(int)gridColumns.colModifiedBy].columnDBName;
                columnInfo[11].parameterDirection = ParameterDirection.Input;
                columnInfo[11].parameterSize = 12;
                columnInfo[11].parameterType = SqlDbType.Int;
                columnInfo[11].columnSaveIndex = 12;
                columnInfo[11].columnDeleteIndex = 2;

                // The base setup runs only after columnInfo is complete, and the combos are bound
                // after it.
                base.InitForm();
                LoadListsAndCombos();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                throw nex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }

        /// <summary>
        /// Reloads only when the form is not locked and the base reports the patient needs
        /// refreshing, so an edit in progress is not discarded.
        /// </summary>
        public override void RefreshScreen()
        {
            string method = "RefreshScreen()";

            try
            {
                if (!IsLocked && NeedsPatientRefresh)
                {
                    clearFields();
                    base.RefreshScreen();
                    // These resets repeat clearFields after base.RefreshScreen, so the detail
                    // controls end empty no matter what that call left in them.
                    cboJournalType.SelectedIndex = -1;
                    cboAuthorizationType.SelectedIndex = -1;
                    txtNoofUnits.Text = "";
                    txtAuthorizationNo.Text = "";
                    dteEndDate.BindableValue = DBNull.Value;
                    dteStartDate.BindableValue = DBNull.Value;
                    // Rows are fetched for the main window's current patient before PatientID is
                    // updated, so the value passed here does not depend on the old PatientID.
                    base.RetrieveData(new object[] { null, MainSDIForm.CurrentPatientID });
                    PatientID = MainSDIForm.CurrentPatientID;
                    // The grid is rebuilt only after the new patient's rows are retrieved.
                    base.InitGrid();
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                throw nex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }


        /// <summary>
        /// Blanks every detail control; the nulled dates and -1 combo indexes mean nothing is
        /// selected, which also hides the journal controls through the type handler.
        /// </summary>
        private void clearFields()
        {
            string method = "clearFields";

            try
            {
                dteStartDate.BindableValue = DBNull.Value;
                dteEndDate.BindableValue = DBNull.Value;
                cboAuthorizationType.SelectedIndex = -1;
                cboJournalType.SelectedIndex = -1;
                txtAuthorizationNo.Text = "";
                txtNoofUnits.Text = "";
              }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                throw nex;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, method, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, method, ex);
            }
        }
        /// <summary>
        /// Overrides the base save so the extra date check runs first; any failure is shown to the
        /// user because this is a button event handler.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string method = "btnSave_Click";

            try
            {

                // Labels are reset and the required-field notice hidden first, so a failed
                // validation marks only the fields that are wrong now, not ones flagged on an
                // earlier try.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlDetails, Color.Empty);
                this.lblRequired.Visible = false;
                // The base save is reached only when ValidateDetails passes and the dates are in
                // order; otherwise the method ends with nothing saved.
                if (this.ValidateDetails())
                {
                    // Equal dates pass; an end date one day before the start date shows the
                    // message and returns without saving. A null Value converts to
                    // DateTime.MinValue, which would make such a date compare as earliest.
                    if (Convert.ToDateTime(dteEndDate.Value) < Convert.ToDateTime(dteStartDate.Value))
                    {
                        MessageBox.Show("End Date must be greater than or equal to Start Date.", "Application Message");
                        return;
                    }
                    base.btnSave_Click(sender, e);
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, method);
                Error.Show(nex);
            }
            catch (SqlException sqlEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, sqlEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, method, ex));
            }
        }
    }
}
