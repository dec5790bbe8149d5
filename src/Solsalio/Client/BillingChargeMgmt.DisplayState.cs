/*
 * Controls what the billing charge form shows: which criteria controls and actions are enabled in
 * each mode, how money labels are computed from the bound charges, and how existing charges are
 * fetched and audited through the billing service wrapper. ViewExisting validates the criteria and
 * refills the shared Charges list, either for one payer or split by payer across the checked
 * services of a payer category. It then rebinds the grid and refreshes the labels. The methods
 * read shared form state: currentMode, CurrentBinding and CurrentCharge. UI event handlers and
 * UpdateBillableServices show errors to the user, while the other methods wrap and rethrow them.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Telerik.WinControls.UI;
using Xceed.Grid;
using System.Threading.Tasks;

namespace Solsalio.Client
{
    public partial class BillingChargeMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Methods

        /// <summary>
        /// Sets Enabled on the criteria controls and action buttons and locks or unlocks the
        /// details panel according to currentMode, with permission checks deciding the edit, delete
        /// and regenerate buttons in View mode.
        /// </summary>
        private void SetButtonState()
        {
            string METHOD_NAME = "SetButtonState";

            try
            {
                // Only Edit and View are handled; in any other mode every control keeps whatever
                // state it already had.
                switch (currentMode)
                {
                    case (FormModes.Edit):

                        // Edit mode disables the search criteria, the grid and every load,
                        // regenerate and delete action, so only the details panel and Save remain
                        // usable until the edit ends.
                        cboPayer.Enabled = false;
                        clbServices.Enabled = false;
                        txtPatientID.Enabled = false;
                        dteFromDate.Enabled = false;
                        dteToDate.Enabled = false;

                        btnViewExisting.Enabled = false;
                        btnGenerateNew.Enabled = false;
                        btnRegenAll.Enabled = false;
                        btnRegenSelected.Enabled = false;
                        btnClear.Enabled = false;
                        btnSelectAll.Enabled = false;

                        grdMain.Enabled = false;
                        btnEdit.Enabled = false;

                        btnDeleteSelected.Enabled = false;
                        btnDeleteAll.Enabled = false;

                        // Passed false here and true in the View branch, so the details panel is
                        // open for typing only while editing.
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, false);

                        btnSave.Enabled = true;

                        // The close button reads Cancel while editing, and the View branch sets it
                        // back to Close.
                        btnClose.Text = "Cancel";
                        break;
                    case (FormModes.View):

                        cboPayer.Enabled = true;
                        clbServices.Enabled = true;
                        txtPatientID.Enabled = true;
                        dteFromDate.Enabled = true;
                        dteToDate.Enabled = true;

                        btnViewExisting.Enabled = true;
                        // Generate New is disabled in View mode whatever the permissions; this
                        // method never enables it.
                        btnGenerateNew.Enabled = false;
                        btnClear.Enabled = true;
                        btnSelectAll.Enabled = true;
                        
                        grdMain.Enabled = true;
                        // With no binding or an empty one, edit, delete and regenerate are all
                        // disabled because there is no charge to act on.
                        if (CurrentBinding == null || CurrentBinding.Count == 0)
                        {
                            btnEdit.Enabled = false;

                            btnDeleteSelected.Enabled = false;
                            btnDeleteAll.Enabled = false;

                            btnRegenSelected.Enabled = false;
                            btnRegenAll.Enabled = false;
                        }
                        else
                        {
                            // Edit and both regenerate buttons need edit permission on this page's
                            // security object, and both delete buttons need delete permission. The
                            // trailing Count > 0 test always holds inside this else branch.
                            btnEdit.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)SecurityObject.Pages, this.SecurityObjectID) && CurrentBinding.Count > 0;

                            btnDeleteSelected.Enabled = (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)SecurityObject.Pages, this.SecurityObjectID) && CurrentBinding.Count > 0);
                            btnDeleteAll.Enabled = (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)SecurityObject.Pages, this.SecurityObjectID) && CurrentBinding.Count > 0);

                            btnRegenSelected.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)SecurityObject.Pages, this.SecurityObjectID) && CurrentBinding.Count > 0;
                            btnRegenAll.Enabled = MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)SecurityObject.Pages, this.SecurityObjectID) && CurrentBinding.Count > 0;
                        }

                        // Viewing locks the details panel again, so values can only be changed
                        // after switching to Edit mode.
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(pnlDetails, true);

                        btnSave.Enabled = false;

                        btnClose.Text = "Close";
                        break;
                }
            }
            catch (TortaraException exc)
            {
                // Framework exceptions get this method pushed onto their call stack and are
                // rethrown, while SQL and all other exceptions are wrapped in a new
                // TortaraException carrying the class and method name.
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Fills the per-unit text boxes, the grid-wide totals and the labels for the selected
        /// charge. The per-charge labels re-parse the per-unit text boxes rather than reading the
        /// charge, so in Edit mode they follow what the user has typed.
        /// </summary>
        private void FillDataLabels()
        {
            string METHOD_NAME = "FillDataLabels";

            try
            {
                // Holds the current charge in a local so the null checks below and the values they
                // guard come from one read.
                var currentCharge = CurrentCharge;

                // Per-unit values are written only in View mode and only when Units is non-zero,
                // which avoids dividing by zero. For example, PatientResponsibility 30 with Units
                // 3 shows $10.00. In Edit mode the boxes keep the user's input.
                if (currentMode == FormModes.View && currentCharge != null && currentCharge.Units != 0)
                {
                    ntxtPatientResponsibility.Text = string.Format("{0:$#,0.00}", currentCharge.PatientResponsibility / currentCharge.Units);
                    ntxtPayerResponsibility.Text = string.Format("{0:$#,0.00}", currentCharge.ThirdPartyResponsibility / currentCharge.Units);
                }
                
                // The totals start at zero and are summed from every charge in the binding, so
                // they are computed even when no single charge is selected.
                double totalPatient = 0;//calc because Charge may be null
                double totalPayer = 0;//calc because Charge may be null
                double originalTotal = 0;//calc because Charge may be null

                // Every item in the binding's list is cast to BillingCharge and added in, so the
                // totals cover the whole grid rather than the selected row.
                foreach (BillingCharge bc in CurrentBinding.List)
                {
                    totalPatient += Convert.ToDouble(bc.PatientResponsibility);
                    totalPayer += Convert.ToDouble(bc.ThirdPartyResponsibility);
                    originalTotal += Convert.ToDouble(bc.OrigPatientResponsibility) + Convert.ToDouble(bc.OrigThirdPartyResponsibility);
                }

                // Sums are built in double, so each total is rounded to cents before display to
                // drop floating-point residue.
                totalPatient = Math.Round(totalPatient, 2);
                totalPayer = Math.Round(totalPayer, 2);
                originalTotal = Math.Round(originalTotal, 2);

                lblPatientTotalVal.Text = string.Format("{0:$#,0.00}", totalPatient);
                lblPayerTotalVal.Text = string.Format("{0:$#,0.00}", totalPayer);
                lblTotalVal.Text = string.Format("{0:$#,0.00}", totalPatient + totalPayer);

                // The total discount is the original amounts minus the current amounts. Originals
                // summing to 120 against current totals of 100 display $20.00.
                lblTotDiscountVal.Text = string.Format("{0:$#,0.00}", originalTotal - (totalPatient + totalPayer));

                if (currentCharge != null)
                {
                    // The charge discount is the original patient plus payer amounts minus the
                    // per-unit boxes times Units. With originals 50 and 70, boxes $10.00 and
                    // $25.00 and 3 units, the result is 120 − 105 = $15.00.
                    lblDiscountVal.Text = string.Format("{0:$#,0.00}", (double)(CurrentCharge.OrigPatientResponsibility + CurrentCharge.OrigThirdPartyResponsibility - (decimal.Parse(ntxtPatientResponsibility.Text, System.Globalization.NumberStyles.Currency) + decimal.Parse(ntxtPayerResponsibility.Text, System.Globalization.NumberStyles.Currency)) * CurrentCharge.Units));

                    // The charge total multiplies the summed per-unit boxes by Units, parsing the
                    // currency text written above back into decimal.
                    lblChargeTotalVal.Text = string.Format("{0:$#,0.00}", (decimal.Parse(ntxtPatientResponsibility.Text, System.Globalization.NumberStyles.Currency) + decimal.Parse(ntxtPayerResponsibility.Text, System.Globalization.NumberStyles.Currency)) * currentCharge.Units);

                    lblOriginalPatientResponsibilityVal.Text = string.Format("{0:$#,0.00}", (double)currentCharge.OrigPatientResponsibility);

                    lblOriginalPayerResponsibilityVal.Text = string.Format("{0:$#,0.00}", (double)currentCharge.OrigThirdPartyResponsibility);

                    // Shows the multiplication as text. A $10.00 patient box with 3 units gives "
                    // x 3 = $30.00".
                    lblPatientCalc.Text = " x " + currentCharge.Units + " = " + string.Format("{0:$#,0.00}", decimal.Parse(ntxtPatientResponsibility.Text, System.Globalization.NumberStyles.Currency) * currentCharge.Units);

                    lblPayerCalc.Text = " x " + currentCharge.Units + " = " + string.Format("{0:$#,0.00}", decimal.Parse(ntxtPayerResponsibility.Text, System.Globalization.NumberStyles.Currency) * currentCharge.Units);
                }
                else
                {
                    // With no current charge, the per-charge labels are blanked and both
                    // calculation labels show "--", while the grid-wide totals above still
                    // display.
                    lblDiscountVal.Text = "";
                    lblChargeTotalVal.Text = "";
                    lblOriginalPatientResponsibilityVal.Text = "";
                    lblOriginalPayerResponsibilityVal.Text = "";

                    lblPatientCalc.Text = "--";
                    lblPayerCalc.Text = "--";
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Checks every unchecked service, then runs Control_ValueChanged once after the loop has
        /// finished.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            string METHOD_NAME = "btnSelectAll_Click";
            try
            {
                // Items already checked are left alone, and an empty list runs no iterations.
                for (int intCount = 0; intCount <= clbServices.Items.Count - 1; intCount++)
                {
                    if (clbServices.GetItemCheckState(intCount) != System.Windows.Forms.CheckState.Checked)
                    {
                        clbServices.SetItemCheckState(intCount, System.Windows.Forms.CheckState.Checked);
                    }
                }

                Control_ValueChanged(sender, e);
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                // Handlers attached to UI events show the error here instead of rethrowing it.
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
            catch (Exception exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
        }

        /// <summary>
        /// Reloads the payer or category combo and then the billable services, but only when the
        /// form is not loading and both dates hold values.
        /// </summary>
        private void payerCatChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "payerCatChanged";
            try
            {
                if (!IsLoading && (dteFromDate.BindableValue != DBNull.Value && dteToDate.BindableValue != DBNull.Value))
                {
                    LoadPayerCategoryCombo();
                    LoadBillableServicesCLB();
                    // Remembers whether payer mode was chosen and which id the combo holds. The id
                    // is read after the combo is reloaded, and Convert.ToInt32 turns a null
                    // selection into 0.
                    _lastIsPayerNotCat = rbtnPayer.Checked;
                    _lastPayerOrCatId = Convert.ToInt32(cboPayer.SelectedValue);
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
            catch (Exception exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
        }

        /// <summary>
        /// Reloads the billable services list unless the form is still loading, showing any error
        /// rather than rethrowing it.
        /// </summary>
        private void UpdateBillableServices()
        {
            string METHOD_NAME = "updateBillableServices";
            try
            {
                if (!IsLoading)
                {
                    LoadBillableServicesCLB();
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
            catch (Exception exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
        }
        #endregion

        #region Miscellaneous FormCode

        /// <summary>
        /// Runs the base refresh, then makes sure Save is disabled in View mode whatever the base
        /// refresh left.
        /// </summary>
        public override void RefreshScreen()
        {
            string METHOD_NAME = "RefreshScreen()";

            try
            {
                base.RefreshScreen();

                if (currentMode == FormModes.View)
                {
                    btnSave.Enabled = false;
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }

        /// <summary>
        /// Fetches charges for the current criteria into Charges, rebinds the grid and recomputes
        /// the labels.
        /// </summary>
        private void ViewExisting()
        {
            string METHOD_NAME = "ViewExisting";
            try
            {
                // The wait cursor is set before validation; the finally block restores it on every
                // exit, including the early return.
                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // When validation fails, Charges is left untouched, so the grid keeps its previous
                // results.
                if (!ValidateCriteria())
                {
                    return;
                }

                if (rbtnPayer.Checked)
                {
                    // Control values are copied into locals before Task.Run so the background
                    // thread does not read UI controls. The cast throws if no payer is selected.
                    int payerId = (int)cboPayer.SelectedValue;
                    string serviceIds = clbServices.SelectedIndicesList;
                    string patientDisplayId = txtPatientID.Text;
                    DateTime fromDate = dteFromDate.Value;
                    DateTime toDate = dteToDate.Value;
                    // .Result blocks the UI thread until the service returns, and a failure in the
                    // task reaches the general catch as an exception wrapped around the service
                    // error.
                    var t = Task.Run(() => BillingChargesWrapper.GetCharges((MainSDIForm.Server), payerId, serviceIds, patientDisplayId, fromDate, toDate)).Result;

                    Charges.Clear();
                    // Keeps the first charge for each NaturalId. Three returned rows sharing
                    // NaturalId 7 become one row.
                    Charges.AddRange(t.GroupBy(chrg => chrg.NaturalId).Select(grp => grp.First()).ToList());
                }
                else
                {
                    // Category mode first gathers the distinct payers behind the checked services,
                    // using Filter to map each BillableServiceId to a PayerId.
                    var payers = new List<int>();
                    Charges.Clear();

                    foreach (var checkedItem in clbServices.CheckedItems) //each service they selected
                    {
                        // Each checked item's ID property is read by reflection.
                        int billableServiceId = (int)checkedItem.GetType().GetProperty("ID").GetValue(checkedItem);
                        // SingleOrDefault gives 0 when Filter has no row for the service and
                        // throws when it has more than one.
                        int payerId = Filter.Where(item => item.BillableServiceId == billableServiceId).Select(item => item.PayerId).SingleOrDefault();
                        if (!payers.Contains(payerId))
                        {
                            payers.Add(payerId);
                        }
                    }

                    // Makes one service call per payer, passing only that payer's services as a
                    // comma list with a trailing comma. Services 4 and 9 under payer 2 and service
                    // 5 under payer 3 give calls for (2, "4,9,") and (3, "5,").
                    foreach (var payerId in payers)
                    {
                        string bsIdString = "";
                        foreach (var checkedItem in clbServices.CheckedItems)
                        {
                            int billableServiceId = (int)checkedItem.GetType().GetProperty("ID").GetValue(checkedItem);
                            var itemPid = Filter.Where(item => item.BillableServiceId == billableServiceId).Select(item => item.PayerId).SingleOrDefault();
                            if (itemPid == payerId)
                            {
                                bsIdString += billableServiceId + ",";
                            }
                        }

                        string patientDisplayId = txtPatientID.Text;
                        DateTime fromDate = dteFromDate.Value;
                        DateTime toDate = dteToDate.Value;

                        var t = Task.Run(() => BillingChargesWrapper.GetCharges((MainSDIForm.Server), payerId, bsIdString, patientDisplayId, fromDate, toDate)).Result;

                        // Duplicates are removed within each payer's result only, so the same
                        // NaturalId returned for two payers appears twice.
                        var filtered = t.GroupBy(chrg => chrg.NaturalId).Select(grp => grp.First()).ToList();
                        Charges.AddRange(filtered);
                    }
                }
                // FillDataLabels sums CurrentBinding, so it runs after BindGrid has rebound the
                // grid.
                BindGrid();
                FillDataLabels();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            finally
            {
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Records an audit entry for a charge action through the service wrapper, sending the
        /// current criteria and a count of affected charges.
        /// </summary>
        private void AuditCharges(int auditAction)
        {
            string METHOD_NAME = "AuditCharges";
            try
            {
                int affectedRows = 0;
                // Single-row actions count as 1 charge, and the "all" actions count the grid's
                // current data rows.
                if (auditAction == (int)AuditAction.GenerateSelected || auditAction == (int)AuditAction.RegenerateSelected)
                {
                    affectedRows = 1;
                }
                else if (auditAction == (int)AuditAction.GenerateAll || auditAction == (int)AuditAction.RegenerateAll)
                {
                    affectedRows = grdMain.DataRows.Count;
                }
                else
                {
                    // Any other action uses the difference between the pre- and post-generation
                    // counters, then resets both to zero for the next audit. A pre count of 10 and
                    // a post count of 14 record 4.
                    affectedRows = _auditPostGenAuditRowCount - _auditPreGenAuditRowCount;
                    _auditPreGenAuditRowCount = 0;
                    _auditPostGenAuditRowCount = 0;
                }

                // Payer mode sends PayerId with a PayerCategoryId of 0, and category mode sends
                // the reverse; every other field is the same.
                if (rbtnPayer.Checked)
                {
                    // The date casts throw if either date control holds DBNull, and that exception
                    // is wrapped by the general catch.
                    ChargeParamsDTO cpdto = new ChargeParamsDTO
                    {
                        PayerId = (int)cboPayer.SelectedValue,
                        PayerCategoryId = 0,
                        FromDate = (DateTime)dteFromDate.BindableValue,
                        ToDate = (DateTime)dteToDate.BindableValue,
                        BillableServiceIds = clbServices.SelectedIndicesList,
                        PatientDisplayId = txtPatientID.Text,
                        UserId = MainSDIForm.appObject.UserID,
                        AuditActionId = auditAction,
                        QtyOfChargesAffected = affectedRows,
                        Sender = "BillingChargeMgmt.AuditCharges"
                    };
                    // The call blocks until the audit is stored, and its returned value is
                    // discarded.
                    var t = Task.Run(() => BillingChargesWrapper.AuditCharges(MainSDIForm.Server, cpdto)).Result;

                }
                else
                {
                    ChargeParamsDTO cpdto = new ChargeParamsDTO
                    {
                        PayerId = 0,
                        PayerCategoryId = (int)cboPayer.SelectedValue,
                        FromDate = (DateTime)dteFromDate.BindableValue,
                        ToDate = (DateTime)dteToDate.BindableValue,
                        BillableServiceIds = clbServices.SelectedIndicesList,
                        PatientDisplayId = txtPatientID.Text,
                        UserId = MainSDIForm.appObject.UserID,
                        AuditActionId = auditAction,
                        QtyOfChargesAffected = affectedRows,
                        Sender = "BillingChargeMgmt.AuditCharges"
                    };
                    var t = Task.Run(() => BillingChargesWrapper.AuditCharges(MainSDIForm.Server, cpdto)).Result;
                }
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        #endregion

        #region Trash?
        /// <summary>
        /// Forwards the binding's current-changed event to BSCurrentChanged and shows any error to
        /// the user.
        /// </summary>
        private void bs_CurrentChanged(object sender, EventArgs e)
        {
            string METHOD_NAME = "bs_CurrentChanged";
            try
            {
                BSCurrentChanged();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(exc);
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
            catch (Exception exc)
            {
                TortaraException netExc = new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
                Error.Show(netExc);
            }
        }

        /// <summary>
        /// Use FillDataLabels instead
        /// </summary>
        [Obsolete("This method is obsolete. Use FillDataLabels instead.")]
        private void BSCurrentChanged()
        {
            // Calls FillDataLabels and adds its own frame to the call stack of any framework
            // exception before rethrowing it.
            string METHOD_NAME = "BSCurrentChanged";

            try
            {
                FillDataLabels();
            }
            catch (TortaraException exc)
            {
                exc.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exc;
            }
            catch (Microsoft.Data.SqlClient.SqlException exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
            catch (Exception exc)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, exc);
            }
        }
        #endregion Trash?
    }
}
