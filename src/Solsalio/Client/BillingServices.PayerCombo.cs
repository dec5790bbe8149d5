/*
 * Reloads the billing payer combo box from the billing_payers_combo_p procedure, narrowed by
 * optional effective dates, and tries to keep the user's previous payer selected. If nothing is
 * selected after the reload and a billable service is supplied, it fetches the list again without
 * date limits, adds that service's payer to the items already shown, and rebinds the combo to
 * key/value pairs sorted by name. A second method calls the same procedure to check whether a
 * payer is valid for a date range. Both methods report errors through Error.Show instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Microsoft.Data.SqlClient;

using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;

using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;

namespace Solsalio.Client {
    public partial class BillingServices : MethCenteredSDIChildDoc, ISolsalioForm {

        #region Billing Payer Combo Refresh
        /// <summary>
        /// billableService is optional; without it the method only reloads and reselects, and never
        /// adds a payer from outside the date-filtered list.
        /// </summary>
        private void RefreshPayerCombo(DateTime? effectiveOn, DateTime? effectiveTo, BillingBillableService billableService = null) {
            string CURRENT_METHOD = "RefreshPayerCombo";
            DataSet ds = null;
            DataRow dr = null;
            List<object> procParams = null;
            DataTable dtBillingBillablePayers = null;
            Dictionary<int, string> dictionary = null;
            int selectedPayer;
            int enumIndex = 0;
            bool addBillablesPayer = false;

            try {
                procParams = new List<object>();

                // The selection is captured before FillBoundCombo rebinds the list, since the
                // rebind replaces it; a null SelectedValue converts to 0.
                selectedPayer = Convert.ToInt32(cboBillingPayer.SelectedValue);
                // A missing date, or the 1/1/1800 value, is passed to the procedure as a null
                // parameter rather than as a date.
                if (!effectiveOn.HasValue || effectiveOn.Value == Convert.ToDateTime("1/1/1800")) {
                    procParams.Add(null);
                } else {
                    procParams.Add(effectiveOn.Value);
                }

                if (!effectiveTo.HasValue || effectiveTo.Value == Convert.ToDateTime("1/1/1800")) {
                    procParams.Add(null);
                } else {
                    procParams.Add(effectiveTo.Value);
                }

                // If effectiveOn or effectiveTo has a date, these dates will refine the combobox data.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(
                    boundControl: cboBillingPayer
                    , remoteServer: MainSDIForm.Server
                    , selectProcedure: "billing_payers_combo_p"
                    , displayColumn: "payer_name"
                    , valueColumn: "natural_id"
                    , inludeAll: false
                    , includeNull: false
                    , sortAlphabetically: true
                    , parameters: procParams.ToArray()
                );

                // If the reload changed the selected value, the saved payer id is assigned back;
                // otherwise the first item is selected. The null check below handles the case
                // where no payer ends up selected.
                if (Convert.ToInt32(cboBillingPayer.SelectedValue) != selectedPayer) {
                    cboBillingPayer.SelectedValue = selectedPayer;
                } else {
                    cboBillingPayer.SelectedIndex = 0;
                }

                // See if we can add the billables payer info to the combobox.
                if (cboBillingPayer.SelectedValue == null && billableService != null) {
                    // The current items are copied into a standalone table because the combo is
                    // unbound and refilled below, and the copy keeps the date-filtered payers in
                    // the new list.
                    dtBillingBillablePayers = new DataTable();
                    dtBillingBillablePayers.Columns.Add(new DataColumn("payer_name", typeof(string)));
                    dtBillingBillablePayers.Columns.Add(new DataColumn("natural_id", typeof(int)));
                    foreach (DataRowView drv in cboBillingPayer.Items) {
                        dr = dtBillingBillablePayers.NewRow();
                        dr["payer_name"] = drv["payer_name"];
                        dr["natural_id"] = drv["natural_id"];
                        dtBillingBillablePayers.Rows.Add(dr);
                    }
                    dtBillingBillablePayers.AcceptChanges();

                    // Both date parameters are reset to null, so this second call asks for the
                    // payer list without the date restriction used for the combo.
                    procParams.Clear();
                    procParams.Add(null);
                    procParams.Add(null);

                    // Get the Payer that the Billable Service has.
                    ds = Task.Run(() => RemoteDataAccessServiceWrapper
                        .GetData(
                            storedProcedure: "billing_payers_combo_p",
                            retrieveSchema: false,
                            procParams.ToArray()))
                        .Result;

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                        foreach (DataRow drp in ds.Tables[0].Rows) {
                            // Only the first row whose natural_id matches the service's payer is
                            // appended, and the loop stops there.
                            if (Convert.ToInt32(drp["natural_id"]) == billableService.PayerNaturalId) {
                                dr = dtBillingBillablePayers.NewRow();
                                dr["payer_name"] = drp["payer_name"];
                                dr["natural_id"] = drp["natural_id"];
                                dtBillingBillablePayers.Rows.Add(dr);
                                addBillablesPayer = true;
                                break;
                            }
                        }
                    }

                    // DataSource must be cleared before Items.Add, because WinForms does not allow
                    // the Items collection of a data-bound combo to be modified.
                    if (addBillablesPayer) {
                        cboBillingPayer.DataSource = null;
                        dictionary = new Dictionary<int, string>();
                        foreach (DataRow drPayer in dtBillingBillablePayers.Rows) {
                            // The dictionary drops duplicate ids, such as a payer that was already
                            // in the filtered list, and keeps the first name seen for each id.
                            if (!dictionary.ContainsKey(Convert.ToInt32(drPayer["natural_id"]))) {
                                dictionary.Add(Convert.ToInt32(drPayer["natural_id"]), Convert.ToString(drPayer["payer_name"]));
                            }
                        }
                        cboBillingPayer.DisplayMember = "Value";
                        cboBillingPayer.ValueMember = "Key";
                        // enumIndex counts the items added before the service's payer, so it
                        // becomes that payer's index. For example, with names A(5), B(9), C(12)
                        // and payer 9: A raises the index to 1, B selects index 1, and C raises
                        // the counter after the selection is already made.
                        foreach (KeyValuePair<int, string> pair in dictionary.OrderBy(p => p.Value)) {
                            cboBillingPayer.Items.Add(pair);
                            if (pair.Key == billableService.PayerNaturalId) {
                                cboBillingPayer.SelectedIndex = enumIndex;
                            } else {
                                enumIndex++;
                            }
                        }
                    }
                }

                return;
            } catch (TortaraException nex) {
                // The method is added to the exception's call stack before it is displayed, so the
                // error shows where it passed through.
                nex.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
                Error.Show(nex);
                return;
            } catch (SqlException sqlEx) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, sqlEx));
                return;
            } catch (Exception ex) {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, CURRENT_METHOD, ex));
                return;
            } finally {
                // Both objects can be disposed here because the rebuilt combo holds KeyValuePair
                // items, not rows from these tables.
                if (ds != null) {
                    ds.Dispose();
                    ds = null;
                }
                if (dtBillingBillablePayers != null) {
                    dtBillingBillablePayers.Dispose();
                    dtBillingBillablePayers = null;
                }
            }
        }
        #endregion

        #region Other methods that are useful
        /// <summary>
        /// Just checks if the Payer ID is associated with the Effective dates of the Billable Service.
        /// </summary>
        private bool IsSelectedPayerIsValidForBillableServiceDate(int payerNaturalId, DateTime? effectiveFromDate, DateTime? effectiveToDate) {
            // The result stays false unless a matching payer row is found or neither date is
            // given.
            bool isSelectedPayerValid = false;

            DataSet ds = null;
            // Retrieve Data from the stored procedure.
            List<object> procParams = new List<object>();
            // When neither date is set, the payer is accepted without querying.
            if (!effectiveFromDate.HasValue && !effectiveToDate.HasValue) {
                // No need to go forward with the rest of the code.
                // If both effective from and effective to don't have a date, it means that it is an end-dater.
                isSelectedPayerValid = true;
            } else {
                // The procedure receives both dates in order, with null standing in for a missing
                // bound.
                if (effectiveFromDate.HasValue) {
                    procParams.Add(effectiveFromDate.Value);
                } else {
                    procParams.Add(null);
                }
                if (effectiveToDate.HasValue) {
                    procParams.Add(effectiveToDate.Value);
                } else {
                    procParams.Add(null);
                }

                try {

                    // Get the data from the Stored Procedure, with the Effective date Parameters defined at the Method Level
                    ds = Task.Run(() => RemoteDataAccessServiceWrapper
                        .GetData(
                            storedProcedure: "billing_payers_combo_p",
                            retrieveSchema: false,
                            procParams.ToArray()
                        )
                    )
                    .Result;

                    if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) {
                        foreach (DataRow dr in ds.Tables[0].Rows) {
                            if (Convert.ToInt32(dr["natural_id"]) == payerNaturalId) {
                                // For the matching payer, an effective_date is compared only when
                                // a from date exists. The payer is valid only if its effective
                                // date, with the time removed, is on or before the service's from
                                // date; in every other case a matching row counts as valid.
                                if (dr["effective_date"] != DBNull.Value && effectiveFromDate.HasValue) {
                                    isSelectedPayerValid = Convert.ToDateTime(dr["effective_date"]).Date <= effectiveFromDate.Value ? true : false;
                                    break;
                                } else {
                                    isSelectedPayerValid = true;
                                    break;
                                }
                            }
                        }
                    }
                } catch (Exception ex) {
                    // A failed lookup is shown to the user, and the method then returns whatever
                    // value isSelectedPayerValid held, which is false unless it was set before the
                    // error.
                    if (ex is TortaraException) {
                        ((TortaraException)ex).CallStack.Push("BillingServices", "IsSelectedPayerIsValidForBillableServiceDate");
                    } else {
                        ex = new TortaraException(string.Empty, "BillingServices", "IsSelectedPayerIsValidForBillableServiceDate", ex);
                    }
                    Error.Show(ex);
                } finally {
                    if (ds != null) {
                        ds.Dispose();
                        ds = null;
                    }
                }
            }
            // A payer id that the procedure does not return leaves the result false.
            return isSelectedPayerValid;
        }

        private bool IsPerDiemCounselingSelected() {
            // When nothing is selected, SelectedValue is null and converts to 0, so the method
            // returns false.
            int serviceType = Convert.ToInt32(cboServiceType.SelectedValue);
            return (serviceType == 30);
        }
        #endregion

        #region Non-used code
        private enum DxCodeType { ICD9, ICD10 }
        enum OpModes { View, Edit, Clone, CloneLinkedParent, New, Link, ViewLinkable, EditLinkedChild, EditLinkedParent, ViewOnly }
        #endregion

    }
}
