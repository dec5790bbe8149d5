/*
 * Sets up the batch payment screen's controls from two pieces of form state: the operation mode
 * (Search, ReadyToApply, Apply) and the payment source held in currentPaymentMode. SetOpMode
 * enables or disables buttons, panels and adjustment-code inputs for the requested mode and stores
 * that mode in currentOpMode. It locks the form on entering Apply and unlocks it on entering
 * Search. Its matching and apply/cancel decisions read the Match value of the rows in gridRows and
 * of the current row in the binding source bs, so it must run again after the grid contents or the
 * current row change. SetSearchControls chooses which search panel is visible and how the search
 * button is captioned, and SetSearchAreaFocus moves focus into that area. Each method turns any
 * failure into a TortaraException that records the class and method name.
 */
#region "Using directives"
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Controls;

using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Accounting.Shared;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Authentication.Shared;


using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Integration;
using Solsalio.Integration.Forms;
using System.Net.NetworkInformation;
using Tortara.Framework.Report;
using Janus.Windows.GridEX.Editors;
using Janus.Windows.GridEX;
using GemBox.Spreadsheet;
using System.Text.RegularExpressions;
using Tortara.Framework.WebAPI.Billing.Shared.BatchPayments;
using Telerik.WinControls.Data;
using Xceed.SmartUI;
using Telerik.WinControls.UI;
using Telerik.WinControls.Enumerations;
using O2S.Components.PDF4NET.Win;
using GroupStyle = Janus.Windows.GridEX.GroupStyle;
using Xceed.Grid.Collections;
#endregion

namespace Solsalio.Client
{
	public partial class BillingBatchPayments : MethCenteredSDIChildDoc, ISolsalioForm
	{
        #region "Methods"

        #region "SetOpMode"

