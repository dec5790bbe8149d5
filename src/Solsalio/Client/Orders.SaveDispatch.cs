/*
 * SaveOrder saves the order the Orders form describes, for one or more patients. It asks for
 * confirmation before a signed single order is changed, checks the user's access to the order type
 * selected in cboOrder, prepares orders for add or edit mode, and then calls the per-type handler
 * whose tab value matches that selection. The handlers shown validate orders, copy detail values
 * from form controls, save each order through the order service, and return one OrderResult per
 * order. SaveOrder then turns those results into a success message, an empty list or a thrown
 * TortaraException, using miOrderMode, objOrder and NeedsDoseInfoRefresh as shared form state.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using System.Collections.Generic;
using System.Linq;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Common;
using static Solsalio.Common.MethEnumerators;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Controls;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Handles saving an order.
        /// </summary>
        /// <param name="patientIDs">IDs of patients attached to orders.</param>
        /// <exception cref="ArgumentNullException">If <paramref name="patientIDs"/> is either null or empty.</exception>
        protected virtual IEnumerable<OrderResult> SaveOrder(IEnumerable<int> patientIDs)
        {
            // An empty sequence is rejected with ArgumentNullException as well as null. Later code
            // calls Any() and Count() on patientIDs again, so it is enumerated more than once.
            if (patientIDs == null || !patientIDs.Any())
                throw new ArgumentNullException(nameof(patientIDs));

            // Stays null unless a multi-result save has a failure with GeneralFailure false; each
            // such failure adds one line to its CallStack.
            TortaraException ne = null;
            IEnumerable<OrderResult> results = null;

            // create a mapping between our order type combo and our save functions
            var addModeFuncs = new List<Tuple<int, Func<IEnumerable<Order>, IEnumerable<OrderResult>>>>
            {
                Tuple.Create((int)OrderTabs.enuDrugDoseTypeChange, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(AddMode_DrugDoseTypeChange)),
                Tuple.Create((int)OrderTabs.enuDosageChange, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(AddMode_DosageChange)),
                Tuple.Create((int)OrderTabs.enuSchedulePhaseChange, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(AddMode_SchedulePhaseChange)),
                Tuple.Create((int)OrderTabs.enuSpecialTakeouts, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(AddMode_SpecialTakeouts)),
                Tuple.Create((int)OrderTabs.enuCustomOrder, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(AddMode_CustomOrder)), 
                Tuple.Create((int)OrderTabs.enuCustomTitrateDetox, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(AddMode_TitrateDetox))
            };
            // Each tuple pairs an OrderTabs value, cast to int, with the handler for that tab. The
            // lookup below uses First(), so a selected cboOrder value that has no entry throws
            // InvalidOperationException.
            var editModeFuncs = new List<Tuple<int, Func<IEnumerable<Order>, IEnumerable<OrderResult>>>>
            {
                Tuple.Create((int)OrderTabs.enuDrugDoseTypeChange, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(EditMode_DrugDoseTypeChange)),
                Tuple.Create((int)OrderTabs.enuDosageChange, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(EditMode_DosageChange)),
                Tuple.Create((int)OrderTabs.enuSchedulePhaseChange, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(EditMode_SchedulePhaseChange)),
                Tuple.Create((int)OrderTabs.enuSpecialTakeouts, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(EditMode_SpecialTakeouts)),
                Tuple.Create((int)OrderTabs.enuCustomOrder, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(EditMode_CustomOrder)), 
                Tuple.Create((int)OrderTabs.enuCustomTitrateDetox, new Func<IEnumerable<Order>, IEnumerable<OrderResult>>(EditMode_TitrateDetox))
            };
            // Both maps are keyed by the current miOrderMode, so indexing with miOrderMode always
            // finds an entry. Whether the add or the edit list is used is decided by the mode test
            // below, not by the key.
            var addModeFuncMap = new Dictionary<Solsalio.Common.MethEnumerators.OrderMode, IEnumerable<Tuple<int, Func<IEnumerable<Order>, IEnumerable<OrderResult>>>>>
            {
                { miOrderMode, addModeFuncs }
            };
            var editModeFuncMap = new Dictionary<Solsalio.Common.MethEnumerators.OrderMode, IEnumerable<Tuple<int, Func<IEnumerable<Order>, IEnumerable<OrderResult>>>>>
            {
                { miOrderMode, editModeFuncs }
            };

            // bContinue turns false only when the user declines the signed-order prompt.
            // bIsEditingSigned is passed to PrepareOrders_EditMode as bVoidSignatures.
            var bContinue = true;
            var bIsEditingSigned = false;

            // The signed prompt applies only to a single patient with a loaded objOrder, so on
            // this path the message always uses the singular wording.
            if (patientIDs.Count() == 1 && objOrder != null)
            {
                var iSignedStatus = objOrder.iSignedStatus;
                // Statuses 1 through 4 count as signed here. Status 3 shows the prompt, while 0 or
                // 5 saves without asking.
                if (iSignedStatus > 0 && iSignedStatus < 5)
                {
                    if (MessageBox.Show(string.Format("{0} signed. If you save the order{1}, it will need ALL required signatures again. Do you want to save the order{1}?", patientIDs.Count() > 1 ? "These orders are " : "This order is ", patientIDs.Count() > 1 ? "s" : string.Empty), "Edit Signed Note?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                        bContinue = false;
                    else bIsEditingSigned = true;
                }
            }

            if (bContinue)
            {
                // The wait cursor is set back to Default only at the end of the method, after
                // every branch that returns normally.
                Cursor = Cursors.WaitCursor;
                //    ------> Access Permission Check <-----------------------                                              
                if (MainSDIForm.appObject.SecurityAccessCollection.HasAccessPermission((short)Tortara.Framework.WebAPI.Core.Shared.CommonEnumerators.FieldSecurityObjectType.OrdersMethods, Convert.ToInt32(cboOrder.SelectedValue)))
                {
                    // The preference is read once and passed as preApproveOrders to both
                    // preparation paths.
                    var processImmediately = MainSDIForm.appObject.Preferences.GetBoolPreference(PREFERENCE_PRE_APPROVE_ORDERS);

                    if (miOrderMode == OrderMode.Add)
                    {
                        var preparedOrders = PrepareOrders_AddMode(patientIDs, preApproveOrders: processImmediately);
                        results = addModeFuncMap[miOrderMode].Where(pred => pred.Item1 == Convert.ToInt32(cboOrder.SelectedValue)).First().Item2(preparedOrders);
                    }
                    else
                    {
                        // Edit mode prepares orders for MainSDIForm.CurrentPatientID alone, not
                        // for the patientIDs argument.
                        var preparedOrders = PrepareOrders_EditMode(new[] { MainSDIForm.CurrentPatientID }, preApproveOrders: processImmediately, bVoidSignatures: bIsEditingSigned);
                        results = editModeFuncMap[miOrderMode].Where(pred => pred.Item1 == Convert.ToInt32(cboOrder.SelectedValue)).First().Item2(preparedOrders);
                    }

                    // With several results, a failure whose GeneralFailure is false adds a line to
                    // ne, and a failure whose GeneralFailure is true sets
                    // bDataHasBeenSuccessfullySaved. If ne exists and the flag is still false, ne
                    // is thrown. If the flag is set, nothing is shown. If neither happened, every
                    // result succeeded and the success message appears. For example, three results
                    // with one non-general failure lead to one pushed line and a throw.
                    if (results.Count() > 1)
                    {
                        var bDataHasBeenSuccessfullySaved = false;
                        foreach (var result in results)
                        {
                            if (!result.Success)
                            {
                                if (!result.GeneralFailure)
                                {
                                    if (ne == null)
                                        ne = new TortaraException("Failed to update all patients.");

                                    // The patient name comes from BatchOrderSelectedPatients,
                                    // matching the item Key to the order's iPatientID. When there
                                    // is no match, the current patient's display name is used.
                                    var sPatientName = BatchOrderSelectedPatients.Where(patientItem => Convert.ToInt32(patientItem.Key) == result.Order.iPatientID).Select(patientItem => patientItem.Description).FirstOrDefault();
                                    var sErrorMessage = string.Empty;
                                    // The message comes first from BusinessLogicException, then
                                    // from Exception, and otherwise falls back to ne's own text,
                                    // "Failed to update all patients."
                                    if (result.BusinessLogicException == null && result.Exception == null)
                                        sErrorMessage = ne.Message;
                                    else
                                        sErrorMessage = result.BusinessLogicException == null ? result.Exception.Message : result.BusinessLogicException.Message;
                                    if (string.IsNullOrWhiteSpace(sPatientName))
                                        sPatientName = MainSDIForm.CurrentPatientDisplayName;
                                    // A trailing period is dropped so that each line reads "Name:
                                    // message", for example "Dose invalid." becomes "Dose
                                    // invalid". An empty message is written as "General Error".
                                    if (sErrorMessage.EndsWith("."))
                                        sErrorMessage = sErrorMessage.Remove(sErrorMessage.Length - 1);

                                    ne.CallStack.Push($"{sPatientName}: {(!string.IsNullOrWhiteSpace(sErrorMessage) ? sErrorMessage : @"General Error")}{Environment.NewLine}", string.Empty);
                                }
                                else
                                {
                                    bDataHasBeenSuccessfullySaved = true;
                                }
                            }
                        }
                        if (ne != null || bDataHasBeenSuccessfullySaved)
                        {
                            if (!bDataHasBeenSuccessfullySaved)
                                throw ne;
                        }
                        else
                        {
                            MessageBox.Show(@"Orders saved successfully.");
                            NeedsDoseInfoRefresh = false;
                        }
                    }
                    else if (results.Any())
                    {
                        // A single result either shows the success message, or, on failure, is
                        // replaced by an empty list so the caller sees no results. Zero results
                        // fall through with no message.
                        if (results.ElementAt(0).Success)
                        {
                            MessageBox.Show(@"Order saved successfully.");
                            NeedsDoseInfoRefresh = false;
                        }
                        else
                        {
                            results = new List<OrderResult>();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(@"You do not have sufficient permissions to save an order of this type.", @"Security Error");
                    // When permission is denied, one result is returned per requested patient,
                    // each built on a new Order with eOrderStatusID 4 and true as the second
                    // constructor argument.
                    results = new List<OrderResult>(
                        patientIDs.Select(id => new OrderResult(new Order { iPatientID = id, eOrderStatusID = 4 }, true)));
                }
            }
            else
            {
                // A declined signed-order prompt returns an empty list.
                MessageBox.Show(@"User cancelled operation.");
                results = new List<OrderResult>();
            }
            Cursor = Cursors.Default;

            return results;
        }

        /// <summary>
        /// Failures from ValidateSpecialTakeouts go first in the result list, followed by one
        /// result per valid order in validation order. If no order is valid, the validation results
        /// are returned as they are.
        /// </summary>
        protected virtual IEnumerable<OrderResult> AddMode_SpecialTakeouts(IEnumerable<Order> orders)
        {
            if (orders == null || !orders.Any())
                throw new ArgumentNullException(nameof(orders));

            var validated = ValidateSpecialTakeouts(orders);
            // The capacity is only a hint; the list holds one entry per validated order.
            var results = new List<OrderResult>(validated.Count());
            Order tempOrder = null;

            if (validated.Where(result => result.Success).Any())
            {
                results.AddRange(validated.Where(or => !or.Success));
                foreach (var result in validated.Where(or => or.Success))
                {
                    // These conversions run outside the try, so an unparsable date or non-numeric
                    // takeout text throws out of the method instead of becoming a per-order
                    // result.
                    result.Order.sNextProcessingDate = Convert.ToDateTime(dteProcessDate.BindableValue).ToShortDateString();
                    result.Order.eOrderTypeID = Convert.ToInt32(OrderTypes.SpecialTakeout); //set the order type to SpecialTakeout
                    // Add mode gives every order a fresh detail object with both IDs set to 0,
                    // while edit mode fills the detail object the order already carries.
                    result.Order.oOrderSpecialTakeoutsDtl = new OrderSpecialTakeoutsDtl();
                    result.Order.oOrderSpecialTakeoutsDtl.iTotalTakeouts = Convert.ToInt32(txtTotalTakeouts.Text);
                    result.Order.oOrderSpecialTakeoutsDtl.iSpecialTakeouts = Convert.ToInt32(txtSpecialTakeouts.Text);
                    result.Order.oOrderSpecialTakeoutsDtl.dteScheduledReturnDate = txtReturnDate.Text;
                    result.Order.oOrderSpecialTakeoutsDtl.sVerification = txtVerification.Text;
                    result.Order.oOrderSpecialTakeoutsDtl.lOrderDetailID = 0;
                    result.Order.oOrderSpecialTakeoutsDtl.lOrderHdrID = 0;

                    try
                    {
                        // Task.Run(...).Result blocks the calling thread until each service call
                        // finishes. The saved order is then read back with GetOrder, so the result
                        // holds the order as the service returns it rather than the local copy.
                        result.Order.lOrderID = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSpecialTakeOutOrder(result.Order)).Result;
                        tempOrder = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)result.Order.lOrderID)).Result;
                        results.Add(new OrderResult(tempOrder, false));
                    }
                    catch (Exception ex)
                    {
                        if (ex is TortaraException)
                            ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(AddMode_SpecialTakeouts));
                        else
                            ex = new TortaraException(string.Empty, nameof(Orders), nameof(AddMode_SpecialTakeouts), ex);

                        // Each failure becomes a result for that order, and the loop goes on with
                        // the others. Non-Tortara exceptions are wrapped so the result always
                        // holds a TortaraException.
                        results.Add(new OrderResult(result.Order, ex as TortaraException, null));
                    }
                }
            }
            else results.AddRange(validated);

            return results;
        }

        /// <summary>
        /// Unlike add mode, once any order is valid, every validated result is filled and saved,
        /// including ones that failed validation. Each order must already have
        /// oOrderSpecialTakeoutsDtl set, because its fields are assigned without creating it.
        /// </summary>
        protected virtual IEnumerable<OrderResult> EditMode_SpecialTakeouts(IEnumerable<Order> orders)
        {
            if (orders == null || !orders.Any())
                throw new ArgumentNullException(nameof(orders));

            var validated = ValidateSpecialTakeouts(orders);
            var results = new List<OrderResult>(validated.Count());

            if (validated.Where(result => result.Success).Any())
            {
                foreach (var result in validated)
                {
                    result.Order.sNextProcessingDate = Convert.ToDateTime(dteProcessDate.BindableValue).ToShortDateString();
                    result.Order.eOrderTypeID = Convert.ToInt32(OrderTypes.SpecialTakeout); //set the order type to SpecialTakeout
                    result.Order.oOrderSpecialTakeoutsDtl.iTotalTakeouts = Convert.ToInt32(txtTotalTakeouts.Text);
                    result.Order.oOrderSpecialTakeoutsDtl.iSpecialTakeouts = Convert.ToInt32(txtSpecialTakeouts.Text);
                    result.Order.oOrderSpecialTakeoutsDtl.dteScheduledReturnDate = txtReturnDate.Text;
                    result.Order.oOrderSpecialTakeoutsDtl.sVerification = txtVerification.Text;

                    try
                    {
                        result.Order.lOrderID = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveSpecialTakeOutOrder(result.Order)).Result;
                        // The original result object is added again with only lOrderID updated
                        // from the save. No GetOrder read-back happens in edit mode.
                        results.Add(result);
                    }
                    catch (Exception ex)
                    {
                        if (ex is TortaraException)
                            ((TortaraException)ex).CallStack.Push(nameof(Orders), nameof(EditMode_SpecialTakeouts));
                        else
                            ex = new TortaraException(string.Empty, nameof(Orders), nameof(EditMode_SpecialTakeouts), ex);

                        results.Add(new OrderResult(result.Order, ex as TortaraException, null));
                    }
                }
            }
            else results.AddRange(validated);

            return results;
        }

        /// <summary>
        /// Validation failures are added first. Then each valid order is filled, saved and read
        /// back. The two checks are independent, so a mix of failures and successes yields both
        /// kinds of result, and an all-failure input returns only the failures.
        /// </summary>
        protected virtual IEnumerable<OrderResult> AddMode_DrugDoseTypeChange(IEnumerable<Order> orders)
        {
            if (orders == null || !orders.Any())
                throw new ArgumentNullException(nameof(orders));

            var validated = ValidateDrugType(orders);
            var results = new List<OrderResult>(validated.Count());
            OrderDrugTypeChangeDtl oDetail = null;
            Order tempOrder = null;

            if (validated.Any(or => !or.Success))
            {
                results.AddRange(validated.Where(or => !or.Success));
            }

            if (validated.Any(or => or.Success))
            {
                foreach (var result in validated.Where(or => or.Success))
                {
                    // A new detail object is created for each order, so no two orders share one
                    // instance even though oDetail is declared outside the loop.
                    oDetail = new OrderDrugTypeChangeDtl();

                    // The processing date comes from dteDoseTypeProcessDate, not from
                    // dteProcessDate, which the special-takeout handlers use.
                    result.Order.sNextProcessingDate = dteDoseTypeProcessDate.Value.ToShortDateString();
                    result.Order.oOrderDrugTypeChangeDtl = oDetail;
                    result.Order.eOrderTypeID = 6; //set the order type to Drug/Dose Type change
                    // The entry drug and dose types come from the form's iCurrentDrugType and
                    // iCurrentDoseType fields, the new types come from the two combos, and both
                    // process type IDs start at 0.
                    result.Order.oOrderDrugTypeChangeDtl.iEntryDrugTypeID = iCurrentDrugType;
                    result.Order.oOrderDrugTypeChangeDtl.iNewDrugTypeID = Convert.ToInt32(cboNewDrugType.SelectedValue);
                    result.Order.oOrderDrugTypeChangeDtl.iProcessDrugTypeID = 0;
                    result.Order.oOrderDrugTypeChangeDtl.iEntryDoseTypeID = iCurrentDoseType;
                    result.Order.oOrderDrugTypeChangeDtl.iNewDoseTypeID = Convert.ToInt32(cboNewDoseType.SelectedValue);
                    result.Order.oOrderDrugTypeChangeDtl.iProcessDoseTypeID = 0;
                    result.Order.oOrderDrugTypeChangeDtl.lOrderDetailID = 0;
                    result.Order.oOrderDrugTypeChangeDtl.lOrderHdrID = 0;

                    try
                    {
                        result.Order.lOrderID = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.SaveDrugTypeChangeOrder(result.Order)).Result;
                        tempOrder = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders.OrderServiceWrapper.GetOrder((int)result.Order.lOrderID)).Result;
                        results.Add(new OrderResult(tempOrder, false));
                    }
                    catch(Exception ex)
                    {
                        if(ex is Tortara.Framework.ExceptionManagement.TortaraException)
                            ((Tortara.Framework.ExceptionManagement.TortaraException)ex).CallStack.Push(nameof(Orders), nameof(AddMode_DrugDoseTypeChange));
                        else
                            ex = new TortaraException(string.Empty, nameof(Orders), nameof(AddMode_DrugDoseTypeChange), ex);

                        // Any exception that is not a TortaraException is wrapped, so the failed
                        // result always carries a TortaraException together with the order that
                        // failed to save.
                        results.Add(new OrderResult(result.Order, ex as TortaraException, null));
                    }
                }
            }

            return results;
        }
    }
}
