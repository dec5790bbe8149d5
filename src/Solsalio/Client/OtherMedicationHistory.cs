/*
 * Shows a patient's "other medication" dosing history in a paged grid, filtered by a drug-type
 * combo. InitForm sets the select procedure and six column definitions, calls the base
 * initialisation, fills the combo, then reads the page size. Display shows the form, runs
 * InitForm, takes the drug type from the combo or its arguments, retrieves a page and then formats
 * the grid. The paging links, the combo handler and RefreshScreen fetch data again with the shared
 * currentPage, pageSize, PatientID and DrugType. The boolFormIsLoading flag stops combo changes
 * made during setup from starting a retrieval.
 */
namespace Solsalio.Client
{
    using System;
    using System.Windows.Forms;
    using Microsoft.Data.SqlClient;
    using System.ComponentModel;
    using Tortara.Framework.Common;
    using Tortara.Framework.Common.Forms;
    using Tortara.Framework.ExceptionManagement;
    using static Tortara.Framework.WebAPI.Core.Shared.Structures;
    using Xceed.Grid;
    using System.Drawing;

    /// <summary>
    /// History form for a patient's other medications, filtered by drug type.
    /// </summary>
    public class OtherMedicationHistory : BaseHistoryForm
    {
        private System.ComponentModel.IContainer components;
        private Tortara.Framework.Controls.NLabel lblDrugType;
        private Tortara.Framework.Controls.NStandardCombo cboDrugType;

        #region Private Members

        /// <summary>
        /// Pushed with the method name onto a TortaraException's call stack, or passed when
        /// wrapping any other exception.
        /// </summary>
        private string CLASS_NAME = "OtherMedicationHistory";

        /// <summary>
        /// Starts true and is set false only at the end of InitForm; while it is true,
        /// cboDrugType_SelectedIndexChanged returns without retrieving.
        /// </summary>
        private bool boolFormIsLoading = true;
        private System.DateTime _dosed_date;
        /// <summary>
        /// Drug-type filter passed as the last argument of every RetrieveData call in this class; 0
        /// when the combo has no selection in Display(string[]).
        /// </summary>
        private int _drugType;
        #endregion

        #region enums
        /// <summary>
        /// Values index both columnInfo and grdHistory.Columns, so their order must match the
        /// result columns: colID is 0 and the rest run 1 to 5.
        /// </summary>
        private enum gridColumns
        {
            colID = 0,
            colDosedDate,
            colDrugTypeDesc,
            colDoseTypeDesc,
            colDosedBy,
            colUnits
        }
        #endregion
        public OtherMedicationHistory()
        {
            InitializeComponent();
        }

