/*
 * Covers several parts of the Orders form: reading titration direction for an order type, enabling
 * the Save and Display Daily buttons by order mode and user permission, toggling the display-daily
 * flag, batch-saving the current order for other patients, and turning order types into display
 * labels. CheckTitrateType reads dsTitrateType. CheckSecurity depends on miOrderMode and the
 * application's SecurityAccessCollection. btnBatchSave_Click hands off to
 * SelectPatientsForBatchSelection, which fills BatchOrderSelectedPatients through a
 * PatientSelection dialog and calls SaveData once the user confirms. Private helpers rethrow
 * errors as TortaraException with their call frame added, while the event handlers and the batch
 * routine show errors through Error.Show.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Solsalio.Common;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Tortara.Framework.WebAPI.Core.Shared;
using Order_WebAPI = Tortara.Framework.WebAPI.Pharmacy.Shared.Orders.Order;

namespace Solsalio.Client
{
    /// <summary>
    /// Order
    /// </summary>
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Private Methods

        /// <summary>
        /// Returns the type of titrate up or down as Integer
        /// </summary>
        /// <returns>int</returns>
        private int CheckTitrateType(int typeid)
        {
            string METHOD_NAME = "CheckTitrateType()";
            try
            {
                DataView dv = new DataView();
                // When dsTitrateType holds no tables, the result is 0, the same as an order type
                // that titrates in neither direction.
                if (dsTitrateType.Tables.Count > 0)
                {
                    dv = new DataView(dsTitrateType.Tables[0]);
                    // The filter is built as text, so typeid 5 gives the filter "id=5", and only
                    // the first matching row is read.
                    dv.RowFilter = "id=" + typeid;

                    // Returns 1 for up only, 2 for down only, 3 for both and 0 for neither, so
                    // titrate_up=true with titrate_down=false gives 1. The filter is assumed to
                    // match a row: dv[0] on no match throws, and that error comes back as a
                    // TortaraException.
                    if (Convert.ToBoolean(dv[0]["titrate_up"]) && !Convert.ToBoolean(dv[0]["titrate_down"]))
                    {
                        return 1;
                    }
                    else if (!Convert.ToBoolean(dv[0]["titrate_up"]) && Convert.ToBoolean(dv[0]["titrate_down"]))
                    {
                        return 2;
                    }
                    else if (Convert.ToBoolean(dv[0]["titrate_up"]) && Convert.ToBoolean(dv[0]["titrate_down"]))
                    {
                        return 3;
                    }
                    else
                    {
                        return 0;
                    }
                }
                else
                {
                    return 0;
                }

            }

            catch (TortaraException exp)
            {
                // The method name is pushed onto the exception's call stack before rethrowing, so
                // the caller sees this method in the framework's trace.
                exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exp;
            }

            catch (SqlException exp)
            {
                throw new TortaraException(ref_mod.StaticResMan.GetString((int)ExceptionCodes.UNABLE_TO_SAVE), CLASS_NAME, METHOD_NAME, exp);
            }

            catch (Exception exp)
            {
                // Any other failure, such as indexing past an empty view, is reported under the
                // UNABLE_TO_SAVE message even though nothing is being saved.
                throw new TortaraException(ref_mod.StaticResMan.GetString((int)ExceptionCodes.UNABLE_TO_SAVE), CLASS_NAME, METHOD_NAME, exp);
            }
        }

        /// <summary>
        /// Check Security.
        /// </summary>
        private void CheckSecurity() {

            string METHOD_NAME = "CheckSecurity";

            try {

                // Both buttons are always set together. DisplayOnly disables them without checking
                // permissions, and any mode other than the three handled here leaves them as they
                // were.
                if (miOrderMode == MethEnumerators.OrderMode.DisplayOnly) {
                    btnSave.Enabled = false;
                    btnDisplayDaily.Enabled = false;
                }
                else if (miOrderMode == MethEnumerators.OrderMode.Modify) {

                    // In Modify mode the user's edit permission on this form's SecurityObjectID
                    // decides whether the buttons are enabled. AddNew checks add permission in the
                    // same way.
                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasEditPermission(1, SecurityObjectID)) {
                        btnSave.Enabled = true;
                        btnDisplayDaily.Enabled = true;
                    }
                    else {
                        btnSave.Enabled = false;
                        btnDisplayDaily.Enabled = false;
                    }
                }
                else if (miOrderMode == MethEnumerators.OrderMode.AddNew) {

                    if (((App)MainSDIForm.appObject).SecurityAccessCollection.HasAddPermission(1, SecurityObjectID)) {
                        btnSave.Enabled = true;
                        btnDisplayDaily.Enabled = true;
                    }
                    else {
                        btnSave.Enabled = false;
                        btnDisplayDaily.Enabled = false;
                    }
                }
            }
            catch (TortaraException exp) {

                exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw exp;
            }

            catch (SqlException exp) {
                throw new TortaraException(ref_mod.StaticResMan.GetString((int)ExceptionCodes.UNABLE_TO_SAVE), CLASS_NAME, METHOD_NAME, exp);
            }

            catch (Exception exp) {
                throw new TortaraException(ref_mod.StaticResMan.GetString((int)ExceptionCodes.UNABLE_TO_SAVE), CLASS_NAME, METHOD_NAME, exp);
            }
        }

        /// <summary>
        /// Toggles the value for DisplayDaily
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDisplayDaily_Click(object sender, EventArgs e) {

            string METHOD_NAME = "btnDisplayDaily_Click";

            try {

                // Only an order that already has an ID is updated through the service. An unsaved
                // order only flips the checkbox, and that value is read later when the order is
                // saved.
                if (objOrder != null && objOrder.lOrderID > 0) {


                    // The service call runs on a pool thread, but .Result blocks the UI thread
                    // until it finishes. If the call fails, .Result throws, the catch blocks below
                    // handle it, and the local flag and checkbox stay unchanged.
                    Task<int> setDisplayDailyTask = Task.Run(() => OrderServiceWrapper.SetDisplayDaily(objOrder.lOrderID, !objOrder.DisplayDaily));
                    int result = setDisplayDailyTask.Result;

                    // Both lines negate the same old value, so the checkbox and
                    // objOrder.DisplayDaily end up equal. Swapping their order would set the
                    // checkbox back to the old value.
                    chkDisplayDaily.Checked = !objOrder.DisplayDaily;
                    objOrder.DisplayDaily = !objOrder.DisplayDaily;
                }
                else {
                    chkDisplayDaily.Checked = !chkDisplayDaily.Checked;
                }
            }

            catch (TortaraException exp) {

                // As an event handler this method shows the error to the user instead of
                // rethrowing it.
                exp.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Tortara.Framework.Common.Error.Show(exp);
            }

            catch (SqlException exp) {
                Error.Show(new TortaraException(ref_mod.StaticResMan.GetString((int)ExceptionCodes.UNABLE_TO_SAVE), CLASS_NAME, METHOD_NAME, exp));
            }

            catch (Exception exp) {
                Error.Show(new TortaraException(ref_mod.StaticResMan.GetString((int)ExceptionCodes.UNABLE_TO_SAVE), CLASS_NAME, METHOD_NAME, exp));
            }
        }

        /// <summary>
        /// Prompts the user to select the set of patients to whome 
        /// this order will be applied.
        /// </summary>
        protected virtual void SelectPatientsForBatchSelection()
        {
            PatientSelection patientSelectionForm = null;
            // Records whether any patients were selected before the dialog opens, so that a cancel
            // can decide whether to discard the selections.
            bool hasOriginalSelections = BatchOrderSelectedPatients.Any();
            // The form is created outside the try block so the finally block can always dispose
            // it.
            patientSelectionForm = new PatientSelection();
            int newSelectionsCount = 1;

            try
            {
                // A batch order needs a current patient as its source, so the dialog is never
                // shown while CurrentPatientID is below 1.
                if (MainSDIForm.CurrentPatientID < 1)
                {
                    MessageBox.Show("Please select an intial patient first before creating a batch order.");
                }
                else if (patientSelectionForm.Display("Patient Selection", MainSDIForm, new SelectionFormCollection(), BatchOrderSelectedPatients) == DialogResult.OK)
                {
                    // remove current patient (if exist) from the selection since the view has not been refreshed yet.
                    bool containsCurrentPatient = BatchOrderSelectedPatients
                        .Where(sfi => string.Equals(sfi.Key, Convert.ToString(MainSDIForm.CurrentPatientID), StringComparison.InvariantCultureIgnoreCase))
                        .Any();
                    if (containsCurrentPatient)
                    {
                        // The current patient is excluded from the count. For example, 3
                        // selections that include the current patient give 2 others, and a
                        // selection of only the current patient gives 0, so no prompt appears.
                        newSelectionsCount = (BatchOrderSelectedPatients.Count > 1) ? BatchOrderSelectedPatients.Count - 1 : 0;
                    }
                    else
                    {
                        // When the current patient was not picked, every selection counts. The key
                        // match above compares the patient ID as text, ignoring case.
                        newSelectionsCount = BatchOrderSelectedPatients.Count;
                    }

                    if (newSelectionsCount >= 1) // to avoid negative number and zero
                    {
                        // SaveData runs only on Yes. Answering No keeps the selections in
                        // BatchOrderSelectedPatients for a later attempt.
                        if (MessageBox.Show("You are about to save identical orders for " + newSelectionsCount + " other patient(s). Continue?", "Batch Save", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            SaveData();
                        }
                    }
                }
                else
                {
                    // user cancelled the operation, clear out any selections made if there was no original selection
                    if (!hasOriginalSelections)
                    {
                        // When selections existed before the dialog, a cancel leaves
                        // BatchOrderSelectedPatients as it is.
                        BatchOrderSelectedPatients.Clear();
                    }
                }
            }
            catch (Exception exp)
            {
                if (exp is TortaraException)
                {
                    (exp as TortaraException).CallStack.Push("Order", "SelectPatientsForBatchSelection");
                }
                else
                {
                    // Other exceptions are wrapped with an empty message so Error.Show always gets
                    // a TortaraException.
                    exp = new TortaraException(string.Empty, "Order", "SelectPatientsForBatchSelection", exp);
                }

                // Errors, including any raised by SaveData, are shown here and never propagate to
                // the click handler.
                Error.Show(exp);
            }
            finally
            {
                // Disposal runs on every path, including after an exception or a cancelled dialog.
                patientSelectionForm.Dispose();
                patientSelectionForm = null;
            }
        }

        /// <summary>
        /// Prompts the user to select which patients the order will be applied to.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBatchSave_Click(object sender, EventArgs e)
        {
            SelectPatientsForBatchSelection();
        }
        /// <summary>
        /// Maps each OrderTypes value to the label shown for it. The labels are kept as they stand:
        /// Schedule gives "Schedule Only" and PhaseSchedule gives "Phase Only".
        /// </summary>
        protected virtual string ToString(OrderTypes orderType)
        {
            string orderTypeString = string.Empty;

            switch (orderType)
            {
                case OrderTypes.Special: orderTypeString = "Specials"; break;
                case OrderTypes.DoseChange: orderTypeString = "Dose Change"; break;
                case OrderTypes.TitrateUp: orderTypeString = "Titrate Up"; break;
                case OrderTypes.Phase: orderTypeString = "Phase Schedule"; break;
                case OrderTypes.AdministrativeDetox: orderTypeString = "Administrative Detox"; break;
                case OrderTypes.DrugType: orderTypeString = "Drug Type"; break;
                case OrderTypes.Schedule: orderTypeString = "Schedule Only"; break;
                case OrderTypes.PhaseSchedule: orderTypeString = "Phase Only"; break;
                case OrderTypes.DrugTypeTitrate: orderTypeString = "Custom Titrate"; break;
                case OrderTypes.CustomOrder: orderTypeString = "Custom Order"; break;
                case OrderTypes.VoluntaryDetox: orderTypeString = "Voluntary Detox"; break;
                case OrderTypes.FinancialDetox: orderTypeString = "Financial Detox"; break;

                // Any value without a case here, such as an integer cast to OrderTypes, throws
                // InvalidEnumArgumentException. This method does not catch it.
                default: throw new InvalidEnumArgumentException("orderType", (int)orderType, typeof(OrderTypes));
            }

            return orderTypeString;
        }
        #endregion
    }
}
