/*
 * Runs the health screening screen: the screenings grid (grdDetails, bound to dsTestResults), its
 * detail fields, and the grid of other test results (grdOtherResults, backed by dsOtherResults and
 * positioned by cmOther). The shared state is currentMode and currentRowNumber. New and Edit put
 * the screen in a mode, unlock the details and disable the grid; Save writes through SaveData and
 * returns to noneMode, and grid selection is only followed in noneMode. Adding or editing an other
 * result opens HealthScreenTestAddEdit and then writes its values into dsOtherResults. Button
 * handlers show errors through Error.Show, while ManageSignatures and the helpers push their name
 * onto the call stack and rethrow.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Principal;
using System.ComponentModel;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Grid.DataCards;
using Xceed.Grid.Editors;
using Xceed.Grid.Interfaces;
using Xceed.Utils.Collections;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client
{
    public partial class HealthScreen : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Events

        /// <summary>
        /// Delete the selected healthscreen record.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, System.EventArgs e)
        {
            // The method name is only used below, to tag the wrapped exception with where it was
            // raised.
            string METHOD_NAME = "btnDelete_Click";
            try
            {
                // Deleting needs at least one row and a selection; otherwise nothing is deleted,
                // but currentRowNumber is still reset below.
                if (grdDetails.DataRows.Count > 0 && grdDetails.SelectedRows.Count > 0)
                {
                    DeleteRow();
                }
            }
            catch (TortaraException exceptionInvalid)
            {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exceptionInvalid);
            }
            catch (SqlException sqlexp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp));
            }
            catch (Exception exp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exp));
            }

            // This runs after every path, including a caught exception, so the index is back at
            // the first row even when DeleteRow failed.
            currentRowNumber = 0;
        }

        /// <summary>
        /// Adds a new health screening healthscreen
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddNew_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnAddNew_Click";
            int miListTestId = 0;
            try
            {
                // With currentRowNumber at -1 and rows present, no screening is selected, so the
                // method returns before the dialog opens. With -1 and no rows it goes on and uses
                // -1 as the list test id.
                if (currentRowNumber == -1)
                {
                    if (grdDetails.DataRows.Count > 0)
                        return;
                }
                // a new screening's results are its own: it has no row yet, so they wait for its id (-1), as with no rows
                if (grdDetails.DataRows.Count > 0 && currentMode != HealthScreen.modes.newMode)
                    miListTestId = Convert.ToInt32(grdDetails.DataRows[currentRowNumber].Cells[0].Value.ToString());
                else
                    miListTestId = -1;

                // The dialog starts with a zero value and test id 0. Its properties are read right
                // after Display returns.
                HealthScreenTestAddEdit frmHealthScreenTestAddEdit = new HealthScreenTestAddEdit();
                frmHealthScreenTestAddEdit.Display(MainSDIForm, new Single(), 0);

                // With no detail rows or a new screening (-1), the result row is added with -1 for both ids;
                // otherwise only the test id is -1 and the row carries the selected list test id.
                if (miListTestId != -1)
                {
                    // A TestType of 0 adds no row.
                    if (frmHealthScreenTestAddEdit.TestType != 0)
                    {
                        int testId = -1, listTestId = miListTestId;
                        // The row stores the type's description, not just its id; btnEditCurrent
                        // maps that description back to an id.
                        string tType = ctCodeTables.GetCodeDescFromID(frmHealthScreenTestAddEdit.TestType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHealthScreenTestTypes);

                        // Column order is test id, list test id, type id, type description,
                        // minimum, maximum, value, out of range. btnEditCurrent rewrites columns 6
                        // and 7 by these positions.
                        dsOtherResults.Tables[0].Rows.Add(testId, listTestId, frmHealthScreenTestAddEdit.TestType, tType,
                            frmHealthScreenTestAddEdit.mdblMinValue, frmHealthScreenTestAddEdit.mdblMaxValue,
                            frmHealthScreenTestAddEdit.TestValue, frmHealthScreenTestAddEdit.OutofRange);
                    }
                }
                else
                {
                    if (frmHealthScreenTestAddEdit.TestType != 0)
                    {
                        string tType = ctCodeTables.GetCodeDescFromID(frmHealthScreenTestAddEdit.TestType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHealthScreenTestTypes);

                        dsOtherResults.Tables[0].Rows.Add(-1, -1, frmHealthScreenTestAddEdit.TestType, tType, frmHealthScreenTestAddEdit.mdblMinValue,
                            frmHealthScreenTestAddEdit.mdblMaxValue, frmHealthScreenTestAddEdit.TestValue, frmHealthScreenTestAddEdit.OutofRange);

                        // In this branch miListTestId is -1, so the shared miTestId field is set
                        // to -1.
                        miTestId = miListTestId;
                    }
                }

            }
            catch (TortaraException exceptionInvalid)
            {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exceptionInvalid);
            }
            catch (SqlException sqlexp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp));
            }
            catch (Exception exp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exp));
            }

        }

        /// <summary>
        /// Edit the current healthscreen record in the grid
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEditCurrent_Click(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "btnEditCurrent_Click";
            double mdblPopValue = 0.0;
            int miListTestId = 0;
            int OtherResultstestId = 0;
            int pmiTestId = 0;

            try {
                if (grdDetails.DataRows.Count > 0 && currentRowNumber > -1)
                {
                   miListTestId = Convert.ToInt32(grdDetails.DataRows[currentRowNumber].Cells[0].Value.ToString());
                }
                // With no other results there is nothing to edit, and the method returns before
                // the dialog opens.
                if (grdOtherResults.DataRows.Count > 0)
                {
                    // cmOther.Position selects the row. Cell 6 holds the current value that
                    // pre-fills the dialog, and cell 3 holds the type description, which is turned
                    // back into its code table id for the dialog.
                    mdblPopValue = Convert.ToDouble(grdOtherResults.DataRows[cmOther.Position].Cells[6].Value.ToString());
                    OtherResultstestId=Convert.ToInt32(grdOtherResults.DataRows[cmOther.Position].Cells[0].Value.ToString());
                    String tType = grdOtherResults.DataRows[cmOther.Position].Cells[3].Value.ToString();
                    pmiTestId = ctCodeTables.GetCodeIDFromDesc(tType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHealthScreenTestTypes);
                }
                else
                    return;

                HealthScreenTestAddEdit frmHealthScreenTestAddEdit = new HealthScreenTestAddEdit();
                // The dialog opens with the row's current value and type, unlike Add, which passes
                // zero for both.
                frmHealthScreenTestAddEdit.Display(MainSDIForm, mdblPopValue, pmiTestId);

                // Only the value and out-of-range flag are written back. The type, minimum and
                // maximum of the row stay as they were. The same position indexes the grid row
                // read above and the table row written here.
                dsOtherResults.Tables[0].Rows[cmOther.Position][6] = frmHealthScreenTestAddEdit.TestValue;
                dsOtherResults.Tables[0].Rows[cmOther.Position][7] = frmHealthScreenTestAddEdit.OutofRange;

                dteScreeningDate.Focus();
             
            }
            catch (TortaraException exceptionInvalid)
            {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exceptionInvalid);
            }
            catch (SqlException sqlexp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp));
            }
            catch (Exception exp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exp));
            }

        }

        /// <summary>
        /// Occurs when the focus leaves the BMI textbox.  BMI is automatically
        /// calculated based on weight in pounds and height in inches.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BMI_Leave(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "BMI_Leave";
            try
            {
                // Shows 0 when height or weight is missing. Text that doesn't convert to a number
                // throws inside CalculateBMI; the error is shown and txtBMI keeps its old text.
                txtBMI.Text = CalculateBMI().ToString();
            }
            catch (TortaraException exceptionInvalid)
            {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exceptionInvalid);
            }
            catch (SqlException sqlexp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp));
            }
            catch (Exception exp)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, exp));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Calculates the BMI based on weight in pounds and height in feet and inches
        /// </summary>
        /// <returns>BMI value</returns>
        private double CalculateBMI()
        {
            string METHOD_NAME = "CalculateBMI";
            try
            {
                int height = 0;
                double weight = 0.0;

                if (txtHeightFt.Text.Length > 0)
                {
                    // Feet are turned into inches so the total height is in inches, e.g. 5 ft
                    // becomes 60.
                    height = Convert.ToInt32(txtHeightFt.Text) * 12;
                }
                if (txtHeightIn.Text.Length > 0)
                {
                    // Inches are added to the feet, e.g. 60 + 10 = 70. An empty feet field leaves
                    // the height at inches alone.
                    height += Convert.ToInt32(txtHeightIn.Text);
                }
                if (txtWeight.Text.Length > 0)
                {
                    weight = Convert.ToDouble(txtWeight.Text);
                }

                // Both values must be positive. Otherwise 0 is returned, which also avoids
                // dividing by a zero height.
                if (height > 0 && weight > 0.0)
                {
                    // Pounds over inches squared, times 703, rounded to one decimal. Example: 154
                    // lb and 70 in give 154 / 4900 = 0.031428..., times 703 = 22.094, so 22.1.
                    return Math.Round((weight / Math.Pow(height, 2)) * 703, 1);  //BMI equation
                }
                else
                {
                    return 0;
                }
            }
            catch (TortaraException exceptionInvalid)
            {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Errors are rethrown rather than shown, so the calling handler (BMI_Leave)
                // reports them once with its own name pushed as well.
                throw exceptionInvalid;
            }
            catch (SqlException sqlexp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
            }
        }

        /// <summary>
        /// Switches the screen to signing layout. The panels are enabled but the screenings grid is
        /// disabled, grouping and Cancel are hidden, and comments are enabled but read-only, so the
        /// text can be read and selected but not changed.
        /// </summary>
        public void ConfigureControlsForBatchSigning()
        {
            this.pnlMain.Enabled = true;
            this.pnlDetails.Enabled = true;
            this.grdDetails.Enabled = false;
            this.chkShowGroupByRow.Visible = false;
            this.btnCancel.Visible = false;
            this.txtComments.Enabled = true;
            this.txtComments.ReadOnly = true;
        }

        /// <summary>
        /// Attached to the signed cell's Click by CaptureGridEvents, and only when the user has
        /// edit signing permission.
        /// </summary>
        private void ManageSignatures(object sender, System.EventArgs e)
        {
            string METHOD_NAME = "ManageSignatures";
            try
            {

                // The signed cell's value is cast to int, and a value of -1 opens nothing.
                if ((int)((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["signed"].Value != -1)
                {
                    object[] paramValues = new object[1];
                    // The signature manager receives one parameter: a health screen entity with
                    // subtype 0, keyed by the current row's test_id.
                    Tortara.Framework.WebAPI.Shared.SignableEntity objSignable = new Tortara.Framework.WebAPI.Shared.SignableEntity();
                    objSignable.SignatureObjectType = Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.HealthScreen;
                    objSignable.ObjectSubtypeId = 0;
                    objSignable.KeyId = Convert.ToInt32(((Xceed.Grid.DataRow)this.grdDetails.CurrentRow).Cells["test_id"].Value);
                    paramValues[0] = objSignable;

                    // The signature manager is opened by its type name through the SDI parent.
                    this.SdiParent.ShowDialogDoc
                        ("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0, paramValues);
                    // After the dialog, the patient refresh flag is set and the screen is
                    // reloaded, so the grid shows the state the signature manager left.
                    NeedsPatientRefresh = true;
                    RefreshScreen();
                }
            }
            catch (TortaraException exceptionInvalid)
            {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Unlike the button handlers, this rethrows, so the error goes to whatever raised
                // the cell click.
                throw exceptionInvalid;
            }
            catch (SqlException sqlexp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
            }
        }

        private void InitCellImageViewer() {
            string METHOD_NAME = "InitCellImageViewer";
            try {
                // Users with edit signing permission get the viewer built with edit support;
                // everyone else gets the plain signing viewer.
                if (_hasEditSigningPermission) {
                    cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewerWithEdit();
                }
                else {
                    cellImageViewer = Solsalio.Common.Forms.Common.InitSigningCellViewer();
                }
            }
            catch (TortaraException exceptionInvalid) {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exceptionInvalid;
            }
            catch (SqlException sqlexp) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp);
            }
            catch (Exception exp) {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
            }
        }

        protected void CaptureGridEvents()
        {
            string METHOD_NAME = "CaptureGridEvents()";
            try
            {
                // Handlers are set on the template's cells, the cells that grid data rows are
                // built from, not on rows already shown.
                foreach (DataCell dataCell in grdDetails.DataRowTemplate.Cells)
                {
                    if (dataCell.FieldName == "signed" && this._hasEditSigningPermission)
                    {
                        // Removing before adding keeps a single handler when this method runs more
                        // than once; removing a handler that isn't attached does nothing.
                        dataCell.Click -= new EventHandler(ManageSignatures);
                        dataCell.Click += new EventHandler(ManageSignatures);
                    }

                    // Double-clicking any cell runs btnEdit_Click, whose own checks decide whether
                    // editing starts.
                    dataCell.DoubleClick -= new EventHandler(btnEdit_Click);
                    dataCell.DoubleClick += new EventHandler(btnEdit_Click);
                }
            }
            catch (TortaraException exceptionInvalid)
            {
                exceptionInvalid.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exceptionInvalid;
            }
            catch (SqlException sqlexp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlexp);
            }
            catch (Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exp);
            }
        }
        #endregion

        #region Screening buttons and grid

        /// <summary>
        /// Fills the result combos: HIV, hepatitis C, pregnancy, TB and RPR from the health screen
        /// test results list, the COVID vaccine combo from the vaccine statuses.
        /// </summary>
        private void LoadListsAndCombos()
        {
            const string METHOD_NAME = "LoadListsAndCombos";
            try
            {
                // The five result combos share the test results code table; the COVID vaccine
                // combo uses the vaccine status table. Each bind gets its own new, empty item
                // collection.
                int resultsType = (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHealthScreenTestResultsTypes;
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboHIV, resultsType);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboHepC, resultsType);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboPregnancy, resultsType);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboTB, resultsType);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboRPR, resultsType);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboCovidVaccine, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctHealthScreenVaccineStatus);
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw netEx;
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Starts a new screening: the detail fields are emptied and unlocked, and the grid is
        /// held until Save or Cancel.
        /// </summary>
        private void btnNew_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnNew_Click";
            try
            {
                // Other handlers read the mode: grid selection changes are ignored outside
                // noneMode, and Add treats a new screening's results as having no list test id.
                currentMode = HealthScreen.modes.newMode;
                ClearDetails();
                // a new screening has no other results yet: the selected one's are not listed (nor saved) with it
                dsOtherResults.Tables[0].Rows.Clear();
                // Only the detail panel is unlocked. The grid is disabled, so the selection, and
                // with it currentRowNumber, stays put until Save or Cancel.
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);
                grdDetails.Enabled = false;
                SetButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Edits the selected screening (also on a double click in the grid): its fields are
        /// unlocked and the grid is held until Save or Cancel. Nothing happens without a selected
        /// screening or without edit permission.
        /// </summary>
        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnEdit_Click";
            try
            {
                // Editing needs rows, a selected row, edit permission and a screen outside chart
                // mode. A double click that fails any check does nothing.
                if (grdDetails.DataRows.Count == 0 || currentRowNumber < 0 || !mbHasEditPermission || this.IsChartMode)
                    return;

                // Unlike New, the fields are not cleared, so the selected screening's values and
                // other results stay for editing.
                currentMode = HealthScreen.modes.editMode;
                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);
                grdDetails.Enabled = false;
                SetButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Saves the new or edited screening. A required field left empty marks its label and
        /// shows the required note instead; the screen then stays in its mode.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnSave_Click";
            try
            {
                // Label colors are restored first, so marks from an earlier failed save don't
                // remain. ResetLabel then marks required empty fields in Firebrick, and its result
                // decides whether the required note shows.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, System.Drawing.Color.Empty);
                lblRequired.Visible = Tortara.Framework.Common.Forms.CommonMethods.ResetLabel(pnlDetails, System.Drawing.Color.Firebrick);
                if (lblRequired.Visible)
                    return;

                // If SaveData throws, the lines below are skipped, so the screen stays unlocked in
                // its mode and the grid stays disabled.
                SaveData(currentMode, currentRowNumber);

                Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);
                // Returning to noneMode lets grid selection changes update the details again.
                currentMode = HealthScreen.modes.noneMode;
                grdDetails.Enabled = true;
                SetButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Shows the screening selected in the grid: the bound fields follow the table's position,
        /// and height (stored in inches) and weight are written out as Cancel does.
        /// </summary>
        private void grdDetails_SelectedRowsChanged(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "grdDetails_SelectedRowsChanged";
            try
            {
                // Selection is ignored while loading, in new or edit mode, and when no row is
                // selected.
                if (isLoading || currentMode != HealthScreen.modes.noneMode || grdDetails.SelectedRows.Count == 0)
                    return;

                // IndexOf gives -1 for a row not among the data rows; the check below then skips
                // the field update.
                currentRowNumber = grdDetails.DataRows.IndexOf(grdDetails.SelectedRows[0]);
                // The index must also fit the table's rows, since it is used directly as the
                // binding position and row index.
                if (currentRowNumber > -1 && currentRowNumber < dsTestResults.Tables[0].Rows.Count)
                {
                    ((CurrencyManager)this.BindingContext[dsTestResults.Tables[0]]).Position = currentRowNumber;

                    string heightField = dsTestResults.Tables[0].Rows[currentRowNumber]["height"].ToString();
                    string weightField = dsTestResults.Tables[0].Rows[currentRowNumber]["weight"].ToString();
                    // Height is stored in inches and split for display, e.g. 70 gives Floor(70 /
                    // 12.0) = 5 ft and 70 % 12 = 10 in. A null field's text is empty, which leaves
                    // both boxes empty.
                    txtHeightFt.Text = heightField.Length > 0 ? Math.Floor(Convert.ToInt32(heightField) / 12.0).ToString() : "";
                    txtHeightIn.Text = heightField.Length > 0 ? (Convert.ToInt32(heightField) % 12).ToString() : "";
                    txtWeight.Text = weightField.Length > 0 ? Convert.ToInt32(weightField).ToString() : "";
                    // BMI is recalculated from the fields just written, so txtBMI follows the
                    // selected screening.
                    BMI_Leave(sender, e);
                    InitDetailGrid();
                }
                // Button state is updated even when the index check failed.
                SetButtonState();
            }
            catch (TortaraException netEx)
            {
                netEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(netEx);
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Keeps the other results grid's selection on the row at the binding's position.
        /// </summary>
        private void cmOther_PositionChanged(object sender, System.EventArgs e)
        {
            // The position is -1 when the binding has no rows, and it is checked against the
            // grid's rows before indexing. Clearing first leaves just the one row selected.
            if (cmOther.Position > -1 && cmOther.Position < grdOtherResults.DataRows.Count)
            {
                grdOtherResults.SelectedRows.Clear();
                grdOtherResults.SelectedRows.Add(grdOtherResults.DataRows[cmOther.Position]);
            }
        }
        #endregion

    }
}
