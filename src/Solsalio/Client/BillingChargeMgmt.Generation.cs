/*
 * Creates, regenerates, deletes and reports billing charges for the criteria on the billing charge
 * form: a payer or category, the checked billable services, a patient and a date range. Button and
 * control handlers gather these values and pass them to the BillingChargesWrapper service methods,
 * then reload the grid and reset buttons and security. Every remote async call runs through
 * Task.Run and is blocked on with .Result, so the UI thread waits until the service returns.
 * Worker methods such as GenerateNew and RegenerateAll add their name to a TortaraException call
 * stack, or wrap any other exception, and rethrow. The click handlers catch errors the same way
 * but show them with Error.Show, and the generate, regenerate-all and delete actions write an
 * audit through AuditCharges once they finish.
 */
using System;
using System.Windows.Forms;
using Solsalio.Integration.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Common;

using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Microsoft.Data.SqlClient;
using System.Data;
using Tortara.Framework.WebAPI.Billing.Shared;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Tortara.Framework.WebAPI.Shared.PatientProfile;

namespace Solsalio.Client
{
    public partial class BillingChargeMgmt : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Creates charges for the current criteria, reloads the view and audits the change. With
        /// the payer radio button checked it makes one pair of service calls for the chosen payer.
        /// Otherwise it groups the checked services by the payer that Filter gives for each one,
        /// then makes one pair of calls per payer. The grid row counts before and after generation
        /// are kept in fields for AuditCharges to read.
        /// </summary>
        private void GenerateNew()
        {
            // The method name is pushed onto, or wrapped into, the TortaraException call stack in
            // the catch blocks below.
            string func = "GenerateNew";
            try
            {
                // The finally block restores the default cursor, so it comes back even when
                // validation or a service call fails.
                Cursor = Cursors.WaitCursor;

                // Taken before validation, so it counts the grid as the user last saw it. If
                // ValidateCriteria fails, only this count is set: no post count is taken and no
                // audit is written.
                _auditPreGenAuditRowCount = grdMain.DataRows.Count;

                if (ValidateCriteria())
                {
                    if (rbtnPayer.Checked)
                    {
                        int payerId = (int)cboPayer.SelectedValue;
                        string serviceIds = clbServices.SelectedIndicesList;
                        String pId = txtPatientID.Text;
                        // GenerateNewCharges gets the actual client id resolved from the display
                        // id typed in txtPatientID, but the DTO call further down is given the raw
                        // text.
                        int patientActualID = (int)Tortara.Framework.Common.CommonMethods.GetActiveClientIdActual("", pId, true);
                        DateTime fromDate = dteFromDate.Value;
                        DateTime toDate = dteToDate.Value;

                        // ✅ Use Task.Run to call async methods synchronously
                        _ = Task.Run(() =>
                            BillingChargesWrapper.GenerateNewCharges(
                                MainSDIForm.Server,
                                patientActualID.ToString(),
                                payerId,
                                serviceIds,
                                fromDate,
                                toDate,
                                MainSDIForm.appObject.UserID
                            )
                        ).Result;

                        // A second, DTO-based call follows with the same payer, services, user and
                        // patient text. It starts only after the first call returns, because
                        // .Result blocks. Its dates are read from BindableValue cast to DateTime
                        // rather than from Value.
                        ChargeParamsDTO newValues = new ChargeParamsDTO();
                        newValues.PayerId = (int)cboPayer.SelectedValue;
                        newValues.FromDate = (DateTime)dteFromDate.BindableValue;
                        newValues.ToDate = (DateTime)dteToDate.BindableValue;
                        newValues.BillableServiceIds = clbServices.SelectedIndicesList;
                        newValues.UserId = MainSDIForm.appObject.UserID;
                        newValues.PatientId = txtPatientID.Text;

                        // ✅ Use Task.Run sa lahat ng async wrapper calls
                        _ = Task.Run(() =>
                            BillingChargesWrapper.GenerateOldSchoolCharges(newValues)
                        ).Result;
                    }
                    else
                    {
                        // rbtnCategory
                        List<int> payerIds = new List<int>();

                        // First pass: collect the distinct payer ids of the checked services.
                        // SingleOrDefault returns 0 when no Filter entry matches the service id
                        // and throws InvalidOperationException when more than one does; the
                        // general catch wraps that exception. Example: services 4 and 7 under
                        // payer 2 and service 9 under payer 5 give payerIds [2, 5].
                        foreach (var checkedItem in clbServices.CheckedItems)
                        {
                            // Get the ID of the billable service from the checked item
                            int billableServiceId = (int)checkedItem.GetType().GetProperty("ID").GetValue(checkedItem);

                            // Find the PayerId from the Filter list based on the billable service ID
                            int payerId = Filter.Where(item => item.BillableServiceId == billableServiceId).Select(item => item.PayerId).SingleOrDefault();

                            // Check if the payer ID is already in the list
                            if (!payerIds.Contains(payerId))
                            {
                                // If the payer ID is not in the list, add it
                                payerIds.Add(payerId);
                            }
                        }

                        // Declared outside the payer loop but cleared at the start of every
                        // iteration.
                        string bsIdString = "";

                        // Iterate through the list to get unique payer IDs
                        foreach (int payerId in payerIds)
                        {
                            // Cleared for each payer, so each payer's calls carry only that
                            // payer's services.
                            bsIdString = "";

                            // Second pass over the same checked items keeps the services whose
                            // Filter payer equals the current payer. It builds a list with a comma
                            // after each id: for payer 2 in the example above the result is "4,7,"
                            // with a trailing comma.
                            foreach (var checkedItem in clbServices.CheckedItems)
                            {
                                // Get the ID of the billable service from the checked item
                                int billableServiceId = (int)checkedItem.GetType().GetProperty("ID").GetValue(checkedItem);

                                int pId = Filter.Where(item => item.BillableServiceId == billableServiceId).Select(item => item.PayerId).SingleOrDefault();

                                if (pId == payerId)
                                {
                                    bsIdString += billableServiceId.ToString() + ",";
                                }
                            }


                            // Locals for the current payer, captured by the lambdas below, which
                            // run and finish before the loop moves on.
                            int payerId_ = payerId;
                            string serviceIds = bsIdString;
                            String pId_ = txtPatientID.Text;
                            // The patient's actual id is resolved again for each payer.
                            int patientActualID = (int)Tortara.Framework.Common.CommonMethods.GetActiveClientIdActual("", pId_, true);
                            DateTime fromDate = dteFromDate.Value;
                            DateTime toDate = dteToDate.Value;

                            // ✅ Use Task.Run to call async methods synchronously
                            _ = Task.Run(() =>
                                BillingChargesWrapper.GenerateNewCharges(
                                    MainSDIForm.Server,
                                    patientActualID.ToString(),
                                    payerId_,
                                    serviceIds,
                                    fromDate,
                                    toDate,
                                    MainSDIForm.appObject.UserID
                                )
                            ).Result;


                            // Unlike the payer branch, this DTO takes the payer id and service
                            // list built for the current payer, not the values read from the combo
                            // and list controls.
                            ChargeParamsDTO newValues = new ChargeParamsDTO();
                            newValues.PayerId = payerId_;
                            newValues.FromDate = (DateTime)dteFromDate.BindableValue;
                            newValues.ToDate = (DateTime)dteToDate.BindableValue;
                            newValues.BillableServiceIds = serviceIds;
                            newValues.UserId = MainSDIForm.appObject.UserID;
                            newValues.PatientId = txtPatientID.Text;

                            // ✅ Use Task.Run sa lahat ng async wrapper calls
                            _ = Task.Run(() =>
                                BillingChargesWrapper.GenerateOldSchoolCharges(newValues)
                            ).Result;
                        }
                    }

                    // Runs once, after every payer's calls have returned: the grid is reloaded and
                    // buttons and security are reset, with btnGenerateNew enabled explicitly
                    // between them.
                    ViewExisting();
                    SetButtonState();
                    btnGenerateNew.Enabled = true;
                    SetSecurity();

                    // Read only after ViewExisting has reloaded the grid, so the difference from
                    // the pre count reflects the rows this run added.
                    _auditPostGenAuditRowCount = grdMain.DataRows.Count;

                    // AuditCharges reads the two stored counts; this generate path passes 1.
                    AuditCharges(1);
                }
            }
            catch (TortaraException err)
            {
                // A TortaraException already carries a call stack, so this frame is added and the
                // same object is rethrown. SqlException and all other exceptions are wrapped in a
                // new TortaraException, including the AggregateException that .Result throws when
                // a task faults.
                err.CallStack.Push(CLASS_NAME, func);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Regenerates charges for the selected payer, checked services, patient and dates, using a
        /// pair of calls that mirrors GenerateNew's payer branch, then reloads the view. It has no
        /// category branch and reads cboPayer.SelectedValue whichever radio button is checked.
        /// Auditing is left to btnRegenAll_Click.
        /// </summary>
        private void RegenerateAll()
        {
            string func = "RegenerateAll";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (ValidateCriteria())
                {
                    int payerId = (int)cboPayer.SelectedValue;
                    string serviceIds = clbServices.SelectedIndicesList;
                    String pId = txtPatientID.Text;
                    DateTime fromDate = dteFromDate.Value;
                    DateTime toDate = dteToDate.Value;

                    // RegenerateCharges gets the resolved actual id turned back into a string,
                    // while RegenerateOldSchoolCharges below gets the display id text.
                    int patientActualID = (int)Tortara.Framework.Common.CommonMethods.GetActiveClientIdActual("", pId, true);
                    _ = Task.Run(() =>
                        BillingChargesWrapper.RegenerateCharges(
                            MainSDIForm.Server,
                            Convert.ToString(patientActualID),
                            payerId,
                            serviceIds,
                            fromDate,
                            toDate,
                            MainSDIForm.appObject.UserID
                        )
                     ).Result;

                    // The DTO is filled from the controls again; its dates come from
                    // BindableValue, not from the Value locals above.
                    ChargeParamsDTO newValues = new ChargeParamsDTO();
                    newValues.PayerId = (int)cboPayer.SelectedValue;
                    newValues.FromDate = (DateTime)dteFromDate.BindableValue;
                    newValues.ToDate = (DateTime)dteToDate.BindableValue;
                    newValues.BillableServiceIds = clbServices.SelectedIndicesList;
                    newValues.UserId = MainSDIForm.appObject.UserID;
                    newValues.PatientId = txtPatientID.Text;

                    // ✅ Use Task.Run sa lahat ng async wrapper calls
                    _ = Task.Run(() =>
                        BillingChargesWrapper.RegenerateOldSchoolCharges(newValues)
                    ).Result;


                    // Reloads and resets only after both regeneration calls have completed.
                    ViewExisting();
                    SetButtonState();
                    btnGenerateNew.Enabled = true;
                    SetSecurity();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

        }

        /// <summary>
        /// Regenerates only the charge that is current in the grid, then selects it again. The
        /// charge is kept in oldCharge before ViewExisting reloads the grid, and its NaturalId is
        /// used after the reload to find the matching row.
        /// </summary>
        private void RegenerateSelected()
        {
            string func = "RegenerateSelected";
            try
            {
                this.Cursor = Cursors.WaitCursor;

                if (ValidateCriteria())
                {
                    BillingCharge oldCharge = CurrentCharge;

                    int payerId_ = (int)cboPayer.SelectedValue;
                    string serviceIds = clbServices.SelectedIndicesList;
                    String pId_ = txtPatientID.Text;
                    DateTime fromDate = dteFromDate.Value;
                    DateTime toDate = dteToDate.Value;

                    // The whole BillingCharge is passed along with the criteria and the patient
                    // display id as typed.
                    _ = Task.Run(() =>
                        BillingChargesWrapper.RegenerateCharge(
                            MainSDIForm.Server,
                            oldCharge,
                            payerId_,
                            fromDate,
                            toDate,
                            serviceIds,
                            MainSDIForm.appObject.UserID,
                            pId_
                        )
                    ).Result;

                    ViewExisting();
                    SetButtonState();
                    btnGenerateNew.Enabled = true;
                    SetSecurity();
                    // Clearing first means the regenerated charge's row is the only row left
                    // selected. The value FindRow returns is used directly as an index into
                    // DataRows.
                    grdMain.SelectedRows.Clear();
                    grdMain.SelectedRows.Add(grdMain.DataRows[FindRow(oldCharge.NaturalId)]);
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unchecks every checked entry in clbServices; the list items and the payer combo are left
        /// alone.
        /// </summary>
        private void UnselectAllServices()
        {
            string func = "UnselectAllServices";
            try
            {
                foreach (int i in clbServices.CheckedIndices)
                {
                    clbServices.SetItemChecked(i, false);
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                throw err;
            }
            catch (SqlException err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
            catch (Exception err)
            {
                throw new TortaraException("", CLASS_NAME, func, err);
            }
        }

        /// <summary>
        /// Validates before calling GenerateNew, which validates again. Errors from GenerateNew
        /// arrive as TortaraException with GenerateNew on the call stack. This handler adds itself
        /// and shows the error instead of rethrowing it.
        /// </summary>
        private void btnGenerateNew_Click(object sender, EventArgs e)
        {
            string func = "btnGenerateNew_Click";

            try
            {
                if (ValidateCriteria())
                {
                    GenerateNew();
                    SetSecurity();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            finally
            {
                // Restores the cursor even though GenerateNew already resets it in its own finally
                // block.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Works as cancel first and close second. In any mode other than View it switches back to
        /// View and resets buttons, security and labels. Only a click while already in View closes
        /// the form, passing Tag as a string.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string func = "btnClose_Click";

            try
            {
                if (currentMode != Tortara.Framework.Remote.Shared.Enumerators.FormModes.View)
                {
                    currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.View;

                    SetButtonState();
                    SetSecurity();
                    ResetLabels();
                }
                else
                    this.Close(Tag.ToString());
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
        }

        /// <summary>
        /// Stores the chosen payer or category id in _lastPayerOrCatId, which the date handlers use
        /// to restore the selection after reloading the combo, then refreshes the billable
        /// services. Convert.ToInt32 turns a null SelectedValue into 0.
        /// </summary>
        private void cboPayer_SelectedIndexChanged(object sender, EventArgs e)
        {
            string func = "cboPayer_SelectedIndexChanged";

            try
            {
                _lastPayerOrCatId = Convert.ToInt32(cboPayer.SelectedValue);

                UpdateBillableServices();
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
        }

        /// <summary>
        /// AllowChange is checked for the current charge before the user sees any warning. A delete
        /// happens only after AllowChange passes and the user answers Yes; it is then audited with
        /// 5.
        /// </summary>
        private void btnDeleteSelected_Click(object sender, EventArgs e)
        {
            string func = "btnDeleteSelected_Click";

            try
            {
                if (MainSDIForm.AllowChange(0, 0, 0, 0, 0, CurrentCharge.NaturalId, DateTime.Now, 1, true, false))
                {
                    if (DialogResult.Yes == MessageBox.Show("WARNING: This operation will prevent generation of associated claims unless the charge is regenerated.\n\nAre you sure you wish to continue?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        DeleteCharge();
                        AuditCharges(5);
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
        }

        /// <summary>
        /// Checks AllowChange against the whole Charges collection, then asks for confirmation
        /// before deleting all charges and auditing with 3. The wait cursor is set only after the
        /// user confirms, and the finally block restores it.
        /// </summary>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            string func = "btnDeleteAll_Click";

            try
            {
                if (MainSDIForm.AllowChange(Charges, false)) 
                {
                    if (DialogResult.Yes == MessageBox.Show("WARNING: This operation will prevent generation of associated claims unless the charges are regenerated.\n\nAre you sure you wish to continue?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning))
                    {
                        this.Cursor = Cursors.WaitCursor;
                        DeleteCharges();
                        AuditCharges(3);
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shows the patient search dialog and fetches the patient by the id it returns. The
        /// patient's DisplayID goes into txtPatientID, which the generation methods later resolve
        /// back to an actual id. A failure in the fetch comes out of .Result and is shown through
        /// Error.Show.
        /// </summary>
        private void btnPatientSearch_Click(object sender, EventArgs e)
        {
            string func = "btnPatientSearch_Click";
            try
            {
                int patient_id;
                var form = new PatientSearch(MainSDIForm);
                patient_id = form.Display();

                var patientInfo = Task.Run(() =>
                    PatientInfoServiceWrapper.GetPatient(
                        MainSDIForm.Server,
                        patient_id
                    )
                ).Result;
                txtPatientID.Text = patientInfo.DisplayID;
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
        }

        private void btnUnselectAll_Click(object sender, EventArgs e)
        {
            UnselectAllServices();
        }

        /// <summary>
        /// Runs only when the form is not loading and both dates hold values. It reloads the
        /// payer/category combo, then restores the last chosen id when the reload changed the
        /// selection and the radio mode still matches _lastIsPayerNotCat; otherwise it selects the
        /// first entry. Example: last id 12 in payer mode and a reload that leaves 3 selected gives
        /// 12; the same case after a switch to category mode gives index 0. The service list is
        /// reloaded last, so it follows the final combo choice.
        /// </summary>
        private void dteToDate_BindableValueChanged(object sender, EventArgs e)
        {
            if (!IsLoading 
                && dteFromDate.BindableValue != DBNull.Value 
                && dteToDate.BindableValue != DBNull.Value)
            {
                LoadPayerCategoryCombo();

                // if it's the same payer or category will not be added to the list
                // so it will go back to showing ALL 
                if (Convert.ToInt32(cboPayer.SelectedValue) != _lastPayerOrCatId
                    && _lastIsPayerNotCat == rbtnPayer.Checked
                    )
                {
                    cboPayer.SelectedValue = _lastPayerOrCatId;

                }
                else
                {
                    cboPayer.SelectedIndex = 0;
                }

                LoadBillableServicesCLB();
            }
        }

        /// <summary>
        /// Same steps as dteToDate_BindableValueChanged, triggered by the start date, so a change
        /// to either end of the range rebuilds the combo and the service list.
        /// </summary>
        private void dteFromDate_BindableValueChanged(object sender, EventArgs e)
        {
            if (!IsLoading
                && dteFromDate.BindableValue != DBNull.Value
                && dteToDate.BindableValue != DBNull.Value
                )
            {
                 LoadPayerCategoryCombo();

                // if it's the same payer or category will not be added to the list
                // so it will go back to showing ALL 
                if (Convert.ToInt32(cboPayer.SelectedValue) != _lastPayerOrCatId
                    && _lastIsPayerNotCat == rbtnPayer.Checked
                    )
                {
                    cboPayer.SelectedValue = _lastPayerOrCatId;

                }
                else
                {
                    cboPayer.SelectedIndex = 0;
                }

                LoadBillableServicesCLB();

            }

        }

        /// <summary>
        /// Asks the service for a text report of missing and invalid charges for the current
        /// criteria and shows it in a SearchableText window centered on the screen. Unlike the
        /// generation paths, it passes the patient display id as typed, not the resolved actual id.
        /// </summary>
        private void btnChargeStatus_Click(object sender, EventArgs e)
        {
            string func = "btnChargeStatus_Click";
            try
            {
                if (ValidateCriteria())
                {
                    // The wait cursor is set only after validation passes; the finally block
                    // restores it on every path.
                    this.Cursor = Cursors.WaitCursor;

                    int payerId = (int)cboPayer.SelectedValue;
                    string serviceIds = clbServices.SelectedIndicesList;
                    string patientDisplayId = txtPatientID.Text;
                    DateTime fromDate = dteFromDate.Value;
                    DateTime toDate = dteToDate.Value;

                    string missingChargeList = Task.Run(() =>
                        BillingChargesWrapper.GetMissingAndInvalidChargesStr(
                            MainSDIForm.Server,
                            patientDisplayId,
                            payerId,
                            serviceIds,
                            fromDate,
                            toDate,
                            MainSDIForm.appObject.UserID
                        )
                    ).Result;
                    SearchableText s = new SearchableText
                    {
                        StartPosition = FormStartPosition.CenterScreen
                    };
                    s.Display(missingChargeList, "Missing or Invalid Charges", 440, 660);
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Leaving either responsibility box reruns FillDataLabels so the labels are recomputed
        /// from the current values.
        /// </summary>
        private void ntxtPatientResponsibility_Leave(object sender, EventArgs e)
        {
            FillDataLabels();
        }

        private void ntxtPayerResponsibility_Leave(object sender, EventArgs e)
        {
            FillDataLabels();
        }

        /// <summary>
        /// Loads the charges for the current criteria. Button state is updated and BSCurrentChanged
        /// is called only when CurrentBinding is set after the load; when CurrentBinding is null
        /// the buttons stay as they were.
        /// </summary>
        private void btnViewExisting_Click(object sender, EventArgs e)
        {
            string func = "btnViewExisting_Click()";

            try
            {
                ViewExisting();

                if (CurrentBinding != null)
                {
                    SetButtonState();
                    btnGenerateNew.Enabled = true;
                    btnRegenAll.Enabled = true;
                    SetSecurity();
                    BSCurrentChanged();
                }

            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
        }

        /// <summary>
        /// SaveCharge runs only when ValidateDetails passes. The form then goes back to View mode
        /// and refreshes buttons, security and labels. If SaveCharge throws, the mode stays
        /// unchanged.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string func = "btnSave_Click";

            try
            {
                if (ValidateDetails())
                {
                    SaveCharge();
                    currentMode = Tortara.Framework.Remote.Shared.Enumerators.FormModes.View;

                    SetButtonState();
                    SetSecurity();
                    FillDataLabels();
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
        }

        /// <summary>
        /// ValidateCriteria and then AllowChange over all Charges must both pass before
        /// RegenerateAll runs, and the audit with 2 is written after it returns. RegenerateAll
        /// validates once more inside, and the finally block here restores the cursor as well.
        /// </summary>
        private void btnRegenAll_Click(object sender, EventArgs e)
        {
            string func = "btnRegenAll_Click";

            try
            {
                if (ValidateCriteria())
                {
                    if (MainSDIForm.AllowChange(Charges, true))
                    {
                        RegenerateAll();
                        SetSecurity();
                        AuditCharges(2);
                    }
                }
            }
            catch (TortaraException err)
            {
                err.CallStack.Push(CLASS_NAME, func);
                Error.Show(err);
            }
            catch (SqlException err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            catch (Exception err)
            {
                Error.Show(new TortaraException("", CLASS_NAME, func, err));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
