/*
 * Handles the button, combo box, radio button, date and text box events of the titrate/detox form,
 * mostly by passing the work to helper methods of the same partial class. Every handler records
 * its own name in stdMethodName and runs its work in a try block: a TortaraException gets this
 * class and method pushed onto its call stack, while a SqlException or any other exception is
 * wrapped in a new TortaraException, and all of them are shown through Error.Show. The helpers
 * ValidateClinicLevelMaxDose and sumStops rethrow instead of showing, so their errors reach the
 * user through btnGenerate_Click's handlers. Generation is gated by a chain of checks that share
 * one bContinue flag. Many of the handlers end by calling CalcTitrateDaysRemaining so the
 * days-remaining figure follows the edited inputs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Microsoft.Data.SqlClient;
using Janus.Windows.GridEX;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class TitrateDetox : MethCenteredSDIChildDoc
    {
        /// <summary>
        /// Adds one custom schedule item, then locks the template combo. Among the handlers here,
        /// btnDeleteAll_Click (outside template mode) and btnClose_Click are the ones that
        /// re-enable it.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The name is passed to CallStack.Push or the TortaraException constructor so the
            // shown error identifies where it was caught; every handler below follows the same
            // three-catch pattern.
            string stdMethodName = "btnAdd_Click()";
            try
            {
                AddCustomScheduleItem();
                // This is only reached when AddCustomScheduleItem returns normally, so a failed
                // add leaves the combo enabled.
                cboTitrateDetoxTemplate.Enabled = false;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        /// <summary>
        /// Acts in one of three ways. In the close state it closes the form. In the titrate/detox
        /// or financial modes it cancels edits but keeps the form open. In template mode it cancels
        /// edits and removes the last template row. Any other combination of state and mode does
        /// nothing.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string stdMethodName = "btnClose_Click()";
            try
            {
                // iCloseState is set back to enuClose by both cancel branches below, so a second
                // click after a cancel takes this branch and closes the form.
                if (iCloseState == (int)CloseButtonState.enuClose)
                {
                    if (this.Tag != null)
                    {
                        // A non-null Tag is passed as a string to the Close overload; without a
                        // Tag the parent form is closed with a Cancel result instead.
                        this.Close(this.Tag.ToString());
                    }
                    else
                    {
                        ParentForm.DialogResult = DialogResult.Cancel;
                        ParentForm.Close();
                    }
                }
                else if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || TitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox || TitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                {
                    // cancel changes - don't close form
                    bIsLoading = true;

                    // bIsLoading is true while the combos are reset and is cleared again before
                    // ClearControls runs, so ClearControls sees bIsLoading as false. Setting
                    // SelectedIndex to -1 raises cboTitrateUpDownType_SelectedIndexChanged when
                    // the index actually changes.
                    cboTitrateDetoxTemplate.SelectedValue = -1;
                    cboTitrateDetoxTemplate.Enabled = true;
                    cboTitrateUpDownType.Enabled = true;
                    cboTitrateUpDownType.SelectedIndex = -1;

                    // The button text and iCloseState are reset together; they must stay in step,
                    // since iCloseState alone decides whether the next click closes the form.
                    btnClose.Text = "Close";

                    iCloseState = (int)CloseButtonState.enuClose;
                    bIsLoading = false;

                    ClearControls();

                    // Replaces the order's detail collection with a new empty one, so the schedule
                    // rows built so far are dropped from titrateorder rather than being cleared in
                    // place.
                    TitrateDetoxDtlOrderCollection titrateDetoxDtlOrderCollection = new TitrateDetoxDtlOrderCollection();
                    titrateorder.titrateDetoxDtlOrderCollection = titrateDetoxDtlOrderCollection;
                }
                else if (TitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    // cancel changes - don't close form
                    bIsLoading = true;

                    // The template list is reloaded from the titrate_detox_templates_retrieve_p
                    // stored procedure, with description as the display member and id as the
                    // value, before the selection is cleared.
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboTitrateDetoxTemplate, MainSDIForm.Server, "titrate_detox_templates_retrieve_p", "description", "id", true);
                    cboTitrateDetoxTemplate.SelectedValue = -1;
                    cboTitrateDetoxTemplate.Enabled = true;
                    cboTitrateUpDownType.SelectedIndex = -1;

                    btnAddEditTemplate.Enabled = true;

                    btnClose.Text = "Close";
                    iCloseState = (int)CloseButtonState.enuClose;
                    bIsLoading = false;

                    ClearControls();

                    // Removes the last row of the first table in dsTemplates. If that table is
                    // empty the index becomes -1 and the exception is reported by the catch blocks
                    // below, after the controls above have already been reset.
                    DataRow dr = dsTemplates.Tables[0].Rows[dsTemplates.Tables[0].Rows.Count - 1];
                    dsTemplates.Tables[0].Rows.Remove(dr);
                    // The template name and dose type id are reset to empty and zero together with
                    // the row removal.
                    this.sTemplateName = "";
                    this.iTemplateDoseTypeID = 0;
                }

            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            string stdMethodName = "btnDelete_Click()";
            try
            {
                // Errors from DeleteItem are shown to the user and leave the rest of the form
                // unchanged.
                DeleteItem();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        /// <summary>
        /// Removes all schedule items and hides the edit-detail button. Outside template mode it
        /// also returns the template combo to an editable add state.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            string stdMethodName = "btnDeleteAll_Click()";
            try
            {
                DeleteAll();
                btnEditDetail.Visible = false;

                // In template mode the combo and template status are left as they were, so only
                // the non-template modes go back to enuAdd.
                if (iTitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    cboTitrateDetoxTemplate.Enabled = true;
                    iTitrateDetoxTemplateStatus = (int)TitrateDetoxTemplateStatus.enuAdd;
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        /// <summary>
        /// Checks run in order: preference rule, then clinic maximum dose, then, for mode 1 only,
        /// the date prompts. The date prompts are shown only while bContinue is still true, so
        /// answering Yes cannot override a failure from the earlier checks.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            // Each check only runs, or only matters, while bContinue is still true. The
            // missing-start-date message is the exception: it is shown whenever a last dose exists
            // and no start date is set, even after an earlier check has failed.
            string stdMethodName = "btnGenerate_Click()";
            try
            {
                bool bContinue = ValidateChangeByPreference();
                if (bContinue)
                {
                    bContinue = ValidateClinicLevelMaxDose();
                }
                if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox)
                {
                    if (dteFixedScheduleStart.BindableValue != DBNull.Value)
                    {
                        // Today's date is turned into a short date string and parsed back, which
                        // gives midnight today. A start date of yesterday is earlier and prompts;
                        // a start date of today, even at 00:00, is not earlier and does not prompt
                        // here.
                        if (bContinue && Convert.ToDateTime(Convert.ToDateTime(dteFixedScheduleStart.BindableValue)) < Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                        {
                            if (MessageBox.Show("Warning, You have selected a start date that is in the past. Do you wish to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                bContinue = true;
                            else
                                bContinue = false;
                        }
                    }
                    // An empty dose date string means no last dose is recorded, and then neither
                    // the dosed-today prompt nor the start-date requirement applies.
                    if (titrateorder.doseInfo.oLastDose.dteDoseDate != "")
                    {
                        DateTime dteLastDose = Convert.ToDateTime(titrateorder.doseInfo.oLastDose.dteDoseDate);
                        if (dteFixedScheduleStart.BindableValue != DBNull.Value)
                        {
                            // The last dose and now are compared as short date strings, so any
                            // time of day on the same calendar date counts as dosed today.
                            if (dteLastDose.ToShortDateString() == DateTime.Now.ToShortDateString())
                            {
                                // This comparison uses <=, so a start date of today also prompts.
                                // For example, a last dose this morning with a start date of today
                                // asks the question, while a start date of tomorrow does not.
                                if (bContinue && Convert.ToDateTime(Convert.ToDateTime(dteFixedScheduleStart.BindableValue).ToShortDateString()) <= Convert.ToDateTime(DateTime.Now.ToShortDateString()))
                                {
                                    if (MessageBox.Show("Warning, this patient has already dosed today. Entering a schedule to start on this date may cause a larger first dose change that you expect. Do you wish to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                                        bContinue = true;
                                    else
                                        bContinue = false;
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show("You must enter a start date to generate this schedule", "Please enter a start date.");
                            bContinue = false;
                        }
                    }
                }
                if (bContinue)
                {
                    // Generation only runs once every check has passed. Afterwards the template
                    // combo is locked, and focus moves to the save button or to the first
                    // change-by box depending on _goToSave.
                    ProcessTitrateGeneration(true);

                    cboTitrateDetoxTemplate.Enabled = false;
                    if (_goToSave)
                    {
                        btnSaveSchedule.Focus();
                    }
                    else
                    {
                        txtCDoseBy1.Focus();
                    }
                }
                // In template mode this enables Delete All even when generation was skipped. The
                // days-remaining recalculation below runs whether or not generation ran.
                if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                    btnDeleteAll.Enabled = true;

                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }
        /// <summary>
        /// Returns false and shows a warning only when an order with dose info exists, the form is
        /// not in template mode, a positive maximum dose is set, and the stop fields add up to more
        /// than that maximum. In every other case it returns true.
        /// </summary>
        private bool ValidateClinicLevelMaxDose()
        {
            string stdMethodName = "ValidateClinicLevelMaxDose";
            try
            {
                bool isValid = true;
                if (titrateorder != null && iTitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate && titrateorder.doseInfo != null)
                {
                    // A maximum of zero or less turns this check off. For example, a maximum of
                    // 100 with stops adding up to 120 shows the warning, while stops adding up to
                    // exactly 100 pass.
                    if (titrateorder.doseInfo.dblMaxDose > 0)
                    {
                        if (titrateorder.doseInfo.dblMaxDose < sumStops())
                        {
                            MessageBox.Show("Warning this schedule will put the patients maximum dose above what is allowed by dosing information for this patient. \nIf you wish the patients dose to go above " + titrateorder.doseInfo.dblMaxDose.ToString() + "mgs. you must first edit the patients dose information.", "Warning");
                            return false;
                        }
                    }
                }
                MainSDIForm.appObject.Preferences.GetDoublePreference("MaxAllowedDose");
                return isValid;

            }
            catch (TortaraException nEx)
            {
                // Unlike the event handlers, this rethrows instead of showing the error, so the
                // caller's catch blocks report it and generation stops.
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, stdMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stdMethodName, ex);
            }
        }
        /// <summary>
        /// Adds up the numbers in the four stop text boxes; an empty box adds nothing. For example,
        /// 10, empty, 5 and 2.5 give 17.5.
        /// </summary>
        private double sumStops()
        {
            string stdMethodName = "sumStops";
            try
            {
                double dblResult = 0;
                if (txtStop1.Text.Length > 0)
                {
                    dblResult += Convert.ToDouble(txtStop1.Text);
                }
                if (txtStop2.Text.Length > 0)
                {
                    dblResult += Convert.ToDouble(txtStop2.Text);
                }
                if (txtStop3.Text.Length > 0)
                {
                    dblResult += Convert.ToDouble(txtStop3.Text);
                }
                if (txtStop4.Text.Length > 0)
                {
                    dblResult += Convert.ToDouble(txtStop4.Text);
                }
                // With all four boxes empty the result is 0. That value can never exceed a
                // positive maximum dose.
                return dblResult;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, stdMethodName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, stdMethodName, ex);
            }

        }
        private void btnHoldRestart_Click(object sender, EventArgs e)
        {
            string stdMethodName = "btnHoldRestart_Click()";
            try
            {
                // Errors from HoldRestart are shown to the user and leave the form open.
                HoldRestart();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void btnSaveSchedule_Click(object sender, EventArgs e)
        {
            string stdMethodName = "btnSaveSchedule_Click()";
            try
            {
                // Any failure while saving is shown through Error.Show and leaves the form open
                // with its current values, so the user can correct them and save again.
                SaveTitrateInformation();

            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void cboTitrateUpDownType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string stdMethodName = "cboTitrateUpDownType_SelectedIndexChanged()";
            try
            {
                // This also runs when btnClose_Click resets SelectedIndex to -1. In that case
                // bIsLoading is true for the whole call.
                TitrateUpDownSelectedIndexChange();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void chkShowPast_CheckedChanged(object sender, EventArgs e)
        {
            string stdMethodName = "chkShowPast_CheckedChanged()";
            try
            {
                // The past-rows filter is applied first and the days-remaining figure is
                // recomputed after it; if ShowPastChecked throws, the recalculation is skipped.
                ShowPastChecked();
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void dteFixedScheduleStart_Click(object sender, EventArgs e)
        {
            string stdMethodName = "dteFixedScheduleStart_Click()";
            try
            {
                // The value is recalculated on a click as well as on a value change, so clicking
                // the date control without changing it still refreshes the figure.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void dteFixedScheduleStart_ValueChanged(object sender, EventArgs e)
        {
            string stdMethodName = "dteFixedScheduleStart_ValueChanged()";
            try
            {
                // Every change to the fixed-schedule start date, from the user or from code,
                // recomputes the days remaining.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void radCustomSchedule_CheckedChanged(object sender, EventArgs e)
        {
            string stdMethodName = "radCustomSchedule_CheckedChanged()";
            try
            {
                // The days-remaining figure is recomputed after ChangedScheduleType returns, and
                // is not recomputed if that call throws.
                ChangedScheduleType();
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void radFixedAmount_CheckedChanged(object sender, EventArgs e)
        {
            string stdMethodName = "radFixedAmount_CheckedChanged()";
            try
            {
                // If this button and the percentage button share a container, switching between
                // them raises CheckedChanged on both, so radTypeChange runs once for each.
                radTypeChange();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void radFixedPercentage_CheckedChanged(object sender, EventArgs e)
        {
            string stdMethodName = "radFixedPercentage_CheckedChanged()";
            try
            {
                // Shares radTypeChange with the fixed-amount button; unlike the schedule-type
                // buttons, neither of them recomputes the days remaining here.
                radTypeChange();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void radFixedSchedule_CheckedChanged(object sender, EventArgs e)
        {
            string stdMethodName = "radFixedSchedule_CheckedChanged()";
            try
            {
                // Same sequence as radCustomSchedule_CheckedChanged. Switching between the two
                // schedule types therefore runs ChangedScheduleType and the recalculation for each
                // button whose state changed.
                ChangedScheduleType();
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtApplyChanges_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtApplyChanges_TextChanged()";
            try
            {
                // TextChanged fires on every keystroke, so partly typed values reach
                // CalcTitrateDaysRemaining and any error it raises is shown each time.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtFChangeBy1_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtFChangeBy1_TextChanged()";
            try
            {
                // Each of the four change-by boxes recomputes the days remaining on every edit,
                // including edits made in code while controls are being cleared.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtFChangeBy2_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtFChangeBy2_TextChanged()";
            try
            {
                // Same recalculation as the first change-by box; an error message here does not
                // undo the typed text.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtFChangeBy3_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtFChangeBy3_TextChanged()";
            try
            {
                // Same recalculation as the other change-by boxes.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtFChangeBy4_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtFChangeBy4_TextChanged()";
            try
            {
                // Same recalculation as the other change-by boxes.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtStop1_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtStop1_TextChanged()";
            try
            {
                // Edits to the stop boxes change the days remaining here. The same boxes are
                // summed by sumStops only when Generate is clicked, so an over-maximum total is
                // not reported while the user is typing.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtStop2_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtStop2_TextChanged()";
            try
            {
                // Same recalculation as the first stop box.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtStop3_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtStop3_TextChanged()";
            try
            {
                // Same recalculation as the first stop box.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }

        private void txtStop4_TextChanged(object sender, EventArgs e)
        {
            string stdMethodName = "txtStop4_TextChanged()";
            try
            {
                // Last of the four stop boxes; like the others it only recomputes the days
                // remaining and does not check the maximum dose.
                CalcTitrateDaysRemaining();
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, stdMethodName);
                Tortara.Framework.Common.Error.Show(nEx);
            }
            catch (SqlException sqlEx)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, sqlEx));
            }
            catch (Exception ex)
            {
                Tortara.Framework.Common.Error.Show(new TortaraException("", CLASS_NAME, stdMethodName, ex));
            }
        }
    }
}