        /// <summary>
        /// Sets control states for the requested mode. Each branch assigns most controls, but any
        /// control a branch leaves out keeps the state from the previous call, so the result
        /// depends on earlier calls as well as on the arguments. Any opMode other than the three
        /// handled values changes nothing except the migrate button, and currentOpMode keeps its
        /// previous value.
        /// </summary>
        private void SetOpMode(OpModes opMode)
        {
            string methodName = "SetOpMode";

            try
            {
                // Match is compared as exact text, so only "NO" counts as unmatched. For example,
                // with rows YES, NO, YES and the second row current, gridRowNoMatch and
                // currentGridRowNoMatch are both true.
                var gridRowMatch = gridRows.Any(gridRow => gridRow.Match == "YES");
                var gridRowNoMatch = gridRows.Any(gridRow => gridRow.Match == "NO");
                // bs.Current is null when the binding source has no current item. The null test
                // comes first, so the cast and the Match read are skipped and the flag stays
                // false. A current item that is not a BatchPaymentRow throws here, and the catch
                // below wraps that exception.
                var currentGridRowNoMatch = (bs.Current != null && ((BatchPaymentRow)bs.Current).Match == "NO");

                if (opMode == OpModes.Apply)
                {
                    // The batch header panel is only ever enabled here, never disabled, so in
                    // ThirdParty mode it keeps whatever state it already had.
                    if (currentPaymentMode != paymentModes.ThirdParty)
                    {
                        panelBatchInfo.Enabled = true;
                    }
                    // Apply is the only mode that enables Save, and it closes every search panel
                    // and the date range so the criteria cannot change while unsaved data exists.
                    btnSave.Enabled = true;
                    panelClaimsSearch.Enabled = false;
                    panelThirdPartySearch.Enabled = false;
                    btnMigrate.Enabled = false;
                    btnShow835.Enabled = false;
                    btnDetails.Enabled = false;
                    btnBrowseFiles.Enabled = false;
                    cboReceiverFormat.Enabled = false;
                    dteToDate.Enabled = false;
                    dteFromDate.Enabled = false;
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                    chkIncludePaid.Enabled = false;
                    btnDetails.Enabled = true;
                    // In the two 835 sources the matching buttons follow the grid. The Adv buttons
                    // are enabled when any row is unmatched, and the Man buttons only when the
                    // current row is unmatched. For example, if every row is YES, all four are
                    // disabled; if only a non-current row is NO, only the two Adv buttons are
                    // enabled.
                    if (currentPaymentMode == paymentModes.EightThreeFiveFile ||
                        currentPaymentMode == paymentModes.EightThreeFiveDB)
                    {
                        btnLoadStatus.Enabled = true;
                        btn835Segments.Enabled = true;
                        btn835TransDetails.Enabled = true;
                        btnServiceLineActivities.Enabled = true;
                        if (gridRowNoMatch)
                        {
                            btnAdvMatching.Enabled = true;
                            btnAdvMatchingExisting.Enabled = true;
                            if (currentGridRowNoMatch)
                            {
                                btnManMatching.Enabled = true;
                                btnManMatchingExisting.Enabled = true;
                            }
                            else
                            {
                                btnManMatching.Enabled = false;
                                btnManMatchingExisting.Enabled = false;
                            }
                        }
                        else
                        {
                            btnAdvMatching.Enabled = false;
                            btnAdvMatchingExisting.Enabled = false;
                            btnManMatching.Enabled = false;
                            btnManMatchingExisting.Enabled = false;
                        }
                        
                        // The full-835 button is shown only for the DB source; Search mode hides
                        // it again.
                        if (currentPaymentMode == paymentModes.EightThreeFiveDB)
                        {
                            btnShowFull835.Visible = true;
                            btnShowFull835.Enabled = true;
                        }
                    }
                    else if(currentPaymentMode == paymentModes.ServiceLines)
                    {
                        // Service lines use the group, reason and remarks code inputs and the
                        // batch-only checkbox instead of the 835 inspection buttons. The matching
                        // buttons are not assigned in this branch, so they keep their earlier
                        // state.
                        btnLoadStatus.Enabled = false;
                        btn835Segments.Enabled = false;
                        btn835TransDetails.Enabled = false;
                        btnServiceLineActivities.Enabled = true;
                        chkBatchOnly.Enabled = true;
                        cboGroupCode.Enabled = true;
                        cboReasonCode.Enabled = true;
                        txtRemarksCode.Enabled = true;
                    }
                    else
                    {
                        // Claims, ThirdParty and Charges get no adjustment-code inputs.
                        // btnServiceLineActivities and the four matching buttons are not assigned
                        // in this branch and keep their earlier state.
                        btnLoadStatus.Enabled = false;
                        btn835Segments.Enabled = false;
                        btn835TransDetails.Enabled = false;
                        chkBatchOnly.Enabled = false;
                        cboGroupCode.Enabled = false;
                        cboReasonCode.Enabled = false;
                        txtRemarksCode.Enabled = false;
                    }

                    // For 835 sources, apply and cancel are disabled while the current row is
                    // unmatched. In every other case, including no current row or a non-835
                    // source, all three are enabled. For example, in 835 file mode moving from a
                    // YES row to a NO row disables them, but only once SetOpMode runs again.
                    if ((currentPaymentMode == paymentModes.EightThreeFiveFile ||
                        currentPaymentMode == paymentModes.EightThreeFiveDB) &&
                        bs.Current != null && ((BatchPaymentRow)bs.Current).Match.
                            CompareTo("NO") == 0)
                    {
                        //no payment line to process
                        btnApplyPayment.Enabled = false;
                        btnCancelPayment.Enabled = false;
                        btnCancelAll.Enabled = false;
                    }
                    else
                    {
                        btnCancelAll.Enabled = true;
                        btnCancelPayment.Enabled = true;
                        btnApplyPayment.Enabled = true;
                    }
                   
                    lblMode.ForeColor = Color.Black;
                    lblMode.Text = "Apply Mode: You have unsaved data";
                    // The IsLocked guard keeps repeated Apply calls from locking a second time.
                    // The lock remains until a switch to Search calls UnlockForm.
                    if (!IsLocked)
                        LockForm();

                    // The mode is stored last. If an earlier step throws, currentOpMode keeps its
                    // old value even though some controls have already changed.
                    currentOpMode = OpModes.Apply;
                }
                else if (opMode == OpModes.ReadyToApply)
                {
                    // ReadyToApply follows Apply, but Save stays disabled and the form lock state
                    // is left unchanged.
                    if (currentPaymentMode != paymentModes.ThirdParty)
                    {
                        panelBatchInfo.Enabled = true;
                    }
                    btnSave.Enabled = false;
                    panelClaimsSearch.Enabled = false;
                    panelThirdPartySearch.Enabled = false;
                    // The matching buttons start out enabled, so non-835 sources keep them on. The
                    // 835 branch below then narrows them using the Match flags.
                    btnAdvMatching.Enabled = true;
                    btnManMatching.Enabled = true;
                    btnMigrate.Enabled = false;
                    btnShow835.Enabled = false;
                    btnDetails.Enabled = false;
                    btnBrowseFiles.Enabled = false;
                    cboReceiverFormat.Enabled = false;
                    btnAdvMatchingExisting.Enabled = true;
                    btnManMatchingExisting.Enabled = true;
                    dteToDate.Enabled = false;
                    dteFromDate.Enabled = false;
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                    chkIncludePaid.Enabled = false;
                    btnDetails.Enabled = true;

                    if (currentPaymentMode == paymentModes.EightThreeFiveFile ||
                        currentPaymentMode == paymentModes.EightThreeFiveDB)
                    {
                        btnLoadStatus.Enabled = true;
                        btn835Segments.Enabled = true;
                        btn835TransDetails.Enabled = true;
                        btnServiceLineActivities.Enabled = true;
                        if (gridRowNoMatch)
                        {
                            btnAdvMatching.Enabled = true;
                            btnAdvMatchingExisting.Enabled = true;
                            if (currentGridRowNoMatch)
                            {
                                btnManMatching.Enabled = true;
                                btnManMatchingExisting.Enabled = true;
                            }
                            else
                            {
                                btnManMatching.Enabled = false;
                                btnManMatchingExisting.Enabled = false;
                            }
                        }
                        else
                        {
                            btnAdvMatching.Enabled = false;
                            btnAdvMatchingExisting.Enabled = false;
                            btnManMatching.Enabled = false;
                            btnManMatchingExisting.Enabled = false;
                        }
                        if (currentPaymentMode == paymentModes.EightThreeFiveDB)
                        {
                            btnShowFull835.Visible = true;
                            btnShowFull835.Enabled = true;
                        }
                    }
                    else if (currentPaymentMode == paymentModes.ServiceLines)
                    {
                        // Unlike Apply, this mode never assigns chkBatchOnly, for any source.
                        btnLoadStatus.Enabled = false;
                        btn835Segments.Enabled = false;
                        btn835TransDetails.Enabled = false;
                        btnServiceLineActivities.Enabled = true;
                        cboGroupCode.Enabled = true;
                        cboReasonCode.Enabled = true;
                        txtRemarksCode.Enabled = true;
                    }
                    else
                    {
                        btnLoadStatus.Enabled = false;
                        btn835Segments.Enabled = false;
                        btn835TransDetails.Enabled = false;
                        cboGroupCode.Enabled = false;
                        cboReasonCode.Enabled = false;
                        txtRemarksCode.Enabled = false;
                    }

                    
                    if ((currentPaymentMode == paymentModes.EightThreeFiveFile ||
                        currentPaymentMode == paymentModes.EightThreeFiveDB) &&
                        bs.Current != null && ((BatchPaymentRow)bs.Current).Match.
                            CompareTo("NO") == 0)
                    {
                        //no payment line to process
                        btnApplyPayment.Enabled = false;
                        btnCancelPayment.Enabled = false;
                        btnCancelAll.Enabled = false;
                    }
                    else
                    {
                        btnCancelAll.Enabled = true;
                        btnCancelPayment.Enabled = true;
                        btnApplyPayment.Enabled = true;
                    }
   
                    lblMode.ForeColor = Color.Black;
                    lblMode.Text = "Ready to Apply Mode";
                    // Because this branch neither locks nor unlocks the form, going from Apply to
                    // ReadyToApply leaves the form locked.
                    currentOpMode = OpModes.ReadyToApply;
                }
                else if (opMode == OpModes.Search)
                {
                    // Search reopens every criteria panel, the date range and the file tools, and
                    // turns off the matching and 835 inspection buttons whatever the source.
                    if (currentPaymentMode != paymentModes.ThirdParty)
                    {
                        panelBatchInfo.Enabled = true;
                    }
                    btnSave.Enabled = false;
                    panelClaimsSearch.Enabled = true;
                    panelThirdPartySearch.Enabled = true;
                    panel835Search.Enabled = true;
                    btnAdvMatching.Enabled = false;
                    btnManMatching.Enabled = false;
                    btnMigrate.Enabled = true;
                    btnShow835.Enabled = true;
                    btnDetails.Enabled = true;
                    btnBrowseFiles.Enabled = true;
                    cboReceiverFormat.Enabled = true;
                    btnAdvMatchingExisting.Enabled = false;
                    btnManMatchingExisting.Enabled = false;
                    dteToDate.Enabled = true;
                    dteFromDate.Enabled = true;
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;

                    btnLoadStatus.Enabled = false;
                    btn835Segments.Enabled = false;
                    btn835TransDetails.Enabled = false;
                    btnServiceLineActivities.Enabled = false;

                    // The adjustment-code inputs stay editable during a search only for
                    // ServiceLines and the two 835 sources.
                    if (currentPaymentMode == paymentModes.ServiceLines ||
                        currentPaymentMode == paymentModes.EightThreeFiveFile ||
                        currentPaymentMode == paymentModes.EightThreeFiveDB)
                    {
                        cboGroupCode.Enabled = true;
                        cboReasonCode.Enabled = true;
                        txtRemarksCode.Enabled = true;
                    }
                    else
                    {
                        cboGroupCode.Enabled = false;
                        cboReasonCode.Enabled = false;
                        txtRemarksCode.Enabled = false;
                    }

                    // The include-paid option is offered for the non-835 sources only.
                    if (currentPaymentMode == paymentModes.EightThreeFiveFile ||
                        currentPaymentMode == paymentModes.EightThreeFiveDB)
                    {
                        chkIncludePaid.Enabled = false;
                        if (currentPaymentMode == paymentModes.EightThreeFiveDB)
                        {
                            btnShowFull835.Visible = false;
                            btnShowFull835.Enabled = false;
                        }
                    }
                    else
                    { 
                        chkIncludePaid.Enabled = true;
                    }

                    // The same apply/cancel rule applies here. If an 835 grid is still loaded and
                    // its current row is unmatched, apply and cancel stay disabled even in Search.
                    if ((currentPaymentMode == paymentModes.EightThreeFiveFile ||
                        currentPaymentMode == paymentModes.EightThreeFiveDB) &&
                        bs.Current != null && ((BatchPaymentRow)bs.Current).Match.
                            CompareTo("NO") == 0)
                    {
                        //no payment line to process
                        btnApplyPayment.Enabled = false;
                        btnCancelPayment.Enabled = false;
                        btnCancelAll.Enabled = false;
                    }
                    else
                    {
                        btnCancelAll.Enabled = true;
                        btnCancelPayment.Enabled = true;
                        btnApplyPayment.Enabled = true;
                    }

                    lblMode.ForeColor = Color.Black;
                    lblMode.Text = "Search Mode";
                    // UnlockForm is called without checking IsLocked, unlike the guarded LockForm
                    // in Apply.
                    UnlockForm();
                    currentOpMode = OpModes.Search;
                }

                // This runs after whichever mode branch was taken and overrides it. Only system
                // users see the migrate button, and for them it is enabled in every mode,
                // including Apply, where the branch had disabled it.
                if (MainSDIForm.appObject.IsSystemUser)
                {
                    btnMigrate.Visible = true;
                    btnMigrate.Enabled = true;
                }
                else
                {
                    btnMigrate.Enabled = false;
                    btnMigrate.Visible = false;
                }
            }
            catch (TortaraException ne)
            {
                // Adds this method to the exception's call stack and rethrows the same
                // TortaraException, so each caller can add its own entry in turn.
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                // Database errors and all other exceptions are wrapped in a new TortaraException
                // with an empty message, the class and method name, and the original exception as
                // the inner error.
                throw new TortaraException(string.Empty,
                    CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty,
                    CLASS_NAME, methodName, e);
            }
        }
        #endregion
        #region "SetSearchControls"