        protected override void InitForm()
        {
            string METHOD_NAME = "InitForm()";

            try
            {
                IsPatientAware = true;
                IsDoseInfoAware = true;
                this.groupByRow1.Visible = false;

                // Stored procedure named for the base form's paged retrieval.
                commandObjects.cmdSelectProc = "other_meds_history_paging_retrieve_p";

                // Must equal the number of gridColumns members, because the array is indexed by
                // those enum values.
                gridColumnCount = 6;
                this.columnInfo = new ColumnInfo[gridColumnCount];
                this.columnInfo[(int)gridColumns.colID].columnDBName = "id";
                // The row id is fetched but not displayed.
                this.columnInfo[(int)gridColumns.colID].columnVisible = false;
                this.columnInfo[(int)gridColumns.colDosedDate].columnDBName = "dosed_date";
                this.columnInfo[(int)gridColumns.colDosedDate].columnDisplayIndex = 1;
                this.columnInfo[(int)gridColumns.colDosedDate].columnDisplayWidth = 0;
                // Five visible columns at 20 percent each add up to 100 percent.
                this.columnInfo[(int)gridColumns.colDosedDate].columnDisplayWidthPercent = 20;
                this.columnInfo[(int)gridColumns.colDosedDate].columnLabel = "Dosed On";
                this.columnInfo[(int)gridColumns.colDosedDate].columnVisible = true;
                this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnDBName = "drug_type_desc";
                this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayIndex = 2;
                this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnDisplayWidthPercent = 20;
                // When the RegionVersion preference equals RegionNumber.QC, the drug column is
                // labelled "Drug Name"; otherwise it is labelled "Drug Type". The same test is
                // repeated for the dose column below.
                if (base.SdiParent.appObject.Preferences.GetIntPreference("RegionVersion") == (int)RegionNumber.QC)
                {
                    this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel = "Drug Name";
                     }
                else
                {
                    this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnLabel = "Drug Type";
                };
                this.columnInfo[(int)gridColumns.colDrugTypeDesc].columnVisible = true;
                this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnDBName = "dose_type_desc";
                this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayIndex = 3;
                this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnDisplayWidthPercent = 20;
                // QC regions label this column "Dose Form/Strength"; other regions label it "Dose
                // Type".
                if (base.SdiParent.appObject.Preferences.GetIntPreference("RegionVersion") == (int)RegionNumber.QC)
                {
                    this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnLabel = "Dose Form/Strength";
                }
                else
                {
                    this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnLabel = "Dose Type";
                };
                this.columnInfo[(int)gridColumns.colDoseTypeDesc].columnVisible = true;
                this.columnInfo[(int)gridColumns.colDosedBy].columnDBName = "dosed_by";
                // Display index 5 puts Dosed By after Units (index 4), although the enum lists
                // Dosed By first.
                this.columnInfo[(int)gridColumns.colDosedBy].columnDisplayIndex = 5;
                this.columnInfo[(int)gridColumns.colDosedBy].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colDosedBy].columnDisplayWidthPercent = 20;
                this.columnInfo[(int)gridColumns.colDosedBy].columnLabel = "Dosed By";
                this.columnInfo[(int)gridColumns.colDosedBy].columnVisible = true;
                this.columnInfo[(int)gridColumns.colUnits].columnDBName = "units";
                this.columnInfo[(int)gridColumns.colUnits].columnDisplayIndex = 4;
                this.columnInfo[(int)gridColumns.colUnits].columnDisplayWidth = 0;
                this.columnInfo[(int)gridColumns.colUnits].columnDisplayWidthPercent = 20;
                this.columnInfo[(int)gridColumns.colUnits].columnLabel = "Units";
                this.columnInfo[(int)gridColumns.colUnits].columnVisible = true;

                // Called only after columnInfo, gridColumnCount and cmdSelectProc have been set.
                base.InitForm();
                
                // Fills and preselects the drug-type combo while boolFormIsLoading is still true,
                // so its change handler does not retrieve yet.
                LoadListsAndCombos();

                // Rows per page come from the DosingHistoryDisplay preference on the main form's
                // App object.
                this.pageSize = ((App)MainSDIForm.appObject).Preferences.GetIntPreference("DosingHistoryDisplay");

                // From here on, a change of combo selection resets to page 1 and reloads.
                boolFormIsLoading = false;
            }
            catch (TortaraException N_ex)
            {
                // TortaraExceptions keep their error and gain this frame; the catches below wrap
                // any other exception, SQL ones included, with ErrorCode.DEFAULT.
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw N_ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The string arguments are ignored. The form is shown and initialised, then the drug type
        /// is read from the combo and the current page is fetched before the grid is formatted.
        /// </summary>
        public override void Display(params string[] arguments)
        {
            string METHOD_NAME = "Display()";

            try
            {
                base.Show();
                InitForm();

                // Today's date with the time set to midnight.
                DosedDate = System.DateTime.Now.Date;

                // An index below zero occurs when the code table has no items (LoadListsAndCombos
                // sets it to -1); the filter then falls back to 0.
                if(this.cboDrugType.SelectedIndex<0)

                    this.DrugType = 0;
                else
                    this.DrugType = Convert.ToInt32(this.cboDrugType.SelectedValue);

                base.RetrieveData(currentPage, pageSize, this.PatientID, DrugType);

                // Runs after the data is retrieved.
                InitGrid();
            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw N_ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        protected override void InitGrid()
        {
            string METHOD_NAME = "InitGrid";

            try
            {
                base.InitGrid();

                // The "g" specifier shows the dosed date as a short date plus a short time, in the
                // current culture's format.
                this.grdHistory.Columns[(int)gridColumns.colDosedDate].FormatSpecifier = "g";

            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw N_ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// With one argument, only the patient and the combo's drug type are stored, and nothing is
        /// shown or fetched. Convert.ToInt32 of a null SelectedValue gives 0. With two arguments,
        /// the patient and drug type come from the caller and the form is shown, initialised and
        /// loaded. Any other count does nothing. A non-int argument makes the cast throw, and that
        /// exception is wrapped like the others.
        /// </summary>
        public override void Display(params object[] arguments)
        {
            string METHOD_NAME = "Display()";

            try
            {
                if (arguments.Length == 1)
                {
                    PatientID = (int)arguments[0];

                    this.DrugType = Convert.ToInt32(this.cboDrugType.SelectedValue);
                }
                else if (arguments.Length == 2)
                {
                    PatientID = (int)arguments[0];
                    DrugType = (int)arguments[1];

                    base.Show();
                    InitForm();

                    base.RetrieveData(currentPage, pageSize, this.PatientID, DrugType);

                    InitGrid();
                }
               
            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw N_ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The base handler runs first, so the retrieval uses whatever currentPage it leaves. Being
        /// an event handler, it reports errors with Error.Show instead of throwing them.
        /// </summary>
        protected override void linkNext_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string METHOD_NAME = "linkNext_LinkClicked()";

            try
            {
                base.linkNext_LinkClicked(sender, e);
                base.RetrieveData(currentPage, pageSize, this.PatientID, DrugType);
            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(N_ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Same pattern as linkNext_LinkClicked: the base handler runs, the page is fetched again,
        /// and errors are shown to the user.
        /// </summary>
        protected override void linkPrevious_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            string METHOD_NAME = "linkPrevious_LinkClicked()";

            try
            {
                base.linkPrevious_LinkClicked(sender, e);
                base.RetrieveData(currentPage, pageSize, this.PatientID, DrugType);
            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(N_ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Fetches the data again only when the patient or dose info is flagged stale. Both flags
        /// are cleared only after the retrieval succeeds, so a failed refresh leaves them set and
        /// the next call tries again.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen";

            try
            {
                if (NeedsPatientRefresh || NeedsDoseInfoRefresh)
                {
                    base.RefreshScreen();
                    base.RetrieveData(currentPage, pageSize, this.PatientID, DrugType);

                    NeedsDoseInfoRefresh = false;
                    NeedsPatientRefresh = false; ;
                }
               
            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw N_ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex);
            }

        }



        #region Properties

        /// <summary>
        /// Set to today's date in Display(string[]).
        /// </summary>
        private System.DateTime DosedDate
        {
            get { return _dosed_date; }
            set { _dosed_date = value; }
        }

        private int DrugType
        {
            get { return this._drugType; }
                set { this._drugType = value; }
        }

        #endregion

        #region UIEvents

        #region Combo
        /// <summary>
        /// Does nothing while the form is loading or when there is no selected value. A new filter
        /// restarts at page 1. Convert.ToInt16 throws for values outside the short range, and
        /// Error.Show reports that. The finally block restores the cursor even on failure.
        /// </summary>
        private void cboDrugType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "cboBalanceType_SelectedValueChanged()";

            try
            {
                if (boolFormIsLoading == false)
                {
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

                    if (this.cboDrugType.SelectedValue != null)
                    {
                        currentPage = 1;
                        this.DrugType = Convert.ToInt16(this.cboDrugType.SelectedValue);
                        this.RetrieveData(this.currentPage, pageSize, this.PatientID, this.DrugType);
                    }
                }
            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(N_ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Binds the combo to the ctOtherMedicationDrugTypes code table and selects the first item,
        /// or sets index -1 when the table is empty. When ctCodeTables is null, the combo is left
        /// unbound and unchanged.
        /// </summary>
        private void LoadListsAndCombos()
        {
            string METHOD_NAME = "LoadListsAndCombos()";

            try
            {
                if (ctCodeTables != null)
                {
                    // Fill the drug type combo
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), this.cboDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctOtherMedicationDrugTypes, false, true);

                    // Set the 1st item in combo as selected
                    
                    if (ctCodeTables.CurrentCodeTableItemCollection.Count > 0)
                        this.cboDrugType.SelectedIndex = 0;
                    else
                        this.cboDrugType.SelectedIndex = -1;
                }
            }
            catch (TortaraException N_ex)
            {
                N_ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw N_ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException SQL_ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, SQL_ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(ErrorCode.DEFAULT, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Disposes the designer container when it exists, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code
        /// <summary>
        /// Places the drug-type label and combo in the 34-pixel criteria panel, moves the grid
        /// panel to start at y=34 below it, and wires the combo's SelectedIndexChanged to
        /// cboDrugType_SelectedIndexChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblDrugType = new Tortara.Framework.Controls.NLabel();
            this.cboDrugType = new Tortara.Framework.Controls.NStandardCombo();
            this.pnlButtons.SuspendLayout();
            this.pnlCriteria.SuspendLayout();
            this.pnlPaging.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            this.grpGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlCriteria
            // 
            this.pnlCriteria.Controls.Add(this.cboDrugType);
            this.pnlCriteria.Controls.Add(this.lblDrugType);
            this.pnlCriteria.Size = new System.Drawing.Size(788, 34);
            // 
            // pnlGrid
            // 
            this.pnlGrid.Location = new System.Drawing.Point(0, 34);
            this.pnlGrid.Size = new System.Drawing.Size(788, 400);
            //
            // grpGrid
            //
            this.grpGrid.Size = new System.Drawing.Size(772, 384);
            // 
            // grdHistory
            // 
            this.grdHistory.FixedColumnSplitter.Visible = false;
            this.grdHistory.RowSelectorPane.Visible = false;
            this.grdHistory.Size = new System.Drawing.Size(766, 365);
            // 
            // linkPrevious
            // 
            this.linkPrevious.Location = new System.Drawing.Point(250, 394);
            // 
            // linkNext
            // 
            this.linkNext.Location = new System.Drawing.Point(461, 394);
            // 
            // lblPageInfo
            // 
            this.lblPageInfo.Location = new System.Drawing.Point(340, 394);
            // 
            // lblDrugType
            // 
            this.lblDrugType.AssociatedLabel = null;
            this.lblDrugType.AutoSize = true;
            this.lblDrugType.IsDataLabel = false;
            this.lblDrugType.Location = new System.Drawing.Point(13, 10);
            this.lblDrugType.Name = "lblDrugType";
            this.lblDrugType.Required = false;
            this.lblDrugType.Size = new System.Drawing.Size(60, 13);
            this.lblDrugType.TabIndex = 1;
            this.lblDrugType.Text = "Drug Type:";
            // 
            // cboDrugType
            // 
            this.cboDrugType.AssociatedLabel = this.lblDrugType;
            this.cboDrugType.DrawMode = DrawMode.OwnerDrawFixed;
            this.cboDrugType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboDrugType.FormattingEnabled = true;
            this.cboDrugType.IsDirty = false;
            this.cboDrugType.Location = new System.Drawing.Point(79, 7);
            this.cboDrugType.Name = "cboDrugType";
            this.cboDrugType.Required = false;
            this.cboDrugType.Size = new System.Drawing.Size(184, 21);
            this.cboDrugType.TabIndex = 2;
            this.cboDrugType.SelectedIndexChanged += new System.EventHandler(this.cboDrugType_SelectedIndexChanged);
            // 
            // OtherMedicationHistory
            // 
            this.Name = "OtherMedicationHistory";
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            this.pnlCriteria.ResumeLayout(false);
            this.pnlCriteria.PerformLayout();
            this.pnlPaging.ResumeLayout(false);
            this.pnlGrid.ResumeLayout(false);
            this.grpGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
