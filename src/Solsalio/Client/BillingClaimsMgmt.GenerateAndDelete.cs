/*
 * Generates, clears and deletes billing claims on this form, and closes it together with its owned
 * service lines window. Generation and deletion build parameter DTOs from the form's controls or
 * from the cached _Claims and _ServiceLines lists, then call BillingClaimsWrapper synchronously by
 * blocking on Task.Run. After that they audit and reload the grid through ViewClaims or
 * RefreshClaims. Deletion splits lines by HasPaymentAdjustmentTransActivity: whole claims are
 * deleted only when no line has activity, and otherwise only the lines without activity are
 * offered. Click handlers show errors with Error.Show, while helpers push their name onto a
 * TortaraException call stack and rethrow.
 */
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Extensions;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Identity.Client;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Creates claims and service lines on the server from the current criteria, then reloads
        /// the grid and audits the run. With the payer radio button checked it makes one call for
        /// the selected payer. Otherwise it makes one call per payer that owns any checked service.
        /// Errors are rethrown to the caller, except the 515 case, which shows a warning instead.
        /// </summary>
        private void GenerateNew()
        {
            const string METHOD_NAME = "GenerateNew";

            try
            {
                // Each server call below blocks the UI thread until it returns, so the wait cursor
                // is the only feedback; the finally block restores it.
                Cursor = Cursors.WaitCursor;

                // This count and the post-generation count at the end bracket the ViewClaims
                // reload, and both are set before AuditClaims(1) runs.
                _auditPreGenAuditRowCount = grdMain.DataRows.Count;

                // Single-payer path: the payer comes from cboPayer and the service list from
                // clbServices.SelectedIndicesList, both sent as one request.
                if (rbtnPayer.Checked)
                {
                    BillingParamsDTO billingParams = new BillingParamsDTO();

                    billingParams.PatientDisplayId = txtPatientID.Text;
                    billingParams.PayerId = (int)cboPayer.SelectedValue;
                    billingParams.BillableServiceIds = clbServices.SelectedIndicesList;
                    billingParams.FromDate = (DateTime)dteFromDate.BindableValue;
                    billingParams.ToDate = (DateTime)dteToDate.BindableValue;
                    billingParams.UserId = ((App)MainSDIForm.appObject).UserID;
                    billingParams.Sender = $"{nameof(BillingClaimsMgmt)}.btnGenerate";

                    //generate claims/service lines
                    _ = Task.Run(() =>
                    {
                        // Result blocks until the server call completes; a failure inside the task
                        // surfaces as an AggregateException, so it lands in the general catch
                        // rather than the TortaraException catch.
                        return BillingClaimsWrapper.GenerateClaimsAndServiceLines(MainSDIForm.Server, billingParams);
                    }).Result;
                }
                else
                {
                    // we will call generate claims once per payer, passing in selected services for that payer for the biallingParams.BillableServiceIds field
                    List<int> Payers = new List<int>();
                    // Per-service path: payers are derived from the checked services via
                    // billingFilter instead of from cboPayer.
                    _Claims = new List<Claim>();


                    // First pass collects the distinct payers of all checked services, in the
                    // order they first appear.
                    foreach (var choice in clbServices.CheckedItems)
                    {
                        // The checked items are read by reflection, so each item type must expose
                        // an int property named ID or this line throws.
                        int billableServiceId = (int)choice.GetType().GetProperty("ID").GetValue(choice);

                        // SingleOrDefault returns 0 when billingFilter has no row for the service,
                        // so such services are grouped under payer 0; more than one matching row
                        // throws InvalidOperationException.
                        var tPayer = billingFilter.Where(item => item.BillableServiceId == billableServiceId).Select(item => item.PayerId).SingleOrDefault();

                        if (!Payers.Contains(tPayer))
                        {
                            Payers.Add(tPayer);
                        }
                    }

                    // Second pass: for each payer, rescan the checked services and keep only those
                    // whose billingFilter payer matches, so each request carries just that payer's
                    // services.
                    foreach (var payer in Payers)
                    {
                        string servicesForPayer = "";

                        foreach (var choice in clbServices.CheckedItems)
                        {
                            int billableServiceId = (int)choice.GetType().GetProperty("ID").GetValue(choice);

                            var tPayer = billingFilter.Where(item => item.BillableServiceId == billableServiceId).Select(item => item.PayerId).SingleOrDefault();
                            if (tPayer == payer)
                            {
                                // Builds a comma list with a trailing comma; for example, services
                                // 4 and 9 under payer 7 give "4,9,".
                                servicesForPayer = servicesForPayer + billableServiceId.ToString() + ",";
                            }
                        }

                        BillingParamsDTO billingParams = new BillingParamsDTO();

                        billingParams.PatientDisplayId = txtPatientID.Text;
                        billingParams.PayerId = payer;
                        billingParams.BillableServiceIds = servicesForPayer;
                        billingParams.FromDate = (DateTime)dteFromDate.BindableValue;
                        billingParams.ToDate = (DateTime)dteToDate.BindableValue;
                        billingParams.UserId = ((App)MainSDIForm.appObject).UserID;
                        billingParams.Sender = $"{nameof(BillingClaimsMgmt)}.btnGenerate";

                        //generate claims/service lines
                        _ = Task.Run(() =>
                        {
                            // Calls run one payer at a time; if one fails, claims for earlier
                            // payers already exist on the server and the ViewClaims refresh below
                            // is skipped.
                            return BillingClaimsWrapper.GenerateClaimsAndServiceLines(MainSDIForm.Server, billingParams);
                        }).Result;
                    }
                }
                // Reloading the grid here is what makes the post-generation row count reflect the
                // new claims.
                ViewClaims();

                _auditPostGenAuditRowCount = grdMain.DataRows.Count;

                AuditClaims(1);
            }
            catch (TortaraException ex)
            {
                // SQL error 515 gets a configuration warning instead of a rethrow, and the method
                // then returns normally without refreshing.
                if (ex.SqlErrorNumber == 515)
                {
                    MessageBox.Show("Billing configuration is missing information.  Check the billable service rendering provider or the employee provider association and try again.", $"Claims Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                    throw ex;
                }
            }
            catch (SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                // Wrapping the exception lets its SqlErrorNumber be checked, so failures from
                // inside the task get the same 515 warning as a direct TortaraException.
                if (new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex).SqlErrorNumber == 515)
                {
                    MessageBox.Show("Billing configuration is missing information.  Check the billable service rendering provider or the employee provider association and try again.", $"Claims Generator", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    throw new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex);
                }
            }
            finally
            {
                // Runs on success, on the warning paths and on a rethrow alike.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Resets the criteria, empties the cached claims and service lines, and rebinds the grid
        /// and labels so they show empty lists. It then switches to cleared mode and recomputes the
        /// button states. An owned service lines window, if present, is refreshed with true.
        /// </summary>
        private void btnClear_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClear_Click";

            try
            {
                // Criteria are cleared before the lists so that the rebinding below sees empty
                // controls and empty data together.
                ClearCriteria();
                _Claims.Clear();
                _ServiceLines.Clear();
                BindGrid();
                FillDataLabels();
                currentMode = mode.cleared;
                SetButtonState();

                // UpdateOwnedServiceLines is only called when an owned form exists.
                if (OwnedForm != null)
                {
                    UpdateOwnedServiceLines(true);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Empties the payer and service pickers, blanks both dates and the patient ID, and records
        /// the cleared dates as the last known dates.
        /// </summary>
        private void ClearCriteria()
        {
            const string METHOD_NAME = "ClearCriteria";

            try
            {
                // DataSource is set to null first because WinForms rejects Items.Clear on a list
                // control that still has a data source.
                cboPayer.DataSource = null;
                cboPayer.Items.Clear();
                cboPayer.SelectedIndex = -1;
                clbServices.DataSource = null;
                clbServices.Items.Clear();
                dteFromDate.BindableValue = System.DBNull.Value;
                dteToDate.BindableValue = System.DBNull.Value;
                txtPatientID.Text = "";

                // Snapshots the pickers' Value after BindableValue was set to DBNull, so
                // lastFromDate and lastToDate match the cleared state.
                lastFromDate = dteFromDate.Value;
                lastToDate = dteToDate.Value;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (SqlException ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(String.Empty, CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Deletes every loaded claim, or, when some service lines have payment, adjustment or
        /// transfer activity, offers to delete only the lines without it. Which branch runs depends
        /// on the activity flags across all of _ServiceLines.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnDeleteAll_Click";

            try
            {
                List<int> ClaimIds = new List<int>();
                List<ServiceLine> AllserviceLines = new List<ServiceLine>();

                // ClaimIds takes one id per loaded claim and is what the whole-claim delete sends.
                foreach (Claim claim in _Claims)
                {
                    ClaimIds.Add(claim.ClaimId);

                    //build all serviceline collection for all claims selected
                    foreach (ServiceLine sline in _ServiceLines.Where(sline => sline.ClaimId == claim.ClaimId))
                    {
                        AllserviceLines.Add(sline);
                    }
                }

                // If every line has activity, nothing can be deleted and the method returns after
                // the message. All is true on an empty list, so with no service lines loaded this
                // message is shown too.
                if (_ServiceLines.All(sline => sline.HasPaymentAdjustmentTransActivity == true))
                {
                    if (MessageBox.Show($"All Service Lines for All Claims you are trying to delete have Payment, Adjustment and/or Transfer remittance activity associated with them, and cannot be deleted unless all associated activity is Voided (Undone).", $"Claims and Service Lines Cannot be Deleted", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                        return;
                }

                // Reached only when at least one line lacks activity; this branch deletes whole
                // claims when no line has any.
                if (_ServiceLines.All(sline => sline.HasPaymentAdjustmentTransActivity == false))
                {
                    ClaimParamsDTO claimParams = new ClaimParamsDTO();

                    claimParams.ClaimIds = ClaimIds;
                    claimParams.UserId = ((App)MainSDIForm.appObject).UserID;
                    claimParams.Sender = $"{nameof(BillingClaimsMgmt)}.DeleteAll";

                    // The count shown to the user is the number of claim ids; for example, 3
                    // loaded claims gives "Delete 3 Claims?".
                    int claimsOnly = claimParams.ClaimIds.Count;

                    if (MessageBox.Show($"Are you sure you want to Delete {claimsOnly} Claims?"
                                                , "Delete All Claims?"
                                                , MessageBoxButtons.YesNo
                                                , MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Cursor = Cursors.WaitCursor;

                        // Deletes all the listed claims in one blocking server call.
                        _ = Task.Run(() =>
                        {
                            return BillingClaimsWrapper.DeleteClaims(MainSDIForm.Server, claimParams);
                        }).Result;

                        // Audit, reload, then reset mode and buttons, in that order, so that
                        // SetButtonState sees the reloaded data.
                        AuditClaims(3);

                        ViewClaims();

                        // The form returns to cleared mode only after a whole-claim delete; the
                        // partial delete below keeps the current mode.
                        currentMode = mode.cleared;
                        SetButtonState();

                        if (OwnedForm != null)
                        {
                            UpdateOwnedServiceLines(false);
                        }
                    }
                }

                // Mixed case: some lines have activity and some do not, so only the lines without
                // activity are offered for deletion.
                if (_ServiceLines.Any(sline => sline.HasPaymentAdjustmentTransActivity == true))
                {
                    //some service lines may still be deletable, so give them the option to delete that subset
                    if (_ServiceLines.Any(sline => sline.HasPaymentAdjustmentTransActivity == false))
                    {
                        List<int> serviceLinesWithTransactions = new List<int>();
                        List<int> serviceLinesWithoutTransactions = new List<int>();
                        foreach (ServiceLine sline in _ServiceLines.Where(sline => sline.HasPaymentAdjustmentTransActivity == true))
                        {
                            serviceLinesWithTransactions.Add(sline.NaturalId);
                        }

                        foreach (ServiceLine sline in _ServiceLines.Where(sline => sline.HasPaymentAdjustmentTransActivity == false))
                        {
                            serviceLinesWithoutTransactions.Add(sline.NaturalId);
                        }

                        // For example, 2 locked lines and 5 free lines produce a prompt saying 2
                        // cannot be deleted and asking to delete 5.
                        int linesWithTransactions = serviceLinesWithTransactions.Count;
                        int linesWithoutTransactions = serviceLinesWithoutTransactions.Count;

                        StringBuilder message = new StringBuilder();

                        message.Append("There are  ").Append(linesWithTransactions.ToString()).Append("  Service Lines with associated Payment, Adjustment and/or Transfer activity, which cannot be deleted unless all associated activity is Voided (Undone)."
                            ).AppendLine().AppendLine()
                            .Append("There are  ").Append(linesWithoutTransactions.ToString()).Append("  Service Line(s) which can be deleted.").AppendLine().AppendLine(
                            ).Append("Are you sure you want to delete")
                            .Append("  ").Append(linesWithoutTransactions.ToString()).Append("  ").Append("Service Line(s) from this list of Claims?");

                        if (MessageBox.Show(message.ToString(), "Delete Service Lines from Claims?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            ClaimParamsDTO claimParams = new ClaimParamsDTO();

                            // Only service line natural ids are sent here, with no claim ids, so
                            // the server removes lines rather than claims.
                            claimParams.ServiceLineNaturalIds = serviceLinesWithoutTransactions;
                            claimParams.UserId = ((App)MainSDIForm.appObject).UserID;
                            claimParams.Sender = $"{nameof(BillingClaimsMgmt)}.DeleteAll";

                            _ = Task.Run(() =>
                            {
                                return BillingClaimsWrapper.DeleteServiceLines(MainSDIForm.Server, claimParams);
                            }).Result;

                            AuditClaims(3);

                            ViewClaims();
                        }
                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                // The finally block also runs on the early return after the error message, so the
                // cursor is restored and btnClear is re-enabled on every path.
                Cursor = Cursors.Default;

                btnClear.Enabled = true;
            }
        }

        /// <summary>
        /// Same three-way split as the delete-all handler, but scoped to
        /// _selectedClaim.ServiceLines. Each predicate also requires the line's ClaimId to equal
        /// the selected claim's id. Afterwards the claim is refreshed in place with RefreshClaims
        /// instead of a full reload.
        /// </summary>
        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnDeleteItem_Click";

            try
            {
                // An empty ServiceLines list makes this All true, so a claim with no lines reports
                // that it cannot be deleted.
                if (_selectedClaim.ServiceLines.All(sline => sline.HasPaymentAdjustmentTransActivity == true && sline.ClaimId == _selectedClaim.ClaimId))
                {
                    if (MessageBox.Show($"All Service Lines for the Claim you are trying to delete have Payment, Adjustment and/or Transfer remittance activity associated with them, and cannot be deleted unless all associated activity is Voided (Undone).", $"Claim Cannot be Deleted", MessageBoxButtons.OK, MessageBoxIcon.Error) == DialogResult.OK)
                        return;
                }

                // If any line belongs to another claim id, neither All check holds and only the
                // mixed branch below can act.
                if (_selectedClaim.ServiceLines.All(sline => sline.HasPaymentAdjustmentTransActivity == false && sline.ClaimId == _selectedClaim.ClaimId))
                {
                    if (MessageBox.Show("Are you sure you want to Delete this Claim?"
                                        , "Delete Claim?"
                                        , MessageBoxButtons.YesNo
                                        , MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        Cursor = Cursors.WaitCursor;

                        ClaimParamsDTO claimParams = new ClaimParamsDTO();

                        // A single claim is deleted by its natural id, unlike the id list used by
                        // the delete-all handler.
                        claimParams.ClaimNaturalId = _selectedClaim.ClaimId;
                        claimParams.UserId = ((App)MainSDIForm.appObject).UserID;
                        claimParams.Sender = $"{nameof(BillingClaimsMgmt)}.DeleteSelected";

                        _ = Task.Run(() =>
                        {
                            return BillingClaimsWrapper.DeleteClaim(MainSDIForm.Server, claimParams);
                        }).Result;

                        AuditClaims(5);

                        // The second argument is true after a whole-claim delete and false after a
                        // lines-only delete.
                        RefreshClaims(claimParams.ClaimNaturalId, true);

                        UpdateOwnedServiceLines(false);
                    }
                }

                // The first Any has no ClaimId filter, but the lists built below do, so the counts
                // cover only lines of the selected claim.
                if (_selectedClaim.ServiceLines.Any(sline => sline.HasPaymentAdjustmentTransActivity == true) &&
                    _selectedClaim.ServiceLines.Any(sline => sline.HasPaymentAdjustmentTransActivity == false && sline.ClaimId == _selectedClaim.ClaimId))
                {
                    //some service lines may still be deletable, so give them the option to delete that subset
                    List<int> serviceLinesWithTransactions = new List<int>();
                    List<int> serviceLinesWithoutTransactions = new List<int>();
                    foreach (ServiceLine sline in _selectedClaim.ServiceLines.Where(sline => sline.HasPaymentAdjustmentTransActivity == true && sline.ClaimId == _selectedClaim.ClaimId))
                    {
                        serviceLinesWithTransactions.Add(sline.NaturalId);
                    }

                    foreach (ServiceLine sline in _selectedClaim.ServiceLines.Where(sline => sline.HasPaymentAdjustmentTransActivity == false && sline.ClaimId == _selectedClaim.ClaimId))
                    {
                        serviceLinesWithoutTransactions.Add(sline.NaturalId);
                    }

                    int linesWithTransactions = serviceLinesWithTransactions.Count;
                    int linesWithoutTransactions = serviceLinesWithoutTransactions.Count;

                    StringBuilder message = new StringBuilder();

                    message.Append("There are  ").Append(linesWithTransactions.ToString()).Append("  Service Lines with associated Payment, Adjustment and/or Transfer activity, which cannot be deleted unless all associated activity is Voided (Undone)."
                    ).AppendLine().AppendLine()
                    .Append("There are  ").Append(linesWithoutTransactions.ToString()).Append("  Service Lines which can be deleted.  Are you sure you want to delete")
                    .Append("  ").Append(linesWithoutTransactions.ToString()).Append("  ").Append("Service Lines from this Claim?");

                    if (MessageBox.Show(message.ToString(), "Delete Service Lines from Claim?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ClaimParamsDTO claimParams = new ClaimParamsDTO();

                        // Sends both the claim id and the free line ids, so the lines are deleted
                        // in the context of this claim.
                        claimParams.ClaimNaturalId = _selectedClaim.ClaimId;
                        claimParams.ServiceLineNaturalIds = serviceLinesWithoutTransactions;
                        claimParams.UserId = ((App)MainSDIForm.appObject).UserID;
                        claimParams.Sender = $"{nameof(BillingClaimsMgmt)}.DeleteSelected";

                        _ = Task.Run(() =>
                        {
                            return BillingClaimsWrapper.DeleteServiceLines(MainSDIForm.Server, claimParams);
                        }).Result;

                        AuditClaims(5);

                        RefreshClaims(claimParams.ClaimNaturalId, false);

                        UpdateOwnedServiceLines(false);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            finally
            {
                Cursor = Cursors.Default;

                btnClear.Enabled = true;
            }
        }

        #region Exportables
        /// <summary>
        /// Closes this form through the overridden Close, passing the form's Tag as the key; a null
        /// Tag fails here and is shown as an error.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnClose_Click";

            try
            {
                Close(Tag.ToString());
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Closes this form together with any owned service lines window, and lets that window veto
        /// the close. If an owned form exists but holds no BillingServiceLinesMgmt, both flags stay
        /// false and nothing closes. With no owned form, only this form is closed. The base close
        /// uses Tag.ToString(), not the key argument.
        /// </summary>
        public override void Close(string key)
        {
            BillingServiceLinesMgmt serviceLineMgmt = null;
            bool noPromptCancelClosing = false;
            bool sequentPromptCancelClosing = false;
            try
            {
                if (OwnedForm != null)
                {
                    // Find the service lines window among the owned form's controls.
                    serviceLineMgmt = OwnedForm.GetFlattenedChildren().Where(c => c.GetType().Equals(typeof(BillingServiceLinesMgmt))).FirstOrDefault() as BillingServiceLinesMgmt;
                    // Cancel closing if the service lines window exists and the user response is Cancel.
                    if (serviceLineMgmt != null)
                    {
                        // noPromptCancelClosing is true only when CancelClosePrompt returns false.
                        // In that case the owned window is put in Edit mode, closed, and then this
                        // form closes as well; otherwise both windows stay open.
                        noPromptCancelClosing = !serviceLineMgmt.CancelClosePrompt();
                        sequentPromptCancelClosing = noPromptCancelClosing;
                        if (noPromptCancelClosing)
                        {
                            serviceLineMgmt.CurrentMode = FormModes.Edit;
                        }
                    }
                }
                else
                {
                    // Without an owned window nothing needs prompting, so only this form's close
                    // flag is set.
                    noPromptCancelClosing = false;
                    sequentPromptCancelClosing = true;
                }
                // Close the owned service lines window
                if (noPromptCancelClosing)
                    OwnedForm.Close();
                // Close this window if not cancelled.
                if (sequentPromptCancelClosing)
                {
                    // Runs only when the owned window's prompt allowed closing, or when there was
                    // no owned window.
                    base.Close(Tag.ToString());
                }
            }
            catch (Exception ex)
            {
                // A TortaraException gets this method pushed onto its call stack; anything else is
                // wrapped, so callers always receive a TortaraException.
                if (ex is TortaraException)
                {
                    (ex as TortaraException).CallStack.Push("BillingClaimsMgmt", "Close");
                }
                else
                {
                    ex = new TortaraException(string.Empty, "BillingClaimsMgmt", "Close", ex);
                }
                throw ex;
            }
        }
        #endregion
    }
}
