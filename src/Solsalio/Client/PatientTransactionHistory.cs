/*
 * Shows one patient's transaction history in a four-column grid, filtered by a transaction-type
 * combo. Display runs the setup in a fixed order: show the form, configure the select procedure
 * and column metadata in InitForm, fill the combo, retrieve rows for the current patient and
 * selected type, then bind the grid. The isLoading flag is shared by Display and the combo's
 * change handler, so that filling the combo during setup does not start a second retrieval. Once
 * loaded, changing the type calls Refresh, and a patient change reaches RefreshScreen, which
 * requeries only when NeedsPatientRefresh is set. Failures are turned into TortaraException with
 * this class and method recorded, and only the event handler displays them instead of rethrowing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common;

using Tortara.Framework.Controls;

using Solsalio.Common.Forms;
using Solsalio.Common;


namespace Solsalio.Client
{
    /// <summary>
    /// History form whose grid rows come from the select procedure set in InitForm, retrieved with
    /// the patient ID, selected transaction type, user ID, machine name and a fixed
    /// "TRANSACTION_HISTORY" argument.
    /// </summary>
    public class PatientTransactionHistory : BaseHistoryForm
    {

        #region Private Class Declarations

        /// <summary>
        /// Set to true at the start of both Display overloads and reset only at their end, so
        /// SelectedIndexChanged raised while the combo is being filled does nothing.
        /// </summary>
        private Boolean isLoading; // Don't load transactions in cboTransactionType.SelectedIndexChanged

        #endregion

        #region Component Declarations

        /// <summary>
        /// Dispose checks this for null before disposing it, because InitializeComponent here never
        /// assigns it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Its SelectedValue is the second retrieval argument in Display, Refresh and
        /// RefreshScreen, so the chosen type decides which rows are fetched.
        /// </summary>
        private NStandardCombo cboTransactionType;
        private NLabel lblTransactionType;
        #endregion

        #region Constructors
        public PatientTransactionHistory()
        {
            //This call is required by the Win Form Designer.
            InitializeComponent();
        }
        #endregion

        #region Properties

        /// <summary>
        ///  Internal designation of class used for error handling purposes
        ///  only.
        /// </summary>
        private new string CLASS_NAME = "PatientTransactionHistory";

        // Identify columns of the grid
        private enum gridColumns
        {
            /// <summary>
            /// These values are used as indexes into columnInfo, so they must stay in the range 0
            /// to gridColumnCount - 1. Adding a column means adding a value here and raising
            /// gridColumnCount in InitForm.
            /// </summary>
            colTransactionDate = 0,
            colTransactionType = 1,
            colTransactionText = 2,
            colEnteredBy = 3
        } // Columns of the grid
        #endregion


        #region Methods
        /// <summary>
        /// Sets the procedure name, the column count and every column's metadata before
        /// base.InitForm runs at the end. Display calls this again each time it runs.
        /// </summary>
        protected override void InitForm()
        {
            string callStackMethod = "InitForm()";

            try
            {
                this.IsPatientAware = true;

                // hide patient group from the grid
                groupByRow1.Visible = false;
                this.commandObjects.cmdSelectProc = "patient_transaction_history_retrieve_p";
                this.gridColumnCount = 4;

                // The array length comes from gridColumnCount (4). An enum value of 4 or higher
                // would throw IndexOutOfRangeException in the assignments below.
                this.columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[this.gridColumnCount];

                // columns in the grid
                this.columnInfo[(int)gridColumns.colTransactionDate].columnDBName = "transaction_date";
                // Display indexes run from 1 to 4 while the array slots run from 0 to 3. For
                // example, the date sits in slot 0 and has display index 1.
                this.columnInfo[(int)gridColumns.colTransactionDate].columnDisplayIndex = 1;
                this.columnInfo[(int)gridColumns.colTransactionDate].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colTransactionDate].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colTransactionDate].columnLabel = "Transaction Date";
                this.columnInfo[(int)gridColumns.colTransactionDate].columnVisible = true;


                this.columnInfo[(int)gridColumns.colTransactionType].columnDBName = "transaction_type_desc";
                this.columnInfo[(int)gridColumns.colTransactionType].columnDisplayIndex = 2;
                this.columnInfo[(int)gridColumns.colTransactionType].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colTransactionType].columnLabel = "Transaction Type";
                this.columnInfo[(int)gridColumns.colTransactionType].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colTransactionType].columnVisible = true;

                this.columnInfo[(int)gridColumns.colTransactionText].columnDBName = "transaction_text";
                this.columnInfo[(int)gridColumns.colTransactionText].columnDisplayIndex = 3;
                this.columnInfo[(int)gridColumns.colTransactionText].columnDisplayWidth = 0;
                // Only the description column gets a nonzero width percent (100). Every column has
                // columnDisplayWidth 0.
                this.columnInfo[(int)gridColumns.colTransactionText].columnDisplayWidthPercent = 100;
                this.columnInfo[(int)gridColumns.colTransactionText].columnLabel = "Transaction Description";
                this.columnInfo[(int)gridColumns.colTransactionText].columnVisible = true;

                this.columnInfo[(int)gridColumns.colEnteredBy].columnDBName = "entered_by";
                this.columnInfo[(int)gridColumns.colEnteredBy].columnDisplayIndex = 4;
                this.columnInfo[(int)gridColumns.colEnteredBy].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colEnteredBy].columnDisplayWidthPercent = 0;
                this.columnInfo[(int)gridColumns.colEnteredBy].columnLabel = "Entered By";
                this.columnInfo[(int)gridColumns.colEnteredBy].columnVisible = true;

                // Runs after all of the column setup above, so the base sees the completed
                // columnInfo array.
                base.InitForm();

            }
            catch (TortaraException ex)
            {
                // A framework exception already carries a call stack, so this method is pushed
                // onto it and the same exception is rethrown. SQL and other exceptions below are
                // wrapped in a new TortaraException with an empty message, this class name and
                // this method.
                ex.CallStack.Push(CLASS_NAME, callStackMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, ex);
            }
        }


        /// <summary>
        /// The arguments are ignored; the patient comes from PatientID. The object[] overload below
        /// repeats these steps line for line, so a change to one must be made in the other.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string callStackMethod = "Display()";
            try
            {
                // Raised before LoadListsAndCombos binds the combo, because binding can fire
                // SelectedIndexChanged, and that would call Refresh before InitGrid has run.
                isLoading = true;
                this.Show();
                //Call method to Initialize form
                this.InitForm();
                // Load various lists		
                this.LoadListsAndCombos();

                // Call retrieval method to search the grid
                this.RetrieveData(new object[] { PatientID, cboTransactionType.SelectedValue, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "TRANSACTION_HISTORY" });

                // initialize the grid and bind objects
                this.InitGrid();

                // The paging label and links are hidden after every retrieval in this form, here
                // and in Refresh and RefreshScreen.
                lblPageInfo.Visible = false;
                linkNext.Visible = false;
                linkPrevious.Visible = false;
                // Reached only when every step above succeeds. From here on, combo changes trigger
                // Refresh.
                isLoading = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, callStackMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, ex);
            }
        }

        /// <summary>
        /// Same sequence as the string[] overload, including setting and clearing isLoading.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string callStackMethod = "Display()";
            try
            {
                isLoading = true;
                this.Show();
                //Call method to Initialize form
                this.InitForm();
                // Load various lists		
                this.LoadListsAndCombos();

                // Call retrieval method to search the grid
                this.RetrieveData(new object[] { PatientID, cboTransactionType.SelectedValue, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "TRANSACTION_HISTORY" });

                // initialize the grid and bind objects
                this.InitGrid();

                lblPageInfo.Visible = false;
                linkNext.Visible = false;
                linkPrevious.Visible = false;
                isLoading = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, callStackMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, ex);
            }
        }

        /// <summary>
        /// Binds the combo with "id" as the value and "description" as the text, from
        /// transaction_history_types_t rows matching "active = 1".
        /// </summary>
        public void LoadListsAndCombos()
        {
            string callStackMethod = "LoadListsAndCombos()";
            try
            {
                // Transaction Type
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "transaction_history_types_t", this.cboTransactionType, "active = 1", true, false);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, callStackMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, ex);
            }
        }

        /// <summary>
        /// Requeries without checking NeedsPatientRefresh, so it always reloads the grid. Because
        /// it is declared without override, it hides Control.Refresh, and a call through a Control
        /// reference reaches the base method instead.
        /// </summary>
        public void Refresh()
        {
            string callStackMethod = "Refresh()";
            try
            {
                // Calls the base RefreshScreen, not the override below, so the NeedsPatientRefresh
                // check is bypassed.
                base.RefreshScreen();
                // Call retrieve method to search the grid
                this.RetrieveData(new object[] { PatientID, cboTransactionType.SelectedValue, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "TRANSACTION_HISTORY" });
                lblPageInfo.Visible = false;
                linkNext.Visible = false;
                linkPrevious.Visible = false;

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, callStackMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, ex);
            }
        }

        /// <summary>
        /// Reloads only when NeedsPatientRefresh is true; otherwise the grid and paging controls
        /// stay as they are.
        /// </summary>
        public override void RefreshScreen()
        {
            string callStackMethod = "RefreshScreen";
            try
            {

                if (this.NeedsPatientRefresh)
                {
                    // Shows the wait cursor for the duration of the base refresh and the
                    // retrieval.
                    this.Cursor = Cursors.WaitCursor;
                    base.RefreshScreen();

                    // Call retrieve method to search the grid
                    this.RetrieveData(new object[] { PatientID, cboTransactionType.SelectedValue, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).UserID, ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).MachineName, "TRANSACTION_HISTORY" });
                    lblPageInfo.Visible = false;
                    linkNext.Visible = false;
                    linkPrevious.Visible = false;

                    // Puts back the default cursor once the grid has been requeried.
                    this.Cursor = Cursors.Default;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, callStackMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, callStackMethod, ex);
            }
        }

        #endregion

        #region Event Handler Members

        /// <summary>
        /// Wired in InitializeComponent. A change of type reloads the grid through Refresh, but
        /// only after Display has finished.
        /// </summary>
        private void cboTransactionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string callStackMethod = "cboTransactionType_SelectedIndexChanged";
            try
            {
                // While Display is filling the combo, selection changes are ignored, because
                // Display performs its own retrieval.
                if (!this.isLoading)
                {
                    Refresh();
                }
            }
            catch (TortaraException anEx)
            {
                anEx.CallStack.Push(CLASS_NAME, callStackMethod);
                
                // This runs as a WinForms event, with no caller of this form's code to rethrow to,
                // so each catch shows the error to the user instead.
                Error.Show(anEx);
                
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {

                // SQL and other exceptions are wrapped the same way the other methods do it, then
                // shown.
                TortaraException anEx = new TortaraException("", CLASS_NAME, callStackMethod, sqlEx);
                Error.Show(anEx);
                
            }
            catch (Exception anEx)
            {

                TortaraException netEx = new TortaraException("", CLASS_NAME, callStackMethod, anEx);
                Error.Show(netEx);
               
            }

        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form disposes its own controls, including the grid and panels used here.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTransactionType = new NLabel();
            this.cboTransactionType = new NStandardCombo();
            this.pnlButtons.SuspendLayout();
            this.pnlCriteria.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCriteria
            // 
            this.pnlCriteria.Controls.Add(this.cboTransactionType);
            this.pnlCriteria.Controls.Add(this.lblTransactionType);
            this.pnlCriteria.Size = new System.Drawing.Size(788, 32);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Location = new System.Drawing.Point(0, 32);
            this.pnlGrid.Size = new System.Drawing.Size(788, 432);
            // 
            // grpGrid
            // 
            this.grpGrid.Size = new System.Drawing.Size(772, 416);
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.Location = new System.Drawing.Point(340, 393);
            // 
            // linkNext
            // 
            this.linkNext.Location = new System.Drawing.Point(461, 393);
            // 
            // linkPrevious
            // 
            this.linkPrevious.Location = new System.Drawing.Point(250, 393);
            // 
            // grdHistory
            // 
            this.grdHistory.FixedColumnSplitter.Visible = false;
            this.grdHistory.RowSelectorPane.Visible = false;
            this.grdHistory.Size = new System.Drawing.Size(756, 369);
            // 
            // lblTransactionType
            // 
            this.lblTransactionType.AssociatedLabel = null;
            this.lblTransactionType.AutoSize = true;
            this.lblTransactionType.IsDataLabel = false;
            this.lblTransactionType.Location = new System.Drawing.Point(16, 11);
            this.lblTransactionType.Name = "lblTransactionType";
            this.lblTransactionType.Required = false;
            this.lblTransactionType.Size = new System.Drawing.Size(93, 13);
            this.lblTransactionType.TabIndex = 0;
            this.lblTransactionType.Text = "Transaction Type:";
            // 
            // cboTransactionType
            // 
            this.cboTransactionType.AssociatedLabel = null;
            this.cboTransactionType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTransactionType.FormattingEnabled = true;
            this.cboTransactionType.IsDirty = false;
            this.cboTransactionType.Location = new System.Drawing.Point(115, 8);
            this.cboTransactionType.Name = "cboTransactionType";
            this.cboTransactionType.Required = false;
            this.cboTransactionType.Size = new System.Drawing.Size(203, 21);
            this.cboTransactionType.TabIndex = 1;
            this.cboTransactionType.SelectedIndexChanged += new System.EventHandler(this.cboTransactionType_SelectedIndexChanged);
            // 
            // PatientTransactionHistory
            // 
            this.Name = "PatientTransactionHistory";
            this.pnlButtons.ResumeLayout(false);
            this.pnlCriteria.ResumeLayout(false);
            this.pnlCriteria.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
