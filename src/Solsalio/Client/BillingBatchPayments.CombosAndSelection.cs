/*
 * Fills the batch-payment screen's combo boxes, sets the form's starting state, and keeps the grid
 * selection, the binding source's current row, an owned activity form and the action buttons in
 * step. Payment modes come from an integer preference, fill options depend on currentPaymentMode,
 * and services come from a stored procedure filtered by the selected payer. The two selection
 * handlers detach both handlers while they work and reattach them in finally, so changes they
 * cause do not re-enter them. Every method pushes its class and procedure name onto a
 * TortaraException's call stack, or wraps any other exception in a new one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Xceed.Grid;

using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;

using Solsalio.Common;

namespace Solsalio.Client
{
    public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Appends payment mode names to cboPaymentMode without clearing it first, so the list
        /// matches the preference only when the combo starts empty.
        /// </summary>
        private void LoadPaymentModeCombo()
        {
            string HARDCODED_MODE_ACCOUNT_LINES = "Service Lines";
            string HARDCODED_MODE_CLAIMS = "Claims";
            string HARDCODED_MODE_THIRDPARTY = "Third Party Balances";
            string HARDCODED_MODE_835FILE = "835 File";
            string HARDCODED_MODE_835EXISTING = "835 Existing";
            string procedureName = "LoadPaymentModeCombo";
            try
            {
                // The selection handler is detached while items are added and reattached only at
                // the end of the try block.
                cboPaymentMode.SelectedIndexChanged -= cboPaymentMode_SelectedIndexChanged;

                // The preference value picks both which modes appear and their order. For example,
                // 3 lists Claims before Service Lines. Any value outside 1 to 10, including 0,
                // falls to the default, which lists all six modes. The queue mode comes from the
                // class-level PMTMODE_835_QUEUE rather than from a local string.
                switch (MainSDIForm.appObject.Preferences.GetIntPreference("AvailableBatchPaymentModes"))
                {
                    case 1: // ...AccountLines; Claims; TPB
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_CLAIMS);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_THIRDPARTY);
                        break;
                    case 2: // AccountLines;Claims
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_CLAIMS);
                        break;
                    case 3: // Claims;AccountLines
                        cboPaymentMode.Items.Add(HARDCODED_MODE_CLAIMS);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        break;
                    case 4: // Claims
                        cboPaymentMode.Items.Add(HARDCODED_MODE_CLAIMS);
                        break;
                    case 5: // ALs
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        break;
                    case 6: // TPB
                        cboPaymentMode.Items.Add(HARDCODED_MODE_THIRDPARTY);
                        break;
                    case 7: // ALs, Claims, TPB, 835File, 835Existing, 835Queue
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_CLAIMS);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_THIRDPARTY);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835FILE);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835EXISTING);
                        cboPaymentMode.Items.Add(PMTMODE_835_QUEUE);
                        break;
                    case 8: // 835File, 835Existing, 835Queue
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835FILE);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835EXISTING);
                        cboPaymentMode.Items.Add(PMTMODE_835_QUEUE);
                        break;
                    case 9: // ALs, Claims, 835File, 835Existing, 835Queue
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_CLAIMS);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835FILE);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835EXISTING);
                        cboPaymentMode.Items.Add(PMTMODE_835_QUEUE);
                        break;
                    case 10: // ALs, 835File, 835Existing, 835Queue
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835FILE);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835EXISTING);
                        cboPaymentMode.Items.Add(PMTMODE_835_QUEUE);
                        break;
                    default: // same as 7
                        cboPaymentMode.Items.Add(HARDCODED_MODE_ACCOUNT_LINES);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_CLAIMS);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_THIRDPARTY);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835FILE);
                        cboPaymentMode.Items.Add(HARDCODED_MODE_835EXISTING);
                        cboPaymentMode.Items.Add(PMTMODE_835_QUEUE);
                        break;
                }

                cboPaymentMode.SelectedIndexChanged += cboPaymentMode_SelectedIndexChanged;
            }
            catch (TortaraException e)
            {
                // A framework exception already carries a call stack, so this method only pushes
                // its own frame and rethrows it. Any other exception is wrapped in a new
                // TortaraException that names this class and procedure.
                e.CallStack.Push(CLASS_NAME, procedureName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
        }
        /// <summary>
        /// Rebuilds the fill options from scratch on each call, so calling it again after the
        /// payment mode changes replaces the old list.
        /// </summary>
        private void LoadFillPaymentCombo()
        {
            string procedureName = "LoadFillPaymentCombo";
            try
            {
                cboFillPayment.SelectedIndexChanged -= cboFillPayment_SelectedIndexChanged;

                cboFillPayment.Items.Clear();
                cboFillPayment.Items.Add("Previous Line");
                cboFillPayment.Items.Add("Remaining Amount");
                // "Expected Amount" is added only in service-line mode, so index 2 exists only in
                // that mode. In every other mode the combo holds two items.
                if (currentPaymentMode == paymentModes.ServiceLines)
                {
                    cboFillPayment.Items.Add("Expected Amount");
                }

                // The first option, "Previous Line", is selected while the handler is still
                // detached, so this default does not run cboFillPayment_SelectedIndexChanged.
                cboFillPayment.SelectedIndex = 0;

                cboFillPayment.SelectedIndexChanged += cboFillPayment_SelectedIndexChanged;
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, procedureName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
        }
        /// <summary>
        /// Loads billable services for the payer currently selected in cboClaimsPayer, so it has to
        /// run again whenever that payer changes.
        /// </summary>
        private void LoadClaimsServicesCombo()
        {
            string procedureName = "LoadClaimsServicesCombo";
            try
            {
                // The selected payer value is the only parameter passed to the stored procedure.
                // Each row's "description" is shown, and its "id" becomes the item value.
                object[] values = { cboClaimsPayer.SelectedValue };
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboClaimsService, MainSDIForm.Server, "batch_payments_billable_services_combo_box_retrieve_p", "description", "id", true, values);
                // The drop-down width is recalculated after filling so that the new service
                // descriptions fit.
                cboClaimsService.DropDownWidth = GetDropDownWidth(cboClaimsService);
            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, procedureName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
        }
        /// <summary>
        /// Sets the form's starting state: both date pickers show the current date and time, the
        /// search controls are arranged, and the row and payment collections start empty.
        /// </summary>
        private void InitForm()
        {
            string procedureName = "InitForm";
            try
            {
                //fix no image icon bug
                cellImageViewer = InitCellImageViewer();

                //put default dates to today
                this.dteFromDate.BindableValue = DateTime.Now;

                this.dteToDate.BindableValue = DateTime.Now;

                SetSearchControls();
                // Pressing Enter anywhere on the parent form triggers Apply Payment. ParentForm
                // must already be set when this runs, otherwise the resulting exception is wrapped
                // and thrown.
                this.ParentForm.AcceptButton = btnApplyPayment;

                // A new BindingSource and new collections replace any that were held before, so
                // rows loaded earlier are no longer referenced through these fields.
                this.bs = new BindingSource();
                this.gridRows = new BatchPaymentRowCollection();
                appliedPayments = new BatchPaymentCollection();

            }
            catch (TortaraException e)
            {
                e.CallStack.Push(CLASS_NAME, procedureName);
                throw e;
            }
            catch (SqlException e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
            catch (Exception e)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, e);
            }
        }

        /// <summary>
        /// Sets the button states for the grid's current row. A group header row disables apply,
        /// cancel and cancel-all, while any other row, or no row, lets SetOpMode restore the states
        /// for currentOpMode.
        /// </summary>
        private void grdMain_SelectedRowsChanged(object sender, EventArgs e)
        {
            string procedureName = "grdMain_SelectedRowsChanged";
            try
            {
                // Both handlers are detached so that changes made by SetOpMode cannot call this
                // method or bs_CurrentChanged again while it runs.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                // The check uses the exact type, so only a GroupManagerRow itself counts here and
                // a subclass would not.
                if (grdMain.CurrentRow != null && grdMain.CurrentRow.GetType() == typeof(GroupManagerRow))
                {
                    btnApplyPayment.Enabled = false;
                    btnCancelPayment.Enabled = false;
                    btnCancelAll.Enabled = false;
                }
                else
                {
                    SetOpMode(currentOpMode);
                }
                return;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, procedureName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
            finally
            {
                // Removing each handler before adding it keeps exactly one subscription, even if
                // it was already attached. This finally block runs after an exception too. It then
                // calls bs_CurrentChanged directly when a row is current, so the row defaults and
                // totals refresh even when the binding source's position did not change.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;
                grdMain.SelectedRowsChanged += grdMain_SelectedRowsChanged;
                bs.CurrentChanged += bs_CurrentChanged;
                if (bs.Current != null)
                {
                    bs_CurrentChanged(sender, e);
                }
            }
        }
        /// <summary>
        /// Reacts to a new current row. It refreshes the owned activity form, records the grid row,
        /// updates payment defaults and patient totals, and in the two 835 modes sets the buttons
        /// from the row's match state.
        /// </summary>
        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            string procedureName = "bs_CurrentChanged";
            try
            {
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;

                // This runs before the null check below, so the owned form is closed when no row
                // is current.
                UpdateOwnedForm();

                if (bs.Current != null)
                {
                    // selectedRow holds the grid's row object, while the Match check below reads
                    // the bound BatchPaymentRow through bs.Current.
                    selectedRow = grdMain.CurrentRow;

                    UpdatePaymentFieldsDefaults();

                    UpdatePatientTotals();

                    if (currentPaymentMode == paymentModes.EightThreeFiveFile || currentPaymentMode == paymentModes.EightThreeFiveDB)
                    {
                        // The comparison is case-sensitive, so only an exact "NO" counts as
                        // unmatched. That case disables the three payment buttons and enables
                        // manual matching. Any other value only disables manual matching and
                        // leaves the payment buttons as SetOpMode left them. A null Match throws,
                        // and the exception is wrapped.
                        if (((BatchPaymentRow)bs.Current).Match.CompareTo("NO") == 0)
                        {
                            btnApplyPayment.Enabled = false;
                            btnCancelPayment.Enabled = false;
                            btnCancelAll.Enabled = false;
                            btnManMatching.Enabled = true;
                        }
                        else
                        {
                            btnManMatching.Enabled = false;
                        }
                    }
                }
                return;
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, procedureName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
            finally
            {
                // The handlers are restored the same way as in grdMain_SelectedRowsChanged, but
                // this method does not call back into itself afterwards.
                grdMain.SelectedRowsChanged -= grdMain_SelectedRowsChanged;
                bs.CurrentChanged -= bs_CurrentChanged;
                grdMain.SelectedRowsChanged += grdMain_SelectedRowsChanged;
                bs.CurrentChanged += bs_CurrentChanged;

            }
        }
        /// <summary>
        /// Works only while an owned form is open. It closes that form when there is no current
        /// row, and otherwise shows the current row's service line activity in it.
        /// </summary>
        private void UpdateOwnedForm()
        {
            string procedureName = "UpdateOwnedForm";
            try
            {
                if (OwnedForm != null)
                {
                    if (bs.Current == null)
                    {
                        OwnedForm.Close();
                    }
                    else
                    {
                        // Events are added to the current row before the null check, so the check
                        // sees whatever this call filled in.
                        AddServiceLineEventsToCurrentRow();
                        if (((BatchPaymentRow)bs.Current).ServiceLineEvents != null)
                        {
                            // The search goes two levels deep, through each top-level control and
                            // then its children, and looks for a name containing
                            // "BillingServiceLineActivity". The control is passed this form, the
                            // row's ClaimId and the row itself.
                            foreach (Control c1 in OwnedForm.Controls)
                            {

                                foreach (Control c2 in c1.Controls)
                                {
                                    c1.GetType();
                                    if (c2.Name.Contains("BillingServiceLineActivity"))
                                    {
                                        ((BillingServiceLineActivity)c2).Display(new object[] { this, ((BatchPaymentRow)bs.Current).ClaimId, (BatchPaymentRow)bs.Current });
                                        // The break leaves only the inner loop, so every top-level
                                        // container is still searched, and a match in each one
                                        // gets its own Display call.
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the row has no service line events after the add step, the user
                            // gets an information box and the owned form stays as it was.
                            MessageBox.Show("No Service Line Activity for this Service Line is currently supported.", "No Supported Service Line Activity", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (TortaraException nEx)
            {
                nEx.CallStack.Push(CLASS_NAME, procedureName);
                throw nEx;
            }
            catch (SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, procedureName, ex);
            }
        }
    }
}
