/*
 * Drives the criteria panel and the claim-reset actions of the billing claims screen, plus helpers
 * that total the grid and save exported text. The date pickers, the payer/category radio choice
 * and the payer combo each reload the payer list and the billable-services checklist. Those
 * reloads are guarded by the isLoading flag and, in most handlers, by both dates having values.
 * _lastPayerOrCatId and _lastIsPayerNotCat carry the previous payer choice from one handler to the
 * next. Server calls go through static service wrappers started with Task.Run and waited on
 * through Result, so the UI thread waits for each one. Event handlers report failures with
 * Error.Show, while helper methods add their name to a TortaraException's call stack, or wrap
 * other exceptions in one, and rethrow so the calling handler shows them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Microsoft.Data.SqlClient;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using System.Linq;
using System.Threading.Tasks;

namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Lets the user pick a patient, fetches that patient from the server and puts its display
        /// ID, not the numeric key, into txtPatientID, which the charge check later reads as text.
        /// </summary>
        private void btnPatientSearch_Click(object sender, EventArgs e)
        {
            int patient_id;
            PatientInfo patient;
            string methodName = "btnPatientSearch_Click";
            try
            {
                PatientSearch ps = new PatientSearch(this.MainSDIForm); 
                // The id returned by the search dialog goes straight into the lookup below.
                patient_id = ps.Display();
                // Result holds the UI thread until GetPatient returns. A failure inside the task
                // comes back wrapped, so it reaches the general Exception handler.
                patient = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, patient_id)).Result;
                this.txtPatientID.Text = patient.DisplayID;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Adds up ClaimedAmount and ClaimedUnits over every grid row and writes the rounded totals
        /// into the two labels. Failures are rethrown for the caller to show. For example, amounts
        /// 1200.5 and 34.25 total 1234.75 and display as "$1,234.75", while units 2.5 and 1.25
        /// display as "3.75". An empty grid shows "$0.00" and "0".
        /// </summary>
        private void FillDataLabels()
        {
            string methodName = "FillDataLabels";
            try
            {
                double dollarSum = 0;
                double unitSum = 0;
                foreach (Xceed.Grid.DataRow row in grdMain.DataRows)
                {
                    dollarSum = dollarSum + Convert.ToDouble(row.Cells["ClaimedAmount"].Value);
                    unitSum = unitSum + Convert.ToDouble(row.Cells["ClaimedUnits"].Value);
                }
                // The custom format puts a literal dollar sign in front, adds group separators and
                // always shows two decimals. A negative total gets a leading minus, so -5 shows as
                // "-$5.00".
                dollarSum = Math.Round(dollarSum, 2);
                this.lblTotalDollarsVal.Text = string.Format("{0:$#,0.00}", dollarSum);
                // Units are rounded to three places and printed with default double formatting in
                // the current culture, so trailing zeros drop: 3.750 shows as "3.75".
                unitSum = Math.Round(unitSum, 3);
                this.lblTotalUnitsVal.Text = unitSum.ToString();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Checks every service that is not already checked. btnCreateClaims is disabled as soon as
        /// one item actually changes. If every item was already checked, the button keeps its
        /// state.
        /// </summary>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            string methodName = "btnSelectAll_Click";
            try
            {
                for (int i = 0; i<= (this.clbServices.Items.Count - 1); i++)
                    if (this.clbServices.GetItemCheckState(i) != CheckState.Checked)
		            {
		                this.btnCreateClaims.Enabled = false;
		                this.clbServices.SetItemCheckState(i, CheckState.Checked);
		            }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Shared handler for criteria changes. It reloads the payer/category combo and then the
        /// services checklist, in that order. It does nothing while isLoading is set or while
        /// either date is empty, so the lists stay as they were.
        /// </summary>
        private void updateFilter(object sender, EventArgs e)
        {
            string methodName = "updateFilter";
            try
            {
                if (!isLoading && this.dteFromDate.BindableValue != DBNull.Value && this.dteToDate.BindableValue != DBNull.Value)
                {
                    this.LoadPayerCategoryCombo();
                    this.LoadBillableServicesCLB();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            
        }
        /// <summary>
        /// Reloads only the services checklist and does not rebuild the payer list. Unlike
        /// updateFilter it does not check the dates; only isLoading stops it.
        /// </summary>
        private void updateBillableServices()
        {
            string methodName = "updateBillableServices";
            try
            {
                if (!isLoading)
                {
                    this.LoadBillableServicesCLB();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }
        public override void RefreshScreen()
        {
            string methodName = "RefreshScreen()";
            try
            {
                // Base refresh failures are rethrown as TortaraException with this method
                // recorded, for the caller to show.
                base.RefreshScreen();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// Resets the selected claim to unsubmitted after the user confirms. An unsubmitted claim
        /// gets a message and the method returns early, but the finally block still runs, restoring
        /// the cursor and enabling btnClear.
        /// </summary>
        private void btnResetSelected_Click(object sender, EventArgs e)
        {
            string methodName = "btnResetSelected_Click";
            ClaimParamsDTO claimParams;
            try
            {
                if (!_selectedClaim.Submitted)
                {
                    MessageBox.Show("This claim is currently Unsubmitted. Please select a claim that has been Submitted.", "Claims Generator", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                // The id is read once here and used both in the XML and in the refresh after the
                // reset.
                int claimId = _selectedClaim.ClaimId;
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // For claim 42 the payload becomes
                // "<claim><claimnaturalid>42</claimnaturalid></claim>". This is the same per-claim
                // element that btnResetAll repeats for every submitted claim.
                sb.Append("<claim>");
                sb.AppendFormat("<claimnaturalid>{0}</claimnaturalid>", _selectedClaim.ClaimId.ToString());
                sb.Append("</claim>");

                //Ask user to verify
                string strPrompt = "Are you sure you want to reset this claim to Unsubmitted?";
                // The wait cursor is already showing while the question is on screen. The finally
                // block restores it whether the answer is Yes or No.
                this.Cursor = Cursors.WaitCursor;
                if (MessageBox.Show(strPrompt, "Claims Generator",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    claimParams = new ClaimParamsDTO();
                    claimParams.XmlClaimNaturalIds = sb.ToString();
                    claimParams.UserId = MainSDIForm.appObject.UserID;

                    // The returned value is discarded. Result blocks until the reset finishes, so
                    // the audit, refresh and button updates below run only after the server call.
                    // A failure here skips all of them.
                    _ = Task.Run(() => BillingClaimsWrapper.ResetClaims(MainSDIForm.Server, claimParams)).Result;

                    this.AuditClaims(4);
                    this.RefreshClaims(claimId, false);
                    this.SetButtonState();

                    // This assignment comes after SetButtonState, so the reset button ends up
                    // disabled whatever SetButtonState chose for it.
                    this.btnResetSelected.Enabled = false;
                }
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                // Runs on every path out of the method: Yes, No, the early return for unsubmitted
                // claims, and errors.
                this.btnClear.Enabled = true;
            }
        }
        /// <summary>
        /// Resets every submitted claim in _Claims with a single server call. The claims list is
        /// only used for the count. The XML is one claim element per submitted claim placed end to
        /// end: ids 7 and 9 give two consecutive &lt;claim&gt; elements holding 7 and 9.
        /// </summary>
        private void btnResetAll_Click(object sender, EventArgs e)
        {
            string methodName = "btnResetAll_Click";
            ClaimParamsDTO claimParams;
            try
            {
                List<Claim> claims = new List<Claim>();
                // Cast<Claim> throws InvalidCastException if _Claims holds anything that is not a
                // Claim. The general handler shows that error.
                Claim[] SubmittedClaims = _Claims.Cast<Claim>().Where(item => item.Submitted == true).ToArray();
                System.Text.StringBuilder sb = new System.Text.StringBuilder();

                foreach (Claim c in SubmittedClaims)
                {
                    claims.Add(c);
                    sb.Append("<claim>");
                    sb.AppendFormat("<claimnaturalid>{0}</claimnaturalid>", c.ClaimId.ToString());
                    sb.Append("</claim>");
                }

                // With no submitted claims the prompt asks about 0 claims, and answering Yes sends
                // an empty XML string to ResetClaims.
                int iNumCLaims = claims.Count;

                //Ask user to verify that they want to do a complete reset
                string strPrompt = string.Format("Are you sure you want to reset {0} claim(s) to Unsubmitted?", iNumCLaims);
                this.Cursor = Cursors.WaitCursor;
                if (MessageBox.Show(strPrompt, "Claims Generator",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    claimParams = new ClaimParamsDTO();
                    claimParams.XmlClaimNaturalIds = sb.ToString();
                    claimParams.UserId = MainSDIForm.appObject.UserID;

                    _ = Task.Run(() => BillingClaimsWrapper.ResetClaims(MainSDIForm.Server, claimParams)).Result;

                    // After a bulk reset the whole claim view is reloaded through ViewClaims,
                    // instead of refreshing a single claim as btnResetSelected does.
                    this.AuditClaims(2);
                    this.ViewClaims();
                    this.SetButtonState();
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
                this.btnClear.Enabled = true;
            }
        }
        /// <summary>
        /// Unchecks every checked service. Errors are rethrown to the caller, following the same
        /// helper pattern as FillDataLabels.
        /// </summary>
        private void unselectAllServices()
        {
            string methodName = "unselectAllServices";
            try
            {
                foreach (int i in this.clbServices.CheckedIndices)
                {
                    this.clbServices.SetItemChecked(i, false);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, methodName, ex);
            }
        }
        /// <summary>
        /// A TortaraException rethrown by the helper reaches Error.Show with both the helper's name
        /// and this handler's name on its call stack.
        /// </summary>
        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            string methodName = "btnUnselectAll_Click";
            try
            {
                this.unselectAllServices();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// End-date handler. It reloads the payer list and then settles which payer stays selected
        /// before reloading services. It has the same guard as updateFilter.
        /// </summary>
        private void dteToDate_BindableValueChanged(object sender, EventArgs e)
        {
            string methodName = "dteToDate_BindableValueChanged";
            try
            {
                if (!isLoading && this.dteFromDate.BindableValue != DBNull.Value && this.dteToDate.BindableValue != DBNull.Value)
                {
                    this.LoadPayerCategoryCombo();

                    // A null SelectedValue, for example when no payer is left for the new range,
                    // leaves the selection alone and skips the services reload.
                    if (cboPayer.SelectedValue != null)
                    {
                        // _lastPayerOrCatId is restored only when the reload left a different id
                        // selected and the payer/category mode matches the last recorded mode.
                        // Otherwise the first entry is selected. Example: last payer 12 in payer
                        // mode; if the reload selects 5, the selection goes back to 12, but if it
                        // selects 12, index 0 is chosen.
                        if (Convert.ToInt32(cboPayer.SelectedValue) != _lastPayerOrCatId && _lastIsPayerNotCat == rbtnPayer.Checked)
                        {
                            //restore selection since Payer is not available in new date range
                            cboPayer.SelectedValue = _lastPayerOrCatId;
                        }
                        else
                        {
                            this.cboPayer.SelectedIndex = 0;
                        }

                        // Services reload only after the payer selection is settled, so they
                        // follow the final combo value.
                        this.LoadBillableServicesCLB();
                    }
                    
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Start-date counterpart of dteToDate_BindableValueChanged. It applies the same guard, the
        /// same restore-or-first-entry rule and the same order.
        /// </summary>
        private void dteFromDate_BindableValueChanged(object sender, EventArgs e)
        {
            string methodName = "dteFromDate_BindableValueChanged";
            try
            {
                if (!isLoading && this.dteFromDate.BindableValue != DBNull.Value && this.dteToDate.BindableValue != DBNull.Value)
                {
                    this.LoadPayerCategoryCombo();

                    if (cboPayer.SelectedValue != null)
                    {

                        if (Convert.ToInt32(cboPayer.SelectedValue) != _lastPayerOrCatId && _lastIsPayerNotCat == rbtnPayer.Checked)
                        {
                            //restore selection since Payer is not available in new date range
                            cboPayer.SelectedValue = _lastPayerOrCatId;
                        }
                        else
                        {
                            this.cboPayer.SelectedIndex = 0;
                        }

                        this.LoadBillableServicesCLB();

                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Records the newly chosen payer or category id and refreshes services. In payer mode it
        /// also sets the receiver format to the one found for that payer in billingFilter.
        /// </summary>
        private void cboPayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            string methodName = "cboPayer_SelectedIndexChanged";
            try
            {
                // Convert.ToInt32 turns a null SelectedValue into 0, so a cleared combo stores 0
                // as the last id.
                _lastPayerOrCatId = Convert.ToInt32(cboPayer.SelectedValue);
                this.updateBillableServices();

                if (rbtnPayer.Checked && cboPayer.SelectedValue != null)
                {
                    // Grouping by ReceiverFormatId and taking the first item of each group leaves
                    // one entry per distinct format. SingleOrDefault then returns that format,
                    // returns the default when there is none, and throws InvalidOperationException
                    // when the payer's rows carry two different formats; the general handler shows
                    // that error. The (int) unboxing requires SelectedValue to hold a boxed int.
                    int? receiverFormatId = billingFilter.Where(item => item.PayerId == (int)cboPayer.SelectedValue)
                                .GroupBy(item => item.ReceiverFormatId) //DISTINCT
                                .Select(grp => grp.First()) //DISTINCT
                                .Select(item => item.ReceiverFormatId).SingleOrDefault();
                    // A null result falls back to the first receiver format, or to no selection
                    // when the combo has no items. A null Items collection leaves the combo
                    // untouched.
                    if (receiverFormatId != null)
                    {
                        this.cboReceiverFormat.SelectedValue = receiverFormatId;
                    }
                    else
                    {
                        if (this.cboReceiverFormat.Items != null)
                        {
                            if (this.cboReceiverFormat.Items.Count > 0)
                                this.cboReceiverFormat.SelectedIndex = 0;
                            else
                                this.cboReceiverFormat.SelectedIndex = -1;
                        }
                    }
                }
                
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }
        /// <summary>
        /// Handles switching between payer and category mode. It reloads both lists, then records
        /// the mode and the current combo id. The date handlers compare against those two values.
        /// They are recorded after the reload, so the baseline is whatever the rebuilt combo
        /// selected.
        /// </summary>
        private void payerCatChanged(object sender, EventArgs e)
        {
            string methodName = "payerCatChanged";
            try
            {
                if (!isLoading && this.dteFromDate.BindableValue != DBNull.Value && this.dteToDate.BindableValue != DBNull.Value)
                {
                    this.LoadPayerCategoryCombo();
                    this.LoadBillableServicesCLB();
                    _lastIsPayerNotCat = rbtnPayer.Checked;
                    _lastPayerOrCatId = Convert.ToInt32(cboPayer.SelectedValue);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
        }        

        /// <summary>
        /// When ValidateCriteria passes, asks the server for missing or invalid charges that match
        /// the patient, payer, checked services and date range. The resulting text is shown in a
        /// searchable window centred on screen. When validation fails, nothing happens.
        /// </summary>
        private void btnChargeStatus_Click(object sender, EventArgs e)
        {
            string methodName = "btnChargeStatus_Click";
            try
            {
                if (ValidateCriteria())
                {
                    this.Cursor = Cursors.WaitCursor;
                    string patientDisplayId = this.txtPatientID.Text;
                    // These are direct casts, so the payer value must be a boxed int and both
                    // dates must hold a DateTime; otherwise InvalidCastException goes to the
                    // general handler. The control values are copied into locals on the UI thread,
                    // and the task lambda reads only these locals and MainSDIForm members.
                    int payerId = (int)this.cboPayer.SelectedValue;
                    string serviceIds = this.clbServices.SelectedIndicesList;
                    DateTime fromDate = (DateTime)this.dteFromDate.BindableValue;
                    DateTime toDate = (DateTime)this.dteToDate.BindableValue;
                    // The task's Result blocks the UI thread until the charge check returns, and
                    // any failure inside it arrives wrapped in an AggregateException, so it is
                    // reported through the generic Exception handler below rather than the
                    // TortaraException one.
                    string invalidChargesStr = Task.Run(() => BillingChargesWrapper.GetMissingAndInvalidChargesStr(MainSDIForm.Server, patientDisplayId, payerId, serviceIds, fromDate, toDate, this.MainSDIForm.appObject.UserID)).Result;
                    SearchableText st = new SearchableText();
                    st.StartPosition = FormStartPosition.CenterScreen;
                    st.Display(invalidChargesStr, "Missing or Invalid Charges", 440, 660);

                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                Error.Show(ex);
            }
            catch (SqlException ex)
            {
                //	Trap any SQL specific errors that we care about directly
                //	Wrap an exception around the exception
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, methodName, ex));
            }
            finally
            {
                // Also runs when validation failed, in which case the cursor was never changed.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Writes content as UTF-8 to the filename chosen in the export selection form. A null,
        /// empty or whitespace filename means nothing is written and no message appears.
        /// </summary>
        private void SaveFile(string content, ExportQueueSelectionForm.ExportQueueSelectionFormResult result)
        {
            if (!string.IsNullOrWhiteSpace(result.Filename))
            {
                try
                {
                    // WriteAllBytes creates the file or overwrites an existing one.
                    // Encoding.UTF8.GetBytes adds no byte-order mark.
                    System.IO.File.WriteAllBytes(result.Filename, System.Text.Encoding.UTF8.GetBytes(content));
                    // The success message appears only after the write has returned without an
                    // exception.
                    MessageBox.Show("The file has been sucessfully created.", "File Created Successfully");
                }
                catch (Exception e)
                {
                    // A framework exception gets this method pushed onto its call stack; any other
                    // exception is wrapped so callers always receive a TortaraException.
                    if (e is TortaraException nEx)
                    {
                        nEx.CallStack.Push(CLASS_NAME, "SaveFile");
                    }
                    else
                    {
                        e = new TortaraException(string.Empty, CLASS_NAME, "SaveFile", e);
                    }

                    throw e;
                }
            }
        }
    }
}
