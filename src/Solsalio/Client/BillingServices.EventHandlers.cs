/*
 * Event handlers for the billable services maintenance form, turning button clicks, combo
 * selections, date changes and field exits into calls on the form's shared routines for creating,
 * saving, cloning, linking, printing and filtering billable service rows. Most handlers pass
 * control straight to one routine. All of them share the same error funnel: a TortaraException
 * gets the handler's name pushed onto its call stack, and any other exception is wrapped in a new
 * TortaraException. Either way the error is shown and never rethrown, so the form stays open. The
 * handlers coordinate through shared form state: _isLoading suppresses reactions while controls
 * are being populated, _currentOpMode separates browsing from editing, _selectedBillableService
 * holds the row being shown or edited, and _billableServiceTypesComboList caches the service type
 * list that the combos draw from.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client.Properties;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Shared;
using Xceed.Grid;

namespace Solsalio.Client
{
    public partial class BillingServices : MethCenteredSDIChildDoc, ISolsalioForm
    {

        #region GUI Event Handlers

        private void btnNew_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnNew_Click";
            try
            {
                // The payer combo gets focus both before and after NewRow, so the user ends up on
                // the payer field whatever NewRow does with focus.
                cboBillingPayer.Focus();
                NewRow();
                cboBillingPayer.Focus();
                // When the new date differs from the old one, this assignment raises
                // dteEffectiveOn_ValueChanged, which refreshes payers using the end-date picker.
                // The explicit call that follows refreshes them again, passing null instead of the
                // end-date picker's value.
                dteEffectiveOn.Value = DateTime.Now;
                RefreshPayerCombo(dteEffectiveOn.Value, null);
            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries its own call stack, so this handler's frame
                // is pushed onto it rather than wrapping it again. SqlException and other
                // exceptions get a new TortaraException that records this class and method.
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void btnPrint_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnPrint_Click";
            try
            {
                // Any failure while printing is reported through the catch blocks below and does
                // not close the form.
                PrintBillableServices();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void cboBillableService_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboBillableService_SelectedIndexChanged";
            try
            {
                // While controls are being populated, this handler is skipped so that binding does
                // not rebuild the service type list or write back into the selected row.
                if (_isLoading)
                    return;

                if (cboBillableService.SelectedIndex >= 0)
                {
                    var selectedService = Convert.ToInt32(cboBillableService.SelectedValue);
                    // The filter keeps active entries whose BillableServiceHdrId matches the
                    // selected service. For any selected id the two grouped alternatives reduce to
                    // that same hdr-id match, so selecting id 4 lists exactly the active detail
                    // types whose header id is 4.
                    var services = _billableServiceTypesComboList.Where(item => (item.BillableServiceHdrId == selectedService && (selectedService != 10 || selectedService != 11)
                        || (item.BillableServiceHdrId == selectedService && selectedService == 10 || item.BillableServiceHdrId == selectedService && selectedService == 11)) && item.Active).ToList();

                    // Replacing the data source rebinds cboServiceType and can raise its own
                    // SelectedIndexChanged, which then runs SetServiceTypeCombo.
                    cboServiceType.DataSource = services;
                }
                else
                    cboServiceType.SelectedIndex = -1;

                // The choice is copied into the model only outside View mode, so browsing rows
                // never changes the selected service. The null and DBNull checks are needed
                // because the direct int unboxing cast below would throw on either.
                if (_currentOpMode != OpModes.View && _selectedBillableService != null
                    && cboBillableService.SelectedValue != null && cboBillableService.SelectedValue != DBNull.Value)
                    _selectedBillableService.BillableServiceHdrId = (int)cboBillableService.SelectedValue;

                // The DBNull guard matters here because Convert.ToInt32 throws on DBNull, while it
                // turns a null reference into 0, which simply makes the charge option optional.
                if (cboBillableService.SelectedValue != DBNull.Value)
                {
                    // Only selected id 1 makes the charge option mandatory. Every other id clears
                    // the requirement, so switching away from 1 undoes it.
                    if (Convert.ToInt32(cboBillableService.SelectedValue) == 1)
                    {
                        cboChargeOption.Required = true;
                    }
                    else
                    {
                        cboChargeOption.Required = false;
                    }
                }

                // Runs after the Required flag is settled on every selection change that is not
                // skipped, including when nothing is selected.
                CheckDisableChargeOption();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void cboServiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboBillableServiceType_SelectedIndexChanged";
            try
            {
                // Shares the loading guard with the billable service combo, so rebinding the
                // service type list during population does not trigger setup.
                if (_isLoading)
                    return;

                // Setup depends on the current mode, so the same selection can configure the
                // service type controls differently in View mode and in edit modes.
                SetServiceTypeCombo(_currentOpMode);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnSave_Click";
            try
            {
                // Validation and persistence happen inside SaveRow. Any error it raises is shown
                // below, and the form stays as it was.
                SaveRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        protected void btnCancel_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnCancel_Click()";
            try
            {
                // Label appearance in the detail panel is reset first, passing Color.Empty, so
                // that labels changed during editing do not stay changed after the cancel.
                Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(pnlDetails, System.Drawing.Color.Empty);

                // Cancel acts in two ways. While adding or editing it abandons the changes and
                // returns to View mode. Already in View mode, it closes the form.
                if (_currentOpMode != OpModes.View)
                {
                    lblRequired.Visible = false;

                    // The grid source is expected to be a List<BillingBillableService>. When it
                    // has rows, the current grid row is selected again and rebound so the detail
                    // panel shows its stored values instead of the abandoned edits.
                    if (((List<BillingBillableService>)grdDetails.DataSource).Count > 0)
                    {
                        int selectedIndex = grdDetails.DataRows.IndexOf((Xceed.Grid.DataRow)grdDetails.CurrentRow);
                        grdDetails.CurrentRow = grdDetails.DataRows[selectedIndex];
                        // The model is rebuilt from the grid row before the mode changes and the
                        // details are rebound, so BindDetails shows stored data.
                        _selectedBillableService = FillBillableServiceFromSelectedRow();
                        SetOpMode(OpModes.View);
                        BindDetails();
                    }
                    else
                    {
                        // With an empty grid there is no row to rebind, so the detail controls are
                        // cleared.
                        SetOpMode(OpModes.View);
                        ClearDetails();
                    }
                }
                else if (displayMode == Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDI)
                    Close(Tag.ToString());
                else
                    popupForm.Close();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void cboRenderingProviderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboRenderingProviderType_SelectedIndexChanged";
            try
            {
                // Each change of rendering provider type rebuilds the provider combo to match. No
                // loading guard applies here.
                SetRenderingProvidersCombo();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            string methodName = "bs_CurrentChanged";
            try
            {
                // Runs whenever the binding source's current item moves. The shared routine does
                // the work so the error funnel here stays uniform.
                BSCurrentChanged();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void cboChargeOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboChargeOption_SelectedIndexChanged";
            try
            {
                // The weekly and monthly controls are brought in line with the chosen charge
                // option each time it changes.
                SetWeeklyAndMonthlyControls();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void ntxtPayerRate_Leave(object sender, EventArgs e)
        {
            string methodName = "ntxtPayerRate_Leave";
            try
            {
                // An emptied rate box is reset to "0" when the user leaves it, so later code
                // reading the text sees a number. Only fully empty text is replaced; anything else
                // is left as typed.
                if (ntxtPayerRate.Text.Length == 0)
                    ntxtPayerRate.Text = "0";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void ntxtPatientRate_Leave(object sender, EventArgs e)
        {
            string methodName = "ntxtPatientRate_Leave";
            try
            {
                // Same default as the payer rate: empty patient rate text becomes "0" on leaving
                // the field.
                if (ntxtPatientRate.Text.Length == 0)
                    ntxtPatientRate.Text = "0";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void ntxtCopayAmt_Leave(object sender, EventArgs e)
        {
            string methodName = "ntxtPayerRate_Leave";
            try
            {
                // Empty copay text becomes "0" on leaving the field, matching the two rate boxes.
                if (ntxtCopayAmt.Text.Length == 0)
                    ntxtCopayAmt.Text = "0";
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            string methodName = "btnMore_Click";
            try
            {
                // Opens the generic additional-information dialog keyed by the selected service's
                // NaturalId. A selected billable service is required: with none, reading NaturalId
                // throws and the general catch reports it.
                MainSDIForm.ShowDialogDoc("Solsalio.Client.GenericScreenNoGrid", "Billable Service Additional Information", SecurityObjectID, false, 0, 0, "11", _selectedBillableService.NaturalId.ToString());

                // Called after the modal dialog closes, so it runs once the additional information
                // has been edited.
                Refresh();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void rbICD9_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "rbICD9_CheckedChanged";
            try
            {
                // CheckedChanged fires on both the button being cleared and the one being set.
                // Testing Checked means LoadDxCodes runs once per switch, for the newly chosen
                // code set.
                if (rbICD9.Checked)
                    LoadDxCodes();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void rbICD10_CheckedChanged(object sender, EventArgs e)
        {
            string methodName = "rbICD10_CheckedChanged";
            try
            {
                // Mirrors the ICD9 handler: only the newly checked button reloads the diagnosis
                // codes.
                if (rbICD10.Checked)
                    LoadDxCodes();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void FilterValueChangedEvent(object sender, EventArgs e)
        {
            string methodName = "FilterValueChangedEvent";
            try
            {
                // Filter controls are not reacted to while the form is loading.
                if (_isLoading)
                    return;

                // "1 = 1" is the unrestricted default. It is replaced only when a specific
                // billable service is chosen in the filter.
                const string tempFilterString = "1 = 1";
                string tempQueryString = tempFilterString;

                // Filter events are switched off while combos are refilled and the grid is
                // refiltered, so those changes do not re-enter this handler. The finally block
                // turns them back on even after an error.
                CaptureFilterEvents(false);

                // Only a change to the billable service filter refills the service type filter.
                // Changes to other filter controls go straight to refiltering the grid.
                if (sender is NStandardCombo && (NStandardCombo)sender == cboBillableServiceFilter)
                {
                    // Index 0 counts as no specific service. For example, a selected value of 7
                    // builds "billable_service_hdr_id = 7 " and limits the service type filter to
                    // rows of billable_service_dtl_t with that header, ordered by description.
                    if (cboBillableServiceFilter.SelectedIndex >= 1)
                    {
                        tempQueryString = $"billable_service_hdr_id = {Convert.ToInt32(cboBillableServiceFilter.SelectedValue)} ";
                        Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_dtl_t"
                            , cboServiceTypeFilter, tempQueryString, true, false, "description");
                    }
                    else
                        Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "billable_service_dtl_t",
                            cboServiceTypeFilter, null, true, false, "description");
                }

                // Refiltering runs after the service type filter is refilled, so the grid uses the
                // updated filter controls.
                FilterGrid();

                // After filtering, the details follow the grid: the selected row is shown in View
                // mode, or the panel is cleared when no rows remain. Any edit in progress is
                // dropped either way.
                if (((List<BillingBillableService>)grdDetails.DataSource).Count > 0)
                {
                    _selectedBillableService = FillBillableServiceFromSelectedRow();
                    SetOpMode(OpModes.View);
                    BindDetails();

                }
                else
                {
                    SetOpMode(OpModes.View);
                    ClearDetails();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            finally
            {
                // Runs on success and on failure alike, so the filter controls are never left
                // without their change events.
                CaptureFilterEvents(true);
            }
        }

        private void btnClone_Click(object sender, EventArgs e)
        {
            string methodName = "btnClone_Click";
            try
            {
                // CloneRow does the copying. Errors are shown and the form stays as it is.
                CloneRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void btnLinkService_Click(object sender, System.EventArgs e)
        {
            string methodName = "btnLinkService_Click";
            try
            {
                // LinkRow does the linking, under the same error handling as the other buttons.
                LinkRow();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void btnNewServiceTypes_Click(object sender, EventArgs e)
        {
            var methodName = "btnNewServiceTypes_Click";
            try
            {
                // The selected billable service decides which configuration dialog opens. Each
                // branch compares the id against a BillableServices enum value.
                var selectedServiceId = Convert.ToInt32(cboBillableService.SelectedValue);
                if (selectedServiceId == (int)Tortara.Framework.WebAPI.Billing.Shared.BillableServices.Linked)
                {
                    // The service type cache is reloaded only if the linked types dialog returns
                    // OK, so a cancelled dialog leaves the combo as it was.
                    if (MainSDIForm.ShowDialogDoc("Solsalio.Client.BillableLinkedServiceTypesMgmt", "Linked Billable Service Types", 245, false,
                        0, 0, MainSDIForm) == DialogResult.OK)
                    {
                        // Waiting on Result blocks the UI thread until the refreshed list arrives.
                        // The combo is then rebuilt from it for the current mode.
                        _billableServiceTypesComboList = Task<List<BillableServiceDtlDesc>>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BillableServiceWrapper.GetBillableServiceDtlDescs(MainSDIForm.Server)).Result;
                        SetServiceTypeCombo(_currentOpMode);
                    }
                }
                else if (selectedServiceId == (int)Tortara.Framework.WebAPI.Billing.Shared.BillableServices.Dosing ||
                         selectedServiceId == (int)Tortara.Framework.WebAPI.Billing.Shared.BillableServices.Counseling ||
                         selectedServiceId == (int)Tortara.Framework.WebAPI.Billing.Shared.BillableServices.Unmanaged)
                {
                    // Dosing, Counseling and Unmanaged share the conditional types dialog. It also
                    // receives whether per-diem counseling is selected.
                    if (MainSDIForm.ShowDialogDoc("Solsalio.Client.BillableConditionalSvcTypesMgmt", "Conditional Billable Service Types", 248, false,
                        0, 0, MainSDIForm, IsPerDiemCounselingSelected()) == DialogResult.OK)
                    {
                        // Reloaded only on OK, as in the linked branch.
                        _billableServiceTypesComboList = Task<List<BillableServiceDtlDesc>>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BillableServiceWrapper.GetBillableServiceDtlDescs(MainSDIForm.Server)).Result;
                        SetServiceTypeCombo(_currentOpMode);
                    }
                }
                else if (selectedServiceId == (int)Tortara.Framework.WebAPI.Billing.Shared.BillableServices.CaseNote)
                {
                    // Case note templates are managed in their own dialog, and the list is
                    // reloaded only on OK.
                    if (MainSDIForm.ShowDialogDoc("Solsalio.Client.CaseNotesAdvancedTemplates", "Case Note Templates", 152, false,
                        0, 0, MainSDIForm) == DialogResult.OK)
                    {
                        _billableServiceTypesComboList = Task<List<BillableServiceDtlDesc>>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BillableServiceWrapper.GetBillableServiceDtlDescs(MainSDIForm.Server)).Result;
                        SetServiceTypeCombo(_currentOpMode);
                    }
                }
                else if (selectedServiceId == (int)Tortara.Framework.WebAPI.Billing.Shared.BillableServices.ScheduledEvents)
                {
                    // The preferences dialog result is not checked, so the reload below happens
                    // whether the user saves or cancels.
                    MainSDIForm.ShowDialogDoc("Solsalio.Client.SchedulerPreference", "Scheduler - Preferences", 53, false,
                        0, 0, null);

                    //Refresh drop down lists since a setting value may have been changed.
                    _billableServiceTypesComboList = Task<List<BillableServiceDtlDesc>>.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BillableServiceWrapper.GetBillableServiceDtlDescs(MainSDIForm.Server)).Result;
                    SetServiceTypeCombo(_currentOpMode);
                }
                else
                {
                    // Any other selection, including one whose id matches none of the checked
                    // services, gets guidance only. No dialog opens and nothing is reloaded.
                    MessageBox.Show("The button you've selected is only for configuring Conditional Billable Service Types," +
                                    " Linked Billable Service Types, Billable Scheduled Events, or Billable Case Note Templates." +
                                    "\n\nPlease select 'Dosing (Conditional)', 'Counseling', 'Counseling (Conditional)', 'Scheduled Events'" +
                                    " or 'Unmanaged (Conditional)' in the Billable Service field, or press the Link button to link a Billable Service and try again.",
                        "Invalid Billable Service Selection",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void dteEffectiveOn_ValueChanged(object sender, EventArgs e)
        {
            string methodName = "dteEffectiveOn_ValueChanged";
            try
            {
                // Changing either end of the effective range rebuilds the payer list for the
                // current row, so the payers offered always match the dates shown.
                RefreshPayerCombo(_selectedBillableService);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void dteEffectiveTo_ValueChanged(object sender, EventArgs e)
        {
            string methodName = "dteEffectiveTo_ValueChanged";
            try
            {
                // Same refresh as for the start date, now reflecting the new end date.
                RefreshPayerCombo(_selectedBillableService);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(String.Empty, CLASS_NAME, methodName, ex));
            }
        }

        private void RefreshPayerCombo(BillingBillableService billableService = null)
        {
            // Both range ends come from the date pickers, so callers pass only the billable
            // service. It is null when called without an argument.
            RefreshPayerCombo(dteEffectiveOn.Value, dteEffectiveTo.Value, billableService);
        }

        #endregion
    }
}
