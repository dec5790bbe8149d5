/*
 * Loads a patient's health screening records from a remote stored procedure and shows them in a
 * master grid, with a nested grid of individual tests under each record and a separate grid of
 * test results for the selected record. Reset fetches the DataSet and keys its first table with
 * negative auto-increment ids. It then rebinds the vitals text boxes to that table and builds the
 * Binding objects that InitGrid later attaches to the result combo boxes. Reset then selects the
 * first record, sets currentRowNumber to 0 and calls InitDetailGrid, which fetches the results for
 * that record's id into grdOtherResults. The shared fields are dsTestResults, arrayParameters,
 * currentRowNumber, currentRow and cmOther, and every method wraps its failures in
 * TortaraException tagged with CLASS_NAME and the method name.
 */
using Xceed.Grid;
using Xceed.Grid.Editors;
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Tortara.Framework.Controls.Common.UI;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Shared;
using Microsoft.Data.SqlClient;
using System.Threading.Tasks;
using Solsalio.Integration;
using Tortara.Framework.Forms;
using CommonMethods = Tortara.Framework.Common.CommonMethods;


namespace Solsalio.Client
{
    public partial class HealthScreen : Solsalio.Client.MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Methods

        private void Reset()
        {
            // Identifies this method in the TortaraException that is thrown, and in the call stack
            // entry pushed when one is rethrown.
            const string SOURCE_METHOD = "Reset";
            try
            {
                // arrayParameters is a field reused on every load; clearing it keeps parameters
                // from an earlier call from being sent again.
                arrayParameters.Clear();
                // Reset always sends test id 0, while InitDetailGrid sends the id of a chosen
                // record to the same procedure.
                arrayParameters.Add(CommonMethods.CreateParamObject("@test_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, 0));

                // In batch signing the patient comes from this form's PatientID; otherwise it
                // comes from the main form's current patient.
                if (LoadedForBatchSigning)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, PatientID));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, MainSDIForm.CurrentPatientID));
                }

                // Task.Run(...).Result blocks the calling thread until the remote call ends; a
                // failure arrives as an AggregateException, which the general catch wraps.
                dsTestResults = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("health_screen_test_results_retrieve_p", false, arrayParameters)).Result;
                // The relation is named "TestName" and links the record id in table 0 to column 1
                // of table 1; detailGrid.DataMember below uses this exact name, so renaming one
                // breaks the nested grid.
                dsTestResults.Relations.Add("TestName", dsTestResults.Tables[0].Columns[0], dsTestResults.Tables[1].Columns[1]).Nested = true;

                // With the id column as key and counting down from -1, rows added locally get ids
                // -1, -2, -3 and so on, which stay distinct from stored ids as long as those are
                // not negative.
                DataColumn[] PrimaryKeyColumns = new DataColumn[1];
                PrimaryKeyColumns[0] = dsTestResults.Tables[0].Columns[0];
                dsTestResults.Tables[0].PrimaryKey = PrimaryKeyColumns;
                dsTestResults.Tables[0].Columns[0].AutoIncrement = true;
                dsTestResults.Tables[0].Columns[0].AutoIncrementSeed = -1;
                dsTestResults.Tables[0].Columns[0].AutoIncrementStep = -1;

                // clear all binding
                grdDetails.DataBindings.Clear();
                cboCovidVaccine.DataBindings.Clear();
                cboHIV.DataBindings.Clear();
                cboHepC.DataBindings.Clear();
                cboPregnancy.DataBindings.Clear();
                cboTB.DataBindings.Clear();
                cboRPR.DataBindings.Clear();
                txtBPMax.DataBindings.Clear();
                txtBPMin.DataBindings.Clear();
                txtPulseRate.DataBindings.Clear();
                txtRespiratory.DataBindings.Clear();
                txtO2Level.DataBindings.Clear();
                txtBodyTemperature.DataBindings.Clear();
                dteScreeningDate.DataBindings.Clear();
                txtComments.DataBindings.Clear();

                // The old Binding objects are released here because new ones over the fresh table
                // are built further down.
                iPregnancyResultsBinding = null;
                iCovidVaccineBinding = null;
                iHIVResultsBinding = null;
                iTBResultsBinding = null;
                iRPRResultsBinding = null;

                // These bindings all point at the same DataTable, so through the form's
                // BindingContext they share one position and show the same record.
                txtPulseRate.DataBindings.Add("Text", dsTestResults.Tables[0], "BPM");
                txtRespiratory.DataBindings.Add("Text", dsTestResults.Tables[0], "RPM");
                txtO2Level.DataBindings.Add("Text", dsTestResults.Tables[0], "o2_level");
                txtBodyTemperature.DataBindings.Add("Text", dsTestResults.Tables[0], "body_temperature");
                txtBPMin.DataBindings.Add("Text", dsTestResults.Tables[0], "bp_low");
                txtBPMax.DataBindings.Add("Text", dsTestResults.Tables[0], "bp_high");
                dteScreeningDate.DataBindings.Add("Value", dsTestResults.Tables[0], "test_date");
                txtComments.DataBindings.Add("Text", dsTestResults.Tables[0], "comment");

                // The template detail grid takes its rows through the "TestName" relation instead
                // of a table of its own.
                detailGrid.DataSource = null;
                detailGrid.DataMember = "TestName";

                grdDetails.AllowCellNavigation = false;
                detailGrid.AllowCellNavigation = false;

                // Headers are cleared before the column manager row is added, so repeated resets
                // leave one header row and not a growing stack.
                detailGrid.HeaderRows.Clear();
                detailGrid.HeaderRows.Add(columnManagerRow);

                // Nested test rows start collapsed under each record.
                detailGrid.Collapsed = true;

                // Clearing the data source first makes the grid drop the columns and rows of the
                // previous table before binding the new one.
                grdDetails.DataSource = null;
                grdDetails.DataSource = dsTestResults.Tables[0];

                // The bindings are only created here and not attached; InitGrid adds each one to
                // its combo box. Only the pregnancy binding turns on formatting.
                iPregnancyResultsBinding = new Binding("SelectedValue", dsTestResults.Tables[0], "pregnancy_results", true);
                iHIVResultsBinding = new Binding("SelectedValue", dsTestResults.Tables[0], "hiv_results");
                iTBResultsBinding = new Binding("SelectedValue", dsTestResults.Tables[0], "tb_results");
                iHepCResults = new Binding("SelectedValue", dsTestResults.Tables[0], "hepc_results");
                iRPRResultsBinding = new Binding("SelectedValue", dsTestResults.Tables[0], "rpr_results");
                iCovidVaccineBinding = new Binding("SelectedValue", dsTestResults.Tables[0], "covid_vaccine");

                grdDetails.EndInit();

                // Each master row carries its own copy of the detail grid, so the hidden id
                // columns (0 to 2) and the titles must be set row by row. The positions assume the
                // column order of the procedure's second table.
                for (int i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    grdDetails.DataRows[i].DetailGrids[0].Columns[0].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[1].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[2].Visible = false;

                    grdDetails.DataRows[i].DetailGrids[0].Columns[3].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[3].Title = "Test Name";

                    grdDetails.DataRows[i].DetailGrids[0].Columns[4].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[4].Title = "Min Value";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[5].Title = "Max Value";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[6].Title = "Result";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[7].Title = "Out of Range";

                    grdDetails.DataRows[i].DetailGrids[0].Columns[5].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[6].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[7].Visible = true;
                }

                // With no records, the selection is left empty and currentRow keeps whatever it
                // held before.
                if (grdDetails.DataRows.Count > 0)
                {
                    grdDetails.SelectedRows.Clear();
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[0]);

                    currentRow = (Xceed.Grid.DataRow)grdDetails.CurrentRow;
                }

                // Button states are only updated while the main form is active.
                if (MainSDIForm.isInactive == false)
                {
                    SetButtonState();
                }

                // InitDetailGrid reads currentRowNumber to choose the record, so setting it to 0
                // first makes the results grid follow the first record.
                currentRowNumber = 0;
                InitDetailGrid();
            }
            catch (TortaraException ex)
            {
                // An error that is already a TortaraException gains this method on its call stack;
                // SqlException and any other error are wrapped with an empty message.
                ex.CallStack.Push(CLASS_NAME, SOURCE_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, SOURCE_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, SOURCE_METHOD, ex);
            }
        }


        /// <summary>
        /// Fetches the test results for the master record at currentRowNumber into grdOtherResults,
        /// labels its columns by position, and hooks a CurrencyManager so position changes on that
        /// table reach cmOther_PositionChanged.
        /// </summary>
        private void InitDetailGrid()
        {
            const string SOURCE_METHOD = "InitDetailGrid";
            int rowNumber = 0;
            // Stays -1 when the master grid has no rows, so the procedure is then called with test
            // id -1.
            int iDataID = -1;
            try
            {
                groupByRow3.Visible = false;

                rowNumber = currentRowNumber;
                // This local list hides the arrayParameters field, so building it leaves the list
                // Reset filled untouched.
                ArrayList arrayParameters = new ArrayList();
                if (grdDetails.DataRows.Count > 0)
                {
                    // Takes cell 0, the record id, of the chosen master row through its text form;
                    // for example a value of 42 becomes "42" and then 42. A null cell or a row
                    // number past the end throws, and the error is wrapped below.
                    iDataID = Convert.ToInt32(((CellRow)grdDetails.DataRows[rowNumber]).Cells[0].Value.ToString());
                }

                arrayParameters.Add(CommonMethods.CreateParamObject("@test_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, iDataID));
                // The patient is taken the same way as in Reset: PatientID for batch signing,
                // otherwise MainSDIForm.CurrentPatientID.
                if (LoadedForBatchSigning)
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, PatientID));
                }
                else
                {
                    arrayParameters.Add(CommonMethods.CreateParamObject("@patient_id", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, MainSDIForm.CurrentPatientID));
                }


                // This is the same procedure as in Reset, but with a real record id; here table 0
                // holds that record's individual test results.
                dsOtherResults = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.GetData("health_screen_test_results_retrieve_p", false, arrayParameters)).Result;
                // Old rows and bindings are removed before the fresh table is assigned.
                grdOtherResults.DataRows.Clear();
                grdOtherResults.DataBindings.Clear();

                grdOtherResults.DataSource = dsOtherResults.Tables[0];

                // Column changes are bracketed by BeginInit and EndInit so the grid lays out once
                // at the end.
                grdOtherResults.BeginInit();

                // Columns are addressed by ordinal, so they depend on the procedure's column
                // order. VisibleIndex sets the display order: name, min, max, result, then out of
                // range.
                grdOtherResults.Columns[0].Visible = false;
                grdOtherResults.Columns[0].Title = "Id";
                grdOtherResults.Columns[0].VisibleIndex = 1;

                grdOtherResults.Columns[1].VisibleIndex = 2;
                grdOtherResults.Columns[1].Visible = false;
                grdOtherResults.Columns[1].Title = "Test Id";

                grdOtherResults.Columns[2].VisibleIndex = 3;
                grdOtherResults.Columns[2].Visible = false;
                grdOtherResults.Columns[2].Title = "Test Type Id";

                grdOtherResults.Columns[3].Title = "Test Name";
                grdOtherResults.Columns[3].Visible = true;
                grdOtherResults.Columns[3].VisibleIndex = 4;

                grdOtherResults.Columns[5].Title = "Max Value";
                grdOtherResults.Columns[5].VisibleIndex = 6;
                grdOtherResults.Columns[5].Visible = true;

                grdOtherResults.Columns[4].Title = "Min Value";
                grdOtherResults.Columns[4].Visible = true;
                grdOtherResults.Columns[4].VisibleIndex = 5;

                grdOtherResults.Columns[6].VisibleIndex = 7;
                grdOtherResults.Columns[6].Visible = true;
                grdOtherResults.Columns[6].Title = "Result";

                grdOtherResults.Columns[7].Title = "Out of Range";
                grdOtherResults.Columns[7].Visible = true;
                grdOtherResults.Columns[7].VisibleIndex = 8;

                grdOtherResults.EndInit();

                // Each call fetches a new DataTable, so the BindingContext returns a
                // CurrencyManager for that table and the handler is attached to it.
                cmOther = (System.Windows.Forms.CurrencyManager)this.BindingContext[dsOtherResults.Tables[0]];
                cmOther.PositionChanged += new EventHandler(cmOther_PositionChanged);

                // A new CurrencyManager over a non-empty table sits at position 0, so the first
                // result row is selected.
                if (grdOtherResults.DataRows.Count > 0)
                {
                    grdOtherResults.SelectedRows.Add(grdOtherResults.DataRows[cmOther.Position]);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, SOURCE_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, SOURCE_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, SOURCE_METHOD, ex);
            }
        }

        /// <summary>
        /// Sets titles, order, visibility and editors of the master grid by column ordinal (0 to
        /// 19). It attaches the Binding objects that Reset creates, so it relies on Reset having
        /// run first.
        /// </summary>
        private void InitGrid()
        {
            const string SOURCE_METHOD = "InitGrid";
            try
            {
                // Paired with the EndInit at the end, so the grid redraws once after all column
                // changes.
                grdDetails.BeginInit();

                // The signed flag is shown first, narrow and drawn through cellImageViewer.
                grdDetails.Columns[18].Visible = true;
                grdDetails.Columns[18].Title = "Signed";
                grdDetails.Columns[18].VisibleIndex = 1;
                grdDetails.Columns[18].Width = 50;
                grdDetails.Columns[18].CellViewer = cellImageViewer;

                grdDetails.Columns[0].Visible = false;
                grdDetails.Columns[0].Title = "Id";
                grdDetails.Columns[0].VisibleIndex = 2;

                grdDetails.Columns[1].Visible = false;
                grdDetails.Columns[1].Title = "Actual Patient Id";
                grdDetails.Columns[1].VisibleIndex = 3;

                grdDetails.Columns[2].Visible = true;
                grdDetails.Columns[2].Title = "Test Date";
                grdDetails.Columns[2].VisibleIndex = 4;

                grdDetails.Columns[3].Visible = true;
                grdDetails.Columns[3].Title = "BPM";
                grdDetails.Columns[3].VisibleIndex = 5;

                grdDetails.Columns[4].Visible = true;
                grdDetails.Columns[4].VisibleIndex = 6;
                grdDetails.Columns[4].Title = "RPM";

                grdDetails.Columns[5].VisibleIndex = 7;
                grdDetails.Columns[5].Visible = true;
                grdDetails.Columns[5].Title = "Systolic";

                grdDetails.Columns[6].VisibleIndex = 8;
                grdDetails.Columns[6].Title = "Diastolic";
                grdDetails.Columns[6].Visible = true;

                grdDetails.Columns[7].Visible = true;
                grdDetails.Columns[7].Title = "HIV";
                grdDetails.Columns[7].VisibleIndex = 9;
                // Attaches the binding Reset built, then gives the grid column a combo editor over
                // the same list and display and value members as cboHIV. The cell then shows the
                // same text as the form's combo for a stored value and edits through that list.
                // Reset clears the combo's bindings, so this Add does not pile up across loads.
                cboHIV.DataBindings.Add(iHIVResultsBinding);
                GridComboBox edit = new GridComboBox();
                edit.DataSource = cboHIV.DataSource;
                edit.DisplayMember = cboHIV.DisplayMember;
                edit.ValueMember = cboHIV.ValueMember;
                grdDetails.Columns[7].CellEditor = edit;
                grdDetails.Columns[7].CellViewer = edit;


                // The same combo pattern follows for Hep C, TB, RPR, Pregnancy and COVID
                // vaccination, each paired with its own form combo and binding.
                grdDetails.Columns[13].Visible = true;
                grdDetails.Columns[13].Title = "Hep C";
                grdDetails.Columns[13].VisibleIndex = 10;
                cboHepC.DataBindings.Add(iHepCResults);
                GridComboBox editHepC = new GridComboBox();
                editHepC.DataSource = cboHepC.DataSource;
                editHepC.DisplayMember = cboHepC.DisplayMember;
                editHepC.ValueMember = cboHepC.ValueMember;
                grdDetails.Columns[13].CellEditor = editHepC;
                grdDetails.Columns[13].CellViewer = editHepC;

                grdDetails.Columns[8].Visible = true;
                grdDetails.Columns[8].Title = "TB";
                grdDetails.Columns[8].VisibleIndex = 11;
                cboTB.DataBindings.Add(iTBResultsBinding);
                GridComboBox editTB = new GridComboBox();
                editTB.DataSource = cboTB.DataSource;
                editTB.DisplayMember = cboTB.DisplayMember;
                editTB.ValueMember = cboTB.ValueMember;
                grdDetails.Columns[8].CellEditor = editTB;
                grdDetails.Columns[8].CellViewer = editTB;

                grdDetails.Columns[16].Visible = true;
                grdDetails.Columns[16].Title = "RPR";
                grdDetails.Columns[16].VisibleIndex = 12;
                cboRPR.DataBindings.Add(iRPRResultsBinding);
                GridComboBox edtiRPRResults = new GridComboBox();
                edtiRPRResults.DataSource = cboRPR.DataSource;
                edtiRPRResults.DisplayMember = cboRPR.DisplayMember;
                edtiRPRResults.ValueMember = cboRPR.ValueMember;
                grdDetails.Columns[16].CellEditor = edtiRPRResults;
                grdDetails.Columns[16].CellViewer = edtiRPRResults;

                grdDetails.Columns[9].Visible = true;
                grdDetails.Columns[9].Title = "Pregnancy";
                grdDetails.Columns[9].VisibleIndex = 13;
                cboPregnancy.DataBindings.Add(iPregnancyResultsBinding);
                GridComboBox editPregnancy = new GridComboBox();
                editPregnancy.DataSource = cboPregnancy.DataSource;
                editPregnancy.DisplayMember = cboPregnancy.DisplayMember;
                editPregnancy.ValueMember = cboPregnancy.ValueMember;
                grdDetails.Columns[9].CellEditor = editPregnancy;
                grdDetails.Columns[9].CellViewer = editPregnancy;

                grdDetails.Columns[19].Visible = true;
                grdDetails.Columns[19].Title = "COVID Vaccinated";
                grdDetails.Columns[19].VisibleIndex = 14;
                cboCovidVaccine.DataBindings.Add(iCovidVaccineBinding);
                GridComboBox editCovidVaccine = new GridComboBox();
                editCovidVaccine.DataSource = cboCovidVaccine.DataSource;
                editCovidVaccine.DisplayMember = cboCovidVaccine.DisplayMember;
                editCovidVaccine.ValueMember = cboCovidVaccine.ValueMember;
                grdDetails.Columns[19].CellEditor = editCovidVaccine;
                grdDetails.Columns[19].CellViewer = editCovidVaccine;

                grdDetails.Columns[10].VisibleIndex = 15;
                grdDetails.Columns[10].Visible = true;
                grdDetails.Columns[10].Title = "Comments";

                // Height and weight, and columns 14 and 15 below, stay in the table but are not
                // shown.
                grdDetails.Columns[11].Visible = false;
                grdDetails.Columns[11].Title = "Height";

                grdDetails.Columns[12].Visible = false;
                grdDetails.Columns[12].Title = "Weight";

                grdDetails.Columns[17].Visible = true;
                grdDetails.Columns[17].Title = "Entered By";
                grdDetails.Columns[17].VisibleIndex = 16;

                grdDetails.Columns[15].Visible = false;
                grdDetails.Columns[14].Visible = false;

                // Sizing runs after every column's visibility is set.
                Grid.ResizeGridColumns(columnInfo, grdDetails, 12);

                // Repeats the per-row detail column setup that Reset does, with the same ordinal
                // layout.
                for (int i = 0; i < grdDetails.DataRows.Count; i++)
                {
                    grdDetails.DataRows[i].DetailGrids[0].Columns[0].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[1].Visible = false;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[2].Visible = false;

                    grdDetails.DataRows[i].DetailGrids[0].Columns[3].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[3].Title = "Test Name";

                    grdDetails.DataRows[i].DetailGrids[0].Columns[4].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[4].Title = "Min Value";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[5].Title = "Max Value";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[6].Title = "Result";
                    grdDetails.DataRows[i].DetailGrids[0].Columns[7].Title = "Out of Range";

                    grdDetails.DataRows[i].DetailGrids[0].Columns[5].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[6].Visible = true;
                    grdDetails.DataRows[i].DetailGrids[0].Columns[7].Visible = true;
                }

                // Grid event handlers are hooked before EndInit completes the layout.
                CaptureGridEvents();

                grdDetails.EndInit();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, SOURCE_METHOD);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException("", CLASS_NAME, SOURCE_METHOD, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, SOURCE_METHOD, ex);
            }
        }

        #endregion
    }
}
