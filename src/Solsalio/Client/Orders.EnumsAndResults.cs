/*
 * Declares the order form's enumerations and its OrderResult holder, along with two handlers that
 * govern the renewal controls. Changing the custom order type runs LockRenewalControls. That
 * method rebinds the preselected-orders combo, clears auto-renew, reloads the renewal interval
 * from preferences, and then enables or locks those controls by type. The key filter limits the
 * interval box to digits, a decimal point and control keys. OrderResult pairs an Order with
 * optional exceptions and a status; every public constructor funnels through the (order, bool)
 * one, which rejects a null order, and ToString turns the outcome into a one-line summary.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using System.Linq;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Solsalio.Common;
using Timer = System.Timers.Timer;

namespace Solsalio.Client
{
    public partial class Orders : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region | Enums |

        /// <summary>
        /// Values run 1 through 6 with none at 0, so default(OrderTabs) or an unassigned field
        /// matches no named tab.
        /// </summary>
        private enum OrderTabs
        {
            enuCustomOrder = 1,
            enuCustomTitrateDetox = 2,
            enuDosageChange = 3,
            enuDrugDoseTypeChange = 4,
            enuSchedulePhaseChange = 5,
            enuSpecialTakeouts = 6
        }

        private enum TitrateDetoxTypes
        {
            enuTitrateUp = 1,
            enuTitrateDown = 2,
            enuCustom = 3
        }

        /// <summary>
        /// Unlike the other enums here this one starts at 0, so its default value is
        /// enuChangeByDose.
        /// </summary>
        private enum TitrateScheduleChangeTypes
        {
            enuChangeByDose = 0,
            enuChangeByPercent = 1
        }

        /// <summary>
        /// Positional column indices run 0 through 48 in order; the thirty drug columns are
        /// contiguous, so drug n sits at index n + 4, for example colDrug12 = 16 and colDrug30 =
        /// 34, with colDrugTestType following at 35.
        /// </summary>
        private enum gridColumns
        {
            colID = 0,
            colPatientID = 1,
            colSiteID = 2,
            colTestDate = 3,
            colObserved = 4,
            colDrug1 = 5,
            colDrug2 = 6,
            colDrug3 = 7,
            colDrug4 = 8,
            colDrug5 = 9,
            colDrug6 = 10,
            colDrug7 = 11,
            colDrug8 = 12,
            colDrug9 = 13,
            colDrug10 = 14,
            colDrug11 = 15,
            colDrug12 = 16,
            colDrug13 = 17,
            colDrug14 = 18,
            colDrug15 = 19,
            colDrug16 = 20,
            colDrug17 = 21,
            colDrug18 = 22,
            colDrug19 = 23,
            colDrug20 = 24,
            colDrug21 = 25,
            colDrug22 = 26,
            colDrug23 = 27,
            colDrug24 = 28,
            colDrug25 = 29,
            colDrug26 = 30,
            colDrug27 = 31,
            colDrug28 = 32,
            colDrug29 = 33,
            colDrug30 = 34,
            colDrugTestType = 35,
            colOther = 36,
            colEventID = 37,
            colModifiedBy = 38,
            colModifiedDate = 39,
            colDrugTypesList = 40,
            colDrugTestTypeDesc = 41,
            colDrugTestEventDesc = 42,
            colHasDocument = 43,
            colDocumentID = 44,
            colDocName = 45,
            colDocDescription = 46,
            colIsAcceptable = 47,
            colAcceptableStatusOverriddenByUser = 48
        }

        #endregion
        private void txtInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass so editing still works, digits and '.'
            // pass, and every other key is swallowed by setting Handled, so it never reaches the
            // text.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                (e.KeyChar != '.'))
            {
                e.Handled = true;
            }
        }

        private void cboCustomOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            #region | Local Variables |
            const string strProcName = "cboCustomOrderType_SelectedIndexChanged";
            #endregion

            try
            {
                // The combo change does nothing but reapply the renewal-control rules for the
                // newly selected type.
                LockRenewalControls();
            }

            catch (TortaraException routineException)
            {
                // The routine's own exceptions get this frame pushed onto their call stack and are
                // thrown again; any other exception is wrapped below with an empty message, so
                // only TortaraException leaves this handler.
                routineException.CallStack.Push(CLASS_NAME, strProcName);
                throw routineException;
            }
            catch (SqlException systemException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strProcName, systemException);
            }
            catch (Exception systemException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strProcName, systemException);
            }
        }

        private void LockRenewalControls()
        {
            #region | Local Variables |
            const string strProcName = "LockRenewalControls";
            #endregion

            try
            {
                // A null SelectedValue counts as type 1 and takes the locked branch; a value
                // Convert.ToInt32 cannot convert throws and leaves through the generic catch
                // wrapped in a TortaraException.
                if (Convert.ToInt32(cboCustomOrderType.SelectedValue ?? 1) == 1)
                {
                    // Type 1 rebinds the preselected orders with the argument 34 and locks
                    // renewal: auto-renew is unchecked and disabled, and the interval is reset to
                    // the preference but cannot be edited.
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPreselectedOrders,
                                              34);
                    chkAutoRenew.Checked = false;
                    chkAutoRenew.Enabled = false;
                    txtInterval.Text =
                        Convert.ToString(
                            ((App) MainSDIForm.appObject).Preferences.GetIntPreference("Automatic Renewal Order"));
                    txtInterval.Enabled = false;
                    txtInterval.Required = true;
                }
                else
                {
                    // Every other type passes 217 for the preselected list, leaves auto-renew
                    // unchecked but enabled and the interval editable; both branches reload the
                    // interval and mark it required, so switching type discards whatever the user
                    // had typed.
                    ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboPreselectedOrders,
                                              217);
                    chkAutoRenew.Checked = false;
                    chkAutoRenew.Enabled = true;
                    txtInterval.Text =
                        Convert.ToString(
                            ((App)MainSDIForm.appObject).Preferences.GetIntPreference("Automatic Renewal Order"));
                    txtInterval.Enabled = true;
                    txtInterval.Required = true;
                }
            }

            catch (TortaraException routineException)
            {
                routineException.CallStack.Push(CLASS_NAME, strProcName);
                throw routineException;
            }
            catch (SqlException systemException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strProcName, systemException);
            }
            catch (Exception systemException)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, strProcName, systemException);
            }
        }

        /// <summary>
        /// A result holder class used to whole the response we're going to receive from 
        /// either a save or check routine
        /// </summary>
        protected sealed class OrderResult
        {
            #region | Methods and Functions | 

            /// <summary>
            /// Set only through the first constructor; a non-null value makes Success false.
            /// </summary>
            public TortaraException Exception { get; private set; }

            /// <summary>
            /// This chains to the (order, false) constructor, so the result fails only through an
            /// exception given; the Status assigned below is Error with one, Pending without.
            /// </summary>
            public OrderResult(Order order, TortaraException exception = null, TortaraException businessLogicException = null)
                : this(order, false)
            {
                if (order == null)
                    throw new ArgumentNullException("order");

                Exception = exception;
                BusinessLogicException = businessLogicException;

                if (this.Exception != null || this.BusinessLogicException != null)
                    this.Status = OrderStatuses.Error;
                else
                {
                    this.Status = OrderStatuses.Pending;
                }
            }

            /// <summary>
            /// A result holder class
            /// </summary>
            public OrderResult(Order order, bool generalFailure)
                : this()
            {
                if (order == null)
                    throw new ArgumentNullException("order");

                // Every public constructor reaches this one, so Order is non-null on any instance
                // callers can obtain, which ToString relies on when it reads lOrderID.
                Order = order;
                GeneralFailure = generalFailure;
                // With generalFailure false nothing is written to _status, so Status falls back to
                // the order's own eOrderStatusID.
                if (generalFailure)
                    Status = OrderStatuses.Error;
            }

            public OrderResult(Order order, OrderStatuses status)
                : this(order, false)
            {
                // The explicit status overrides the one from the order, but exceptions stay null
                // and GeneralFailure false, so Success is true whatever status is passed, Error
                // included.
                Status = status;
            }

            private OrderResult()
            {
            }

            /// <summary>
            /// The success indicator on the result
            /// </summary>
            public bool Success
            {
                get
                {
                    // Status is not consulted: success means neither exception is set and no
                    // general failure was flagged.
                    return this.Exception == null && this.BusinessLogicException == null && !this.GeneralFailure;
                }
            }

            /// <summary>
            /// A Holder on whether the user was notified of the error.  If this is set, then the exception property is null
            /// Outside of this class
            /// </summary>
            public bool GeneralFailure { get; private set; }

            /// <summary>
            /// Null means no status was assigned, which the getter takes as the cue to read the
            /// order's status instead.
            /// </summary>
            private OrderStatuses? _status;

            public OrderStatuses Status
            {
                get
                {
                    if (!_status.HasValue)
                    {
                        if (this.Order == null)
                            return OrderStatuses.Pending;
                        // Casts the order's numeric eOrderStatusID onto OrderStatuses; a number
                        // with no matching member still casts, and ToString then prints it as the
                        // number.
                        return (OrderStatuses) Order.eOrderStatusID;
                    }
                    return _status.Value;
                }

                private set
                {
                    _status = value;
                }
            }

            /// <summary>
            /// A business logic type of exception
            /// </summary>
            public TortaraException BusinessLogicException { get; private set; }

            /// <summary>
            /// The order which was either created or checked
            /// </summary>
            public Order Order { get; private set; }

            public override string ToString()
            {
                var sb = new System.Text.StringBuilder();
                // Zero or negative IDs give the placeholder text, so ID 0 with a business
                // exception reading "Dose too high" yields "No Order Number: Dose too high".
                if (Order.lOrderID > 0)
                    sb.Append("Order " + Order.lOrderID);
                else
                    sb.Append("No Order Number");

                sb.Append(':');
                sb.Append(' ');

                if (!this.Success)
                {
                    // The business-logic message wins when both exceptions are set; the fixed text
                    // is reached only when the failure came from GeneralFailure alone.
                    if (this.BusinessLogicException != null)
                        sb.Append(this.BusinessLogicException.Message);
                    else if (this.Exception != null)
                        sb.Append(this.Exception.Message);
                    else
                        sb.Append("General Failure - User Notified Via Parent UI");
                }
                else
                    // strip the "enu" prefix from the status name, where it has one
                    sb.Append(System.Text.RegularExpressions.Regex.Replace(this.Status.ToString(), "^enu", ""));
                // Only a leading "enu" is cut off, so enuPending and Pending both give "Pending"
                // and Verbal stays "Verbal".
                return sb.ToString();
            }

            #endregion
        }
    }
}