        /// <summary>
        /// Sets only visibility, titles and the search and clear buttons for the current payment
        /// source; whether panels are enabled is left to SetOpMode. At most one of the four search
        /// panels is left visible.
        /// </summary>
        private void SetSearchControls()
        {
            string methodName = "SetSearchControls";

            try
            {
                if (currentPaymentMode == paymentModes.ThirdParty)
                {
                    panelClaimsSearch.Visible = false;
                    panelThirdPartySearch.Visible = true;
                    panel835Search.Visible = false;
                    panel835Exists.Visible = false;
                    grpSearchCriteria.Text = "Third Party Balance Journal Search Criteria";
                    btnSearch.Text = "Search";
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                }
                else if (currentPaymentMode == paymentModes.Claims ||
                    currentPaymentMode == paymentModes.ServiceLines)
                {
                    panelClaimsSearch.Visible = true;
                    panelThirdPartySearch.Visible = false;
                    panel835Search.Visible = false;
                    panel835Exists.Visible = false;
                    // Claims and ServiceLines share the claims search panel and differ only in the
                    // group title.
                    if (currentPaymentMode == paymentModes.Claims)
                        grpSearchCriteria.Text = "Claims Search Criteria";
                    else if (currentPaymentMode == paymentModes.ServiceLines)
                        grpSearchCriteria.Text = "Service Lines Search Criteria";
                    btnSearch.Text = "Search";
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                }
                else if (currentPaymentMode == paymentModes.Charges)
                {
                    //presently not utilized
                }
                else if (currentPaymentMode == paymentModes.EightThreeFiveFile)
                {
                    // The 835 file source shows the file panel and recaptions the search button to
                    // load a file. The Charges branch above changes nothing, so panels from the
                    // previous source stay as they were.
                    panelThirdPartySearch.Visible = false;
                    panelClaimsSearch.Visible = false;
                    panel835Search.Visible = true;
                    panel835Exists.Visible = false;
                    grpSearchCriteria.Text = "Select an 835 File to Load";
                    btnSearch.Text = "Load File";
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                }
                else if (currentPaymentMode == paymentModes.EightThreeFiveDB)
                {
                    // The DB source shows the panel for choosing an already-loaded 835 transaction
                    // by load date.
                    panelThirdPartySearch.Visible = false;
                    panelClaimsSearch.Visible = false;
                    panel835Search.Visible = false;
                    panel835Exists.Visible = true;
                    grpSearchCriteria.Text = "Select a Date Range to choose an Existing 835 Transaction to Load, based on the Date on which the original 835 EDI File was Loaded:";
                    btnSearch.Text = "Load Existing";
                    btnSearch.Enabled = true;
                    btnClear.Enabled = true;
                }
                else
                {
                    // An unrecognised payment source hides every panel and disables search and
                    // clear, so no search can start.
                    panelClaimsSearch.Visible = false;
                    panelThirdPartySearch.Visible = false;
                    panel835Search.Visible = false;
                    panel835Exists.Visible = false;
                    grpSearchCriteria.Text = "Service Lines Search Criteria";
                    btnSearch.Text = "Search";
                    btnSearch.Enabled = false;
                    btnClear.Enabled = false;
                }
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(string.Empty,
                    CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty,
                    CLASS_NAME, methodName, e);
            }
        }
        #endregion
        #region "SetSearchAreaFocus"

