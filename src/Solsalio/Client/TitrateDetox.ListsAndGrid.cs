/*
 * Fills this form's lookup combos, prepares the schedule grid's columns, and resets the form's
 * inputs, all driven by the mode held in iTitrateDetoxValue (titrate, financial, reverse
 * financial, or template). LoadListsAndCombos loads the titrate types and templates into the
 * shared dsTitrateType and dsTemplates, binds the doctor, type and template combos, and ends by
 * calling ChangedScheduleType. LoadTemplateCombo re-runs only the template lookup, using the
 * starting doses typed on the form. ChangedScheduleType switches which inputs are enabled based on
 * the fixed/custom schedule radios, and ClearControls empties the grid through ClearGrid before
 * resetting every field. Each method records its class and method name on any exception before
 * passing it on.
 */
using Solsalio.Client.Pump;
using Solsalio.Controls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Shared;
using System;
using System.Data;
using System.Data.Common;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xceed.Grid;
using DataRow = System.Data.DataRow;
using Xceed.Utils.Collections;

namespace Solsalio.Client
{
    public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
    {
        private void LoadListsAndCombos()
        {
            // Recorded in the exception's call stack, or in the wrapping TortaraException, when
            // anything below fails.
            string METHOD_NAME = "LoadListsAndCombos()";
            try
            {
                // Set for the duration of loading and cleared only after ChangedScheduleType has
                // run at the end of the try block.
                bIsLoading = true;
                // Task.Run followed by .Result blocks this thread until the service returns; a
                // failure then surfaces as an AggregateException, which the general catch wraps.
                dsTitrateType = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("ord_retrieve_titrate_order_types_p", true)).Result;
                dsTemplates = new DataSet();
                // Keeps the full, unfiltered template list in the shared dsTemplates; the per-mode
                // lookups below bind their own filtered results to the template combo instead.
                dsTemplates = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("titrate_detox_templates_retrieve_p", true)).Result;
                CommonMethods.FillBoundComboNoSorting(cboDoctor, MainSDIForm.Server, "rx_doctor_info_clinic_only_retrieve_p", "name", "doctor_id", false);
                DataTable dt = (DataTable)cboDoctor.DataSource;
                // Adds a blank choice at the top of the doctor list, with id 0 and empty text. It
                // relies on the procedure returning the numeric id as the first column and the
                // display text as the second.
                DataRow dr = dt.NewRow();
                dr.BeginEdit();
                dr[0] = 0;
                dr[1] = "";
                dr.EndEdit();
                dt.Rows.InsertAt(dr, 0);
                // After the blank row is inserted, a count above one means at least one real
                // doctor exists. For example, three doctors give four items, and index 1 selects
                // the first real doctor rather than the blank row.
                if (cboDoctor.Items.Count > 1)
                {
                    cboDoctor.SelectedIndex = 1;
                }
                // In titrate and financial detox modes, templates are matched against the dose
                // amounts already on the order.
                if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox)
                {
                    if (titrateorder.doseInfo != null)
                    {
                        DataSet dsT = new DataSet();
                        // Looks up templates using the order's four doses and dose type. The last
                        // argument is null here, whereas the reverse financial branch passes the
                        // taper-withdrawal template type.
                        dsT = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("titrate_detox_templates_retrieve_p", false,
                            titrateorder.doseInfo.dblDose1,
                            titrateorder.doseInfo.dblDose2,
                            titrateorder.doseInfo.dblDose3,
                            titrateorder.doseInfo.dblDose4,
                            titrateorder.doseInfo.iDoseType,
                            null)).Result;
                        // When no template matches, the label is hidden and the template combo
                        // keeps whatever it was bound to before.
                        if (dsT.Tables[0].Rows.Count > 0)
                        {
                            lblTemplateType.Visible = true;
                            cboTitrateDetoxTemplate.DisplayMember = "description";
                            cboTitrateDetoxTemplate.ValueMember = "id";
                            cboTitrateDetoxTemplate.DataSource = dsT.Tables[0];
                            // Starts with nothing selected, so the user must choose a template.
                            cboTitrateDetoxTemplate.SelectedIndex = -1;
                        }
                        else
                        {
                            lblTemplateType.Visible = false;
                        }
                        // With matching doses, the up/down type combo is bound to every titrate
                        // type, just as in the branch with no dose info below.
                        cboTitrateUpDownType.DisplayMember = "description";
                        cboTitrateUpDownType.ValueMember = "id";
                        cboTitrateUpDownType.DataSource = dsTitrateType.Tables[0];
                        cboTitrateUpDownType.SelectedIndex = -1;
                    }
                    else
                    {
                        cboTitrateUpDownType.DisplayMember = "description";
                        cboTitrateUpDownType.ValueMember = "id";
                        cboTitrateUpDownType.DataSource = dsTitrateType.Tables[0];
                        cboTitrateUpDownType.SelectedIndex = -1;
                    }
                }
                else if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                {
                    // Reverse financial detox mode offers only one type. The filter is built as
                    // "id=" followed by the integer value of TaperWithdrawalTemplateOnly.
                    dvTemplateTypes = new DataView(dsTitrateType.Tables[0]);
                    dvTemplateTypes.RowFilter = "id=" + ((int)TemplateTypes.TaperWithdrawalTemplateOnly).ToString();
                    cboTitrateUpDownType.DisplayMember = "description";
                    cboTitrateUpDownType.ValueMember = "id";
                    cboTitrateUpDownType.DataSource = dvTemplateTypes;
                    cboTitrateUpDownType.SelectedIndex = -1;
                    // The template lookup runs only when the order has dose info; otherwise the
                    // template combo is left untouched.
                    if (titrateorder.doseInfo != null)
                    {
                        DataSet dsT = new DataSet();
                        // Passes the taper-withdrawal type as the last argument, so only templates
                        // of that type that match the order's doses come back.
                        dsT = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("titrate_detox_templates_retrieve_p", false,
                            titrateorder.doseInfo.dblDose1,
                            titrateorder.doseInfo.dblDose2,
                            titrateorder.doseInfo.dblDose3,
                            titrateorder.doseInfo.dblDose4,
                            titrateorder.doseInfo.iDoseType,
                            (int)(TemplateTypes.TaperWithdrawalTemplateOnly))).Result;
                        if (dsT.Tables[0].Rows.Count > 0)
                        {
                            lblTemplateType.Visible = true;
                            cboTitrateDetoxTemplate.DisplayMember = "description";
                            cboTitrateDetoxTemplate.ValueMember = "id";
                            cboTitrateDetoxTemplate.DataSource = dsT.Tables[0];
                            cboTitrateDetoxTemplate.SelectedIndex = -1;
                        }
                        else
                        {
                            lblTemplateType.Visible = false;
                        }
                    }
                }
                else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    // Template mode lists every template instead of matching them against doses.
                    CommonMethods.FillBoundCombo(cboTitrateDetoxTemplate, MainSDIForm.Server, "titrate_detox_templates_retrieve_p", "description", "id", true);
                    dvTemplateTypes = new DataView(dsTitrateType.Tables[0]);
                    // Keeps only types that titrate in exactly one direction. A row with
                    // titrate_up=1 and titrate_down=0 stays; one with both flags 1, or both 0, is
                    // dropped.
                    dvTemplateTypes.RowFilter = "(((titrate_up=1) and (titrate_down=0)) or ((titrate_up=0) and (titrate_down=1)))";
                    cboTitrateUpDownType.DisplayMember = "description";
                    cboTitrateUpDownType.ValueMember = "id";
                    cboTitrateUpDownType.DataSource = dvTemplateTypes;
                    cboTitrateUpDownType.SelectedIndex = -1;
                }
                // Applies the enabled state that matches the current schedule radio, now that the
                // combos are bound.
                ChangedScheduleType();
                bIsLoading = false;
            }
            catch (TortaraException ne)
            {
                // Adds this method to the exception's call stack and rethrows it, so the stack
                // lists each method it passed through.
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                // SQL and other errors are wrapped in a TortaraException carrying this class and
                // method name, giving callers one exception type to handle.
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        private void LoadTemplateCombo()
        {
            // Unlike the other methods here, this name is recorded without parentheses.
            string METHOD_NAME = "LoadTemplateCombo";
            try
            {
                // Reloads the unfiltered template list into dsTemplates each time the template
                // combo is rebuilt.
                dsTemplates = new DataSet();
                dsTemplates = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("titrate_detox_templates_retrieve_p", true)).Result;
                double startingDose1 = 0, startingDose2 = 0, startingDose3 = 0, startingDose4 = 0;
                if (txtStartingDose1.Text.Length > 0)
                {
                    startingDose1 = Convert.ToDouble(txtStartingDose1.Text);
                }
                if (txtStartingDose2.Text.Length > 0)
                {
                    startingDose2 = Convert.ToDouble(txtStartingDose2.Text);
                }
                if (txtStartingDose3.Text.Length > 0)
                {
                    startingDose3 = Convert.ToDouble(txtStartingDose3.Text);
                }
                if (txtStartingDose4.Text.Length > 0)
                {
                    startingDose4 = Convert.ToDouble(txtStartingDose4.Text);
                }
                // Same template matching as LoadListsAndCombos, but the four doses come from the
                // text boxes rather than the order. The dose type still comes from
                // titrateorder.doseInfo, so nothing is looked up when doseInfo is null.
                if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox)
                {
                    if (titrateorder.doseInfo != null)
                    {
                        DataSet dsT = new DataSet();
                        dsT = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("titrate_detox_templates_retrieve_p", false,
                            startingDose1,
                            startingDose2,
                            startingDose3,
                            startingDose4,
                            titrateorder.doseInfo.iDoseType,
                            null)).Result;
                        // No match hides the label and leaves the template combo's previous
                        // binding in place.
                        if (dsT.Tables[0].Rows.Count > 0)
                        {
                            lblTemplateType.Visible = true;
                            cboTitrateDetoxTemplate.DisplayMember = "description";
                            cboTitrateDetoxTemplate.ValueMember = "id";
                            cboTitrateDetoxTemplate.DataSource = dsT.Tables[0];
                            cboTitrateDetoxTemplate.SelectedIndex = -1;
                        }
                        else
                        {
                            lblTemplateType.Visible = false;
                        }
                    }
                }
                else if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                {
                    // Uses the typed doses with the taper-withdrawal template type as the filter.
                    if (titrateorder.doseInfo != null)
                    {
                        DataSet dsT = new DataSet();
                        dsT = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("titrate_detox_templates_retrieve_p", false,
                            startingDose1,
                            startingDose2,
                            startingDose3,
                            startingDose4,
                            titrateorder.doseInfo.iDoseType,
                            (int)(TemplateTypes.TaperWithdrawalTemplateOnly))).Result;
                        if (dsT.Tables[0].Rows.Count > 0)
                        {
                            lblTemplateType.Visible = true;
                            cboTitrateDetoxTemplate.DisplayMember = "description";
                            cboTitrateDetoxTemplate.ValueMember = "id";
                            cboTitrateDetoxTemplate.DataSource = dsT.Tables[0];
                            cboTitrateDetoxTemplate.SelectedIndex = -1;
                        }
                        else
                        {
                            lblTemplateType.Visible = false;
                        }
                    }
                }
                else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    // Template mode ignores the typed doses and reloads every template. The
                    // up/down type combo is never rebound by this method.
                    CommonMethods.FillBoundCombo(cboTitrateDetoxTemplate, MainSDIForm.Server, "titrate_detox_templates_retrieve_p", "description", "id", true);
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void ChangedScheduleType()
        {
            string METHOD_NAME = "ChangedScheduleType()";
            try
            {
                // Fixed schedule: the start date, amount/percentage choice, starting doses,
                // change-by amounts, stop values, apply-changes box and Generate are enabled. The
                // custom change-on inputs and Add are disabled.
                if (radFixedSchedule.Checked == true)
                {
                    txtCDoseBy1.Enabled = false; txtCDoseBy2.Enabled = false; txtCDoseBy3.Enabled = false; txtCDoseBy4.Enabled = false; dteChangeDoseBy.Enabled = false;
                    btnAdd.Enabled = false;
                    dteFixedScheduleStart.Enabled = true; radFixedAmount.Enabled = true; radFixedPercentage.Enabled = true;
                    txtStartingDose1.Enabled = true; txtStartingDose2.Enabled = true; txtStartingDose3.Enabled = true; txtStartingDose4.Enabled = true;
                    txtFChangeBy1.Enabled = true; txtFChangeBy2.Enabled = true; txtFChangeBy3.Enabled = true; txtFChangeBy4.Enabled = true;
                    txtStop1.Enabled = true; txtStop2.Enabled = true; txtStop3.Enabled = true; txtStop4.Enabled = true;
                    txtApplyChanges.Enabled = true;
                    lblDaysRemaining.Text = "";
                    btnGenerate.Enabled = true;
                }
                else if (radCustomSchedule.Checked == true)
                {
                    // Custom schedule is the exact inverse of the fixed branch: only the change-on
                    // doses, their date and Add stay usable.
                    txtCDoseBy1.Enabled = true; txtCDoseBy2.Enabled = true; txtCDoseBy3.Enabled = true; txtCDoseBy4.Enabled = true;
                    dteChangeDoseBy.Enabled = true;
                    btnAdd.Enabled = true;
                    dteFixedScheduleStart.Enabled = false; radFixedAmount.Enabled = false; radFixedPercentage.Enabled = false;
                    txtStartingDose1.Enabled = false; txtStartingDose2.Enabled = false; txtStartingDose3.Enabled = false; txtStartingDose4.Enabled = false;
                    txtFChangeBy1.Enabled = false; txtFChangeBy2.Enabled = false; txtFChangeBy3.Enabled = false; txtFChangeBy4.Enabled = false;
                    txtStop1.Enabled = false; txtStop2.Enabled = false; txtStop3.Enabled = false; txtStop4.Enabled = false;
                    txtApplyChanges.Enabled = false;
                    lblDaysRemaining.Text = "";
                    btnGenerate.Enabled = false;
                }
                else //anything else
                {
                    // With neither radio checked, the radios themselves are disabled as well.
                    // Nothing in this method re-enables them once this happens.
                    radFixedSchedule.Enabled = false;
                    radCustomSchedule.Enabled = false;
                    txtCDoseBy1.Enabled = false; txtCDoseBy2.Enabled = false; txtCDoseBy3.Enabled = false; txtCDoseBy4.Enabled = false;
                    dteChangeDoseBy.Enabled = false;
                    btnAdd.Enabled = false;
                    // Starting doses are disabled here only in template mode; in the other modes
                    // their current enabled state is kept.
                    if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                    {
                        txtStartingDose1.Enabled = false; txtStartingDose2.Enabled = false; txtStartingDose3.Enabled = false; txtStartingDose4.Enabled = false;
                    }
                    dteFixedScheduleStart.Enabled = false; radFixedAmount.Enabled = false; radFixedPercentage.Enabled = false;
                    txtFChangeBy1.Enabled = false; txtFChangeBy2.Enabled = false; txtFChangeBy3.Enabled = false; txtFChangeBy4.Enabled = false;
                    txtStop1.Enabled = false; txtStop2.Enabled = false; txtStop3.Enabled = false; txtStop4.Enabled = false;
                    txtApplyChanges.Enabled = false;
                    lblDaysRemaining.Text = "";
                    btnGenerate.Enabled = false;
                }

            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public void InitGrid()
        {
            string METHOD_NAME = "InitGrid()";
            try
            {
                // BeginInit and EndInit wrap the column setup so the grid applies all the changes
                // together.
                grdTDSchedule.BeginInit();
                // The gridColumns values used below must match this order of adding: status,
                // change_on, dose1 through dose4, then dtlID. Each call adds another set of
                // columns, so the grid must not already have them.
                grdTDSchedule.Columns.Add(new Column("status"));
                grdTDSchedule.Columns.Add(new Column("change_on", typeof(System.DateTime)));
                grdTDSchedule.Columns.Add(new Column("dose1"));
                grdTDSchedule.Columns.Add(new Column("dose2"));
                grdTDSchedule.Columns.Add(new Column("dose3"));
                grdTDSchedule.Columns.Add(new Column("dose4"));
                grdTDSchedule.Columns.Add(new Column("dtlID"));

                // The detail id is kept in the grid but hidden from the user.
                grdTDSchedule.Columns[(int)gridColumns.colDtlId].Visible = false;
                grdTDSchedule.Columns[(int)gridColumns.colDtlId].Title = "ID";
                grdTDSchedule.Columns[(int)gridColumns.colDtlId].VisibleIndex = 0;
                grdTDSchedule.Columns[(int)gridColumns.colDtlId].Width = 50;

                grdTDSchedule.Columns[(int)gridColumns.colStatus].Visible = true;
                grdTDSchedule.Columns[(int)gridColumns.colStatus].Title = "Status";
                // VisibleIndex values set the left-to-right order: status, change date, then doses
                // 1 to 4.
                grdTDSchedule.Columns[(int)gridColumns.colStatus].VisibleIndex = 2;
                grdTDSchedule.Columns[(int)gridColumns.colStatus].Width = 50;

                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].Visible = true;
                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].Title = "Change On";
                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].VisibleIndex = 3;
                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].Width = 78;
                // Sorting change_on in descending order shows the latest change first.
                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].SortDirection = Xceed.Grid.SortDirection.Descending;
                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].FormatProvider = CultureInfo.CurrentCulture.DateTimeFormat;
                // "d" is the short-date pattern of the current culture, so the date shows without
                // a time.
                grdTDSchedule.Columns[(int)gridColumns.colChangeOn].FormatSpecifier = "d";

                grdTDSchedule.Columns[(int)gridColumns.colDose1].Visible = true;
                grdTDSchedule.Columns[(int)gridColumns.colDose1].Title = "Dose 1";
                grdTDSchedule.Columns[(int)gridColumns.colDose1].VisibleIndex = 4;
                grdTDSchedule.Columns[(int)gridColumns.colDose1].Width = 44;

                grdTDSchedule.Columns[(int)gridColumns.colDose2].Visible = true;
                grdTDSchedule.Columns[(int)gridColumns.colDose2].Title = "Dose 2";
                grdTDSchedule.Columns[(int)gridColumns.colDose2].VisibleIndex = 5;
                grdTDSchedule.Columns[(int)gridColumns.colDose2].Width = 44;

                grdTDSchedule.Columns[(int)gridColumns.colDose3].Visible = true;
                grdTDSchedule.Columns[(int)gridColumns.colDose3].Title = "Dose 3";
                grdTDSchedule.Columns[(int)gridColumns.colDose3].VisibleIndex = 6;
                grdTDSchedule.Columns[(int)gridColumns.colDose3].Width = 44;

                grdTDSchedule.Columns[(int)gridColumns.colDose4].Visible = true;
                grdTDSchedule.Columns[(int)gridColumns.colDose4].Title = "Dose 4";
                grdTDSchedule.Columns[(int)gridColumns.colDose4].VisibleIndex = 7;
                grdTDSchedule.Columns[(int)gridColumns.colDose4].Width = 44;

                grdTDSchedule.EndInit();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void ClearControls()
        {
            string METHOD_NAME = "ClearControls()";
            try
            {
                // The grid is cleared first, so the row count checked further down reflects
                // whatever rows remain after clearing.
                ClearGrid();
                lblCurrentDoseAmount.Text = "Current Dose Amounts (mgs):";
                // In these three modes the type choice is only cleared, while template mode
                // disables the combo further below.
                if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox ||
                    iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox)
                {
                    cboTitrateUpDownType.SelectedIndex = -1;
                }
                cboTitrateUpDownType.Enabled = true;
                cboTitrateDetoxTemplate.Enabled = true;
                // The start date is set to today and then nulled further below; only the reverse
                // financial detox branch sets today's date again after that.
                dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
                txtFChangeBy1.Text = "";
                txtFChangeBy2.Text = "";
                txtFChangeBy3.Text = "";
                txtFChangeBy4.Text = "";
                txtStop1.Text = "";
                txtStop2.Text = "";
                txtStop3.Text = "";
                txtStop4.Text = "";
                txtCDoseBy1.Text = "";
                txtCDoseBy2.Text = "";
                txtCDoseBy3.Text = "";
                txtCDoseBy4.Text = "";
                txtStartingDose1.Text = "";
                txtStartingDose2.Text = "";
                txtStartingDose3.Text = "";
                txtStartingDose4.Text = "";
                txtApplyChanges.Text = "";
                lblDaysRemaining.Text = "";
                lblDaysRemainingTotal.Text = "";
                dteFixedScheduleStart.IsNullDate = true;
                dteChangeDoseBy.IsNullDate = true;
                chkShowPast.Checked = false;
                // Generation counters and the tracked maximum date go back to their starting
                // values.
                iGenerationCount = 0;
                iTotalDaysRunning = 0;
                dteCurrentMaxDate = "";
                btnHoldRestart.Visible = false;
                btnSaveSchedule.Enabled = false;
                // Both schedule radios are unchecked. ChangedScheduleType is not called here.
                radCustomSchedule.Checked = false;
                radFixedSchedule.Checked = false;
                // Delete All is enabled only if rows remain and the user's security access grants
                // delete permission on the Client module for this form's security object.
                if (grdTDSchedule.DataRows.Count > 0)
                {
                    if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(
                        (short)SecurityModules.Client, this.SecurityObjectID) == true)
                        btnDeleteAll.Enabled = true;
                    else
                        btnDeleteAll.Enabled = false;
                }
                else
                {
                    btnDeleteAll.Enabled = false;
                }
                btnDelete.Enabled = false;
                // Template mode also clears the template dose type, the template type and the four
                // starting amounts, and gives the order a new, empty detail collection.
                if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    iTemplateDoseTypeID = 0;
                    iTitrateDetoxTemplateTypes = 0;
                    cboTitrateUpDownType.Enabled = false;
                    dblStartingDoseAmount1 = 0; dblStartingDoseAmount2 = 0; dblStartingDoseAmount3 = 0; dblStartingDoseAmount4 = 0;
                    titrateorder.titrateDetoxDtlOrderCollection = new TitrateDetoxDtlOrderCollection();
                }
                else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                {
                    dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
                }
                grpReasonNotes.Enabled = true;
                txtReason.Enabled = true;
                cboDoctor.Enabled = true;
                txtReason.Text = "";
                // Clears the doctor choice by setting a selected value of -1; the blank row
                // inserted during loading has id 0.
                cboDoctor.SelectedValue = -1;
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void ClearGrid()
        {
            string METHOD_NAME = "ClearGrid()";
            try
            {
                // Clearing a grid whose row collection is missing is treated as a no-op. A
                // NullReferenceException is swallowed here, while any other exception is wrapped
                // by the outer handlers.
                try
                {
                    if (grdTDSchedule.DataRows != null)
                        grdTDSchedule.DataRows.Clear();
                }
                catch (NullReferenceException)
                { }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ne;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}
