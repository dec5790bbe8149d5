/*
 * Maintains the list of kiosk identification rules, each pairing an identification method with a
 * validation method and an active flag, through a grid-and-detail form built on BaseNewEditForm.
 * InitForm names the select, save and delete procedures and fills a six-entry columnInfo array
 * that ties each grid column to a database column, a detail control property and a
 * stored-procedure parameter, then fills both method combos from their lookup tables. Display runs
 * InitForm, RetrieveData and InitGrid in that order behind a hidden main panel, then shows the
 * form. Saving goes through ValidateDetails first and reloads the data afterwards. Every method
 * wraps failures in a TortaraException tagged with CLASS_NAME and the method name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Client;
using Solsalio.Controls;
using Solsalio.Integration;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;

namespace Solsalio.Client
{
    /// <summary>
    /// Grid-and-detail form: the grid rows and the detail controls are both described by
    /// columnInfo, and the combos and checkbox declared below are the editors for the current row.
    /// </summary>
    public class KioskIDRules : BaseNewEditForm, ISolsalioForm
    {
        #region Private Enum
        /// <summary>
        /// Member values are the positions in columnInfo: colRuleID is 0 and the rest follow as 1
        /// to 5, so each block in InitForm writes the entry its member names; reordering members
        /// would move definitions between entries.
        /// </summary>
        private enum gridColumns : int
        {
            colRuleID = 0,
            colIDTypeID,
            colIDTypeDesc, 
            colValidTypeID, 
            colValidTypeDesc,
            colIsActive
        }
        #endregion

        #region Private Fields
        private System.ComponentModel.IContainer components = null;
        private Tortara.Framework.Controls.NLabel lblIdentificationMethod;
        private Tortara.Framework.Controls.NLabel lblValidationMethod;
        private Tortara.Framework.Controls.NLabel lblIsActive;
        /// <summary>
        /// Detail editors for the selected rule; InitForm binds each one to grid columns, and each
        /// combo to two columns.
        /// </summary>
        private Tortara.Framework.Controls.NStandardCombo cboIdentificationMethod;
        private Tortara.Framework.Controls.NStandardCombo cboValidationMethod;
        private Tortara.Framework.Controls.NCheckBox chkIsActive;
        /// <summary>
        /// Recorded with the method name in every catch block, either pushed onto an existing
        /// TortaraException call stack or passed to a new TortaraException.
        /// </summary>
        private string CLASS_NAME = "KioskIDRules";
        #endregion //Private Fields

        public KioskIDRules()
        {
            InitializeComponent();
        }
        #region Protected Methods
        /// <summary>
        /// Rebuilds the whole grid definition on every call, because Display calls it each time the
        /// form is shown, then runs the base setup and loads the combo lists.
        /// </summary>
        protected override void InitForm()
        {
            string METHOD_NAME = "InitForm";
            try
            {
                groupByRow1.Visible = false;
                IsPatientAware = false;
                // Insert and update name the same procedure, so one procedure serves both new and
                // changed rules.
                commandObjects.cmdSelectProc = "kiosk_identification_rules_retrieve_p";
                commandObjects.cmdInsertProc = "kiosk_identification_rule_save_p";
                commandObjects.cmdUpdateProc = "kiosk_identification_rule_save_p";
                commandObjects.cmdDeleteProc = "kiosk_identification_rule_delete_p";

                //Grid Definition
                gridColumnCount = 6;
                // Six entries, one for each gridColumns member 0 to 5. Entries are assigned member
                // by member straight into the array, so they are values, and any field a block
                // does not set keeps its default; for example, columnAutoIncrement stays false for
                // every column but rule_id.
                columnInfo = new ColumnInfo[gridColumnCount];

                //Rule ID
                columnInfo[(int)gridColumns.colRuleID].columnDBName = "rule_id";
                columnInfo[(int)gridColumns.colRuleID].columnPrimaryKey = true;
                // Primary key flagged auto-increment and passed as an InputOutput parameter, so a
                // value can be read back from the call; it has no bound control and stays hidden.
                columnInfo[(int)gridColumns.colRuleID].columnAutoIncrement = true;
                columnInfo[(int)gridColumns.colRuleID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colRuleID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colRuleID].columnLabel = "Rule ID";
                columnInfo[(int)gridColumns.colRuleID].columnVisible = false;
                // Bindable Control & Property
                columnInfo[(int)gridColumns.colRuleID].bindableControl = null;
                columnInfo[(int)gridColumns.colRuleID].bindableProperty = "";
                columnInfo[(int)gridColumns.colRuleID].bindableDBParameter = "@rule_id";
                columnInfo[(int)gridColumns.colRuleID].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[(int)gridColumns.colRuleID].parameterSize = 0;
                columnInfo[(int)gridColumns.colRuleID].parameterType = SqlDbType.Int;
                // Save indexes 1 to 4 go to the four columns that carry a DB parameter (rule_id,
                // identification_type_id, validation_type_id, is_active), and the two description
                // columns keep 0; only rule_id gets a delete index, 1.
                columnInfo[(int)gridColumns.colRuleID].columnSaveIndex = 1;
                columnInfo[(int)gridColumns.colRuleID].columnDeleteIndex = 1;

                //ID Type ID
                columnInfo[(int)gridColumns.colIDTypeID].columnDBName = "identification_type_id";
                columnInfo[(int)gridColumns.colIDTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colIDTypeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colIDTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colIDTypeID].columnLabel = "Ident ID";
                columnInfo[(int)gridColumns.colIDTypeID].columnVisible = false;
                // Bindable Control & Property
                columnInfo[(int)gridColumns.colIDTypeID].bindableControl = cboIdentificationMethod;
                columnInfo[(int)gridColumns.colIDTypeID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colIDTypeID].bindableDBParameter = "@identification_type_id";
                columnInfo[(int)gridColumns.colIDTypeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colIDTypeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colIDTypeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colIDTypeID].columnSaveIndex = 2;
                columnInfo[(int)gridColumns.colIDTypeID].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colIDTypeID].columnDefaultValue = "0";

                //ID Type Desc
                columnInfo[(int)gridColumns.colIDTypeDesc].columnDBName = "id_type_desc";
                columnInfo[(int)gridColumns.colIDTypeDesc].columnPrimaryKey = false;
                // The visible columns sit at display indexes 2, 3 and 4 with widths of 30, 60 and
                // 10 percent, adding up to 100; the hidden ID columns use 0 for both.
                columnInfo[(int)gridColumns.colIDTypeDesc].columnDisplayIndex = 2;
                columnInfo[(int)gridColumns.colIDTypeDesc].columnDisplayWidthPercent = 30;
                columnInfo[(int)gridColumns.colIDTypeDesc].columnLabel = "Identification Method";
                columnInfo[(int)gridColumns.colIDTypeDesc].columnVisible = true;
                // Bindable Control & Property
                columnInfo[(int)gridColumns.colIDTypeDesc].bindableControl = cboIdentificationMethod;
                columnInfo[(int)gridColumns.colIDTypeDesc].bindableProperty = "Text";
                // Has no DB parameter, so unlike the ID column it feeds no procedure argument; it
                // holds the description text that the grid shows.
                columnInfo[(int)gridColumns.colIDTypeDesc].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colIDTypeDesc].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colIDTypeDesc].parameterSize = 0;
                columnInfo[(int)gridColumns.colIDTypeDesc].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colIDTypeDesc].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colIDTypeDesc].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colIDTypeDesc].columnDefaultValue = "0";

                //validation Type ID
                columnInfo[(int)gridColumns.colValidTypeID].columnDBName = "validation_type_id";
                columnInfo[(int)gridColumns.colValidTypeID].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colValidTypeID].columnDisplayIndex = 0;
                columnInfo[(int)gridColumns.colValidTypeID].columnDisplayWidthPercent = 0;
                columnInfo[(int)gridColumns.colValidTypeID].columnLabel = "Valid ID";
                columnInfo[(int)gridColumns.colValidTypeID].columnVisible = false;
                // Bindable Control & Property
                columnInfo[(int)gridColumns.colValidTypeID].bindableControl = cboValidationMethod;
                columnInfo[(int)gridColumns.colValidTypeID].bindableProperty = "SelectedValue";
                columnInfo[(int)gridColumns.colValidTypeID].bindableDBParameter = "@validation_type_id";
                columnInfo[(int)gridColumns.colValidTypeID].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colValidTypeID].parameterSize = 0;
                columnInfo[(int)gridColumns.colValidTypeID].parameterType = SqlDbType.Int;
                columnInfo[(int)gridColumns.colValidTypeID].columnSaveIndex = 3;
                columnInfo[(int)gridColumns.colValidTypeID].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colValidTypeID].columnDefaultValue = "0";

                //Validation Type Desc
                columnInfo[(int)gridColumns.colValidTypeDesc].columnDBName = "valid_type_desc";
                columnInfo[(int)gridColumns.colValidTypeDesc].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colValidTypeDesc].columnDisplayIndex = 3;
                columnInfo[(int)gridColumns.colValidTypeDesc].columnDisplayWidthPercent = 60;
                columnInfo[(int)gridColumns.colValidTypeDesc].columnLabel = "Validation Method";
                columnInfo[(int)gridColumns.colValidTypeDesc].columnVisible = true;
                // Bindable Control & Property
                columnInfo[(int)gridColumns.colValidTypeDesc].bindableControl = cboValidationMethod;
                columnInfo[(int)gridColumns.colValidTypeDesc].bindableProperty = "Text";
                columnInfo[(int)gridColumns.colValidTypeDesc].bindableDBParameter = null;
                columnInfo[(int)gridColumns.colValidTypeDesc].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colValidTypeDesc].parameterSize = 0;
                columnInfo[(int)gridColumns.colValidTypeDesc].parameterType = SqlDbType.VarChar;
                columnInfo[(int)gridColumns.colValidTypeDesc].columnSaveIndex = 0;
                columnInfo[(int)gridColumns.colValidTypeDesc].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colValidTypeDesc].columnDefaultValue = "0";

                //IsActive
                columnInfo[(int)gridColumns.colIsActive].columnDBName = "is_active";
                columnInfo[(int)gridColumns.colIsActive].columnPrimaryKey = false;
                columnInfo[(int)gridColumns.colIsActive].columnDisplayIndex = 4;
                columnInfo[(int)gridColumns.colIsActive].columnDisplayWidthPercent = 10;
                columnInfo[(int)gridColumns.colIsActive].columnLabel = "Active Rule";
                columnInfo[(int)gridColumns.colIsActive].columnVisible = true;
                // Bindable Control & Property
                columnInfo[(int)gridColumns.colIsActive].bindableControl = chkIsActive;
                columnInfo[(int)gridColumns.colIsActive].bindableProperty = "Checked";
                columnInfo[(int)gridColumns.colIsActive].bindableDBParameter = "@is_active";
                columnInfo[(int)gridColumns.colIsActive].parameterDirection = ParameterDirection.Input;
                columnInfo[(int)gridColumns.colIsActive].parameterSize = 0;
                columnInfo[(int)gridColumns.colIsActive].parameterType = SqlDbType.Bit;
                columnInfo[(int)gridColumns.colIsActive].columnSaveIndex = 4;
                columnInfo[(int)gridColumns.colIsActive].columnDeleteIndex = 0;
                columnInfo[(int)gridColumns.colIsActive].columnSpecialType = Tortara.Framework.Forms.ColumnSpecialTypes.ParameterDefault;
                columnInfo[(int)gridColumns.colIsActive].columnDefaultValue = "false";

                //Basic form stuff
                base.InitForm();
                LoadListsAndCombos();

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Framework exceptions already carry a call stack, so this frame's class and
                // method are pushed and the same exception object is rethrown; the two catches
                // below wrap any other exception in a new TortaraException with an empty message,
                // so callers receive framework exceptions only.
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads and shows the form: the main panel stays hidden while InitForm, RetrieveData and
        /// InitGrid run in that order, and the finally block makes it visible again even when one
        /// of them throws.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display";
            try
            {
                pnlMain.Visible = false;
                InitForm();
                RetrieveData();
                InitGrid();
                // With no rules retrieved there is no row to show, so both combos are set to -1,
                // no selection, instead of keeping whatever item the list fill left selected.
                if (grdDetails.DataRows.Count == 0) {
                    // if no rule defined yet, set default values
                    cboValidationMethod.SelectedIndex = -1;
                    cboIdentificationMethod.SelectedIndex = -1;
                }
                Show();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// Same steps as the object[] overload; only the method name recorded in exceptions
        /// differs, "Display()" rather than "Display".
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";
            try
            {
                pnlMain.Visible = false;
                InitForm();
                RetrieveData();
                InitGrid();
                if (grdDetails.DataRows.Count == 0)
                {
                    // if no rule defined yet, set default values
                    cboValidationMethod.SelectedIndex = -1;
                    cboIdentificationMethod.SelectedIndex = -1;
                }
                Show();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                pnlMain.Visible = true;
            }
        }
        /// <summary>
        /// Loads both combos from their lookup tables, with the type id as the value and
        /// description as the display text; these values are what the SelectedValue bindings on the
        /// two ID columns read and write. InitForm calls this after base.InitForm.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos()";
            try
            {
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "identification_type_id", "description", "kiosk_identification_types_t", cboIdentificationMethod, null, false, true, "description");
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "validation_type_id", "description", "kiosk_validation_types_t", cboValidationMethod, null, false, true, "description");
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Refreshes through the base, then clears both combos when the grid has no rows, the same
        /// reset Display does after loading.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen()";
            try
            {
                base.RefreshScreen();
                if (grdDetails.DataRows.Count == 0)
                {
                    ClearDetails();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion //Public Methods
        #region Private Methods
        /// <summary>
        /// Sets both combos to -1, no selection; the active checkbox is left as it is.
        /// </summary>
        private void ClearDetails()
        {
            string METHOD_NAME = "ClearDetails()";
            try
            {
                cboIdentificationMethod.SelectedIndex = -1;
                cboValidationMethod.SelectedIndex = -1;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Returns false and shows a message in two cases, checked in order: no identification
        /// method chosen, then the two combos showing the same text. Only the first failing case is
        /// reported.
        /// </summary>
        protected override bool ValidateDetails()
        {
            string METHOD_NAME = "ValidateDetails()";
            try
            {
                bool isValid = true;
                // Any index below 1 fails, so the first list item at index 0 counts the same as no
                // selection at -1; the validation method has no such check.
                if (cboIdentificationMethod.SelectedIndex < 1)
                {
                    cboIdentificationMethod.Required = true;
                    cboIdentificationMethod.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                    isValid = false;
                }
                
                // isValid is false here only when the identification check failed; the same-method
                // check in the else branch runs only when an identification method was accepted.
                if (!isValid == true)
                {
                    MessageBox.Show("There are one or more fields that are required.", "Invalid Validation", MessageBoxButtons.OK);
                    requiredFieldIsNull = true;
                }
                else if (cboIdentificationMethod.Text == cboValidationMethod.Text)
                {
                    MessageBox.Show("Identification Method and Validation Method cannot be the same for a rule.", "Invalid Validation", MessageBoxButtons.OK);
                    requiredFieldIsNull = true;
                    isValid = false;
                    // Identification control
                    cboIdentificationMethod.Required = true;
                    cboIdentificationMethod.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                    // Validation control
                    cboValidationMethod.Required = true;
                    cboValidationMethod.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
                
                return isValid;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Runs the base save only when ValidateDetails passes, then calls RetrieveData so the grid
        /// reloads through the select procedure; when validation fails nothing is saved or
        /// reloaded.
        /// </summary>
        protected override void btnSave_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSave_Click";
            try
            {
                if (ValidateDetails())
                {
                    base.btnSave_Click(sender, e);
                    RetrieveData();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Adds nothing to the base new-row behaviour except this class's exception wrapping.
        /// </summary>
        protected override void NewRow()
        {
            string METHOD_NAME = "NewRow";
            try
            {
                base.NewRow();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                //push this class and method onto the TortaraException stack
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        #endregion //Private Methods
        // start not user code block

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base form's disposal runs on every call, whether disposing is true or false.
            base.Dispose(disposing);
        }

        #region Solsalio Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblIdentificationMethod = new Tortara.Framework.Controls.NLabel();
            this.cboIdentificationMethod = new Tortara.Framework.Controls.NStandardCombo();
            this.lblValidationMethod = new Tortara.Framework.Controls.NLabel();
            this.cboValidationMethod = new Tortara.Framework.Controls.NStandardCombo();
            this.lblIsActive = new Tortara.Framework.Controls.NLabel();
            this.chkIsActive = new Tortara.Framework.Controls.NCheckBox();
            this.pnlEnterCancel.SuspendLayout();
            this.pnlNewEditDelete.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.pnlTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.pnlDetails.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // grdDetails
            // 
            this.grdDetails.FixedColumnSplitter.Visible = false;
            this.grdDetails.RowSelectorPane.Visible = false;
            // 
            // pnlDetails
            // 
            this.pnlDetails.Controls.Add(this.lblIdentificationMethod);
            this.pnlDetails.Controls.Add(this.cboIdentificationMethod);
            this.pnlDetails.Controls.Add(this.lblValidationMethod);
            this.pnlDetails.Controls.Add(this.cboValidationMethod);
            this.pnlDetails.Controls.Add(this.lblIsActive);
            this.pnlDetails.Controls.Add(this.chkIsActive);
            // 
            // lblIdentificationMethod
            // 
            this.lblIdentificationMethod.AssociatedLabel = null;
            this.lblIdentificationMethod.AutoSize = true;
            this.lblIdentificationMethod.IsDataLabel = false;
            this.lblIdentificationMethod.Location = new System.Drawing.Point(29, 26);
            this.lblIdentificationMethod.Name = "lblIdentificationMethod";
            this.lblIdentificationMethod.Required = false;
            this.lblIdentificationMethod.Size = new System.Drawing.Size(112, 13);
            this.lblIdentificationMethod.TabIndex = 0;
            this.lblIdentificationMethod.Text = "Identification Method: ";
            // 
            // cboIdentificationMethod
            // 
            this.cboIdentificationMethod.AssociatedLabel = this.lblIdentificationMethod;
            this.cboIdentificationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboIdentificationMethod.FormattingEnabled = true;
            this.cboIdentificationMethod.IsDirty = false;
            this.cboIdentificationMethod.Location = new System.Drawing.Point(195, 23);
            this.cboIdentificationMethod.Name = "cboIdentificationMethod";
            this.cboIdentificationMethod.Required = true;
            this.cboIdentificationMethod.Size = new System.Drawing.Size(256, 21);
            this.cboIdentificationMethod.TabIndex = 1;
            // 
            // lblValidationMethod
            // 
            this.lblValidationMethod.AssociatedLabel = null;
            this.lblValidationMethod.AutoSize = true;
            this.lblValidationMethod.IsDataLabel = false;
            this.lblValidationMethod.Location = new System.Drawing.Point(29, 53);
            this.lblValidationMethod.Name = "lblValidationMethod";
            this.lblValidationMethod.Required = false;
            this.lblValidationMethod.Size = new System.Drawing.Size(98, 13);
            this.lblValidationMethod.TabIndex = 2;
            this.lblValidationMethod.Text = "Validation Method: ";
            // 
            // cboValidationMethod
            // 
            this.cboValidationMethod.AssociatedLabel = this.lblValidationMethod;
            this.cboValidationMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboValidationMethod.FormattingEnabled = true;
            this.cboValidationMethod.IsDirty = false;
            this.cboValidationMethod.Location = new System.Drawing.Point(195, 50);
            this.cboValidationMethod.Name = "cboValidationMethod";
            this.cboValidationMethod.Required = false;
            this.cboValidationMethod.Size = new System.Drawing.Size(256, 21);
            this.cboValidationMethod.TabIndex = 3;
            // 
            // lblIsActive
            // 
            this.lblIsActive.AssociatedLabel = null;
            this.lblIsActive.AutoSize = true;
            this.lblIsActive.IsDataLabel = false;
            this.lblIsActive.Location = new System.Drawing.Point(29, 80);
            this.lblIsActive.Name = "lblIsActive";
            this.lblIsActive.Required = false;
            this.lblIsActive.Size = new System.Drawing.Size(147, 13);
            this.lblIsActive.TabIndex = 4;
            this.lblIsActive.Text = "Is Active Rule for ID Method: ";
            // 
            // chkIsActive
            // 
            this.chkIsActive.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.chkIsActive.AssociatedLabel = this.lblIsActive;
            this.chkIsActive.IsDirty = false;
            this.chkIsActive.Location = new System.Drawing.Point(195, 78);
            this.chkIsActive.Name = "chkIsActive";
            this.chkIsActive.Required = true;
            this.chkIsActive.Size = new System.Drawing.Size(18, 19);
            this.chkIsActive.TabIndex = 5;
            // 
            // KioskIDRules
            // 
            this.Name = "KioskIDRules";
            this.pnlEnterCancel.ResumeLayout(false);
            this.pnlNewEditDelete.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.pnlTop.ResumeLayout(false);
            this.pnlTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdDetails)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.pnlDetails.ResumeLayout(false);
            this.pnlDetails.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion Solsalio Designer Generated Code
        // End not user code block
    }
}