        /// <summary>
        /// Moves focus by payment source. Both 835 sources target the browse button, and Claims,
        /// ServiceLines and Charges target the claims patient box. An unrecognised source leaves
        /// focus where it is. The bool returned by Control.Focus is ignored, so if the target
        /// cannot take focus, focus simply does not move.
        /// </summary>
        private void SetSearchAreaFocus()
        {
            string methodName =
                "SetSearchAreaFocus";

            try
            {
                // Despite the staggered indentation, this is a flat else-if chain in which the
                // first matching source wins.
                if (currentPaymentMode == paymentModes.ThirdParty)
                    cboThirdPartyPatientSearch.Focus();
                else 
                    if (currentPaymentMode == paymentModes.Claims)
                        cboClaimsPatientSearch.Focus();
                    else 
                        if (currentPaymentMode == paymentModes.ServiceLines)
                        cboClaimsPatientSearch.Focus();
                    else
                        if (currentPaymentMode == paymentModes.EightThreeFiveFile)
                            btnBrowseFiles.Focus();
                    else
                            if (currentPaymentMode == paymentModes.EightThreeFiveDB)
                            btnBrowseFiles.Focus();
                        else 
                            if (currentPaymentMode == paymentModes.Charges)
                            cboClaimsPatientSearch.Focus();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, methodName);
                throw ne;
            }
            catch (SqlException sqle)
            {
                throw new TortaraException(string.Empty,
                    CLASS_NAME, methodName, sqle);
            }
            catch (Exception e)
            {
                throw new TortaraException(string.Empty,
                    CLASS_NAME, methodName, e);
            }
        }
        #endregion

        #endregion

    }
	//End of the class
}
//End of namespace
