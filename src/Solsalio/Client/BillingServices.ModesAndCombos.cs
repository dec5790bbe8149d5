/*
 * Sets up the billing-services form for the chosen operating mode. SetOpMode stores the mode and
 * sets buttons and filters from security permissions and the grid selection. It then applies
 * per-mode settings to the detail editors. After that it calls SetServiceCombo (which calls
 * SetServiceTypeCombo), CheckDisableChargeOption and SetRenderingProvidersCombo in that order. The
 * last two read _currentOpMode rather than a parameter, so the field must be set before they run.
 * Combo rebinding detaches change handlers and reattaches them in finally blocks, and every method
 * except GetDropDownWidth wraps failures in TortaraException with its own class and method name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using Telerik.Windows.Controls.GridView;
using Xceed.Grid;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Solsalio.Common;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.ExceptionManagement;
namespace Solsalio.Client
{
	public partial class BillingServices : MethCenteredSDIChildDoc, ISolsalioForm
	{
        /// <summary>
        /// Entry point for a mode change. A general switch sets action buttons, filters, grid and
        /// panel lock. Per-mode if-blocks then override individual detail controls. The combo
        /// helpers run next, and the mode label is set last.
        /// </summary>
        private void SetOpMode(OpModes opMode)
        {
            const string METHOD_NAME = "SetOpMode";
            try
            {
                // Assigned first because CheckDisableChargeOption and SetRenderingProvidersCombo,
                // called further down, read _currentOpMode instead of the opMode argument.
                _currentOpMode = opMode;
                #region OpMode

                switch (opMode)
                {
                    case OpModes.View:
                    case OpModes.ViewLinkable:
                        // View and ViewLinkable share one layout. Each action button needs both
                        // the matching permission for SecurityObjectID and, for most buttons, a
                        // selected grid row. The add permission gates New, Clone, Link Service and
                        // New Service Types.
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasAddPermission((short)1, SecurityObjectID))
                        {
                            btnNew.Enabled = true;

                            // Short-circuit && means _selectedBillableService is read only when a
                            // row is selected. IsChild is compared with != true, so a null IsChild
                            // counts as not a child and still allows cloning.
                            btnClone.Enabled = (grdDetails.SelectedRows.Count > 0 && _selectedBillableService.IsChild != true);

                            // Linking needs a selected, non-child row whose Linkable is exactly
                            // true; a null Linkable leaves the button disabled.
                            btnLinkService.Enabled = (grdDetails.SelectedRows.Count > 0 && _selectedBillableService.Linkable == true && _selectedBillableService.IsChild != true);
                            btnNewServiceTypes.Enabled = true;
                        }
                        else
                        {
                            btnNew.Enabled = false;
                            btnClone.Enabled = false;
                            btnLinkService.Enabled = false;
                        }
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission((short)1, SecurityObjectID))
                        {
                            btnDelete.Enabled = grdDetails.SelectedRows.Count > 0;
                        }
                        else
                        {
                            btnDelete.Enabled = false;
                        }
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasPrintPermission((short)1, SecurityObjectID))
                        {
                            // Print depends on the grid having any data rows, not on a selection,
                            // so it works with nothing selected.
                            btnPrint.Enabled = grdDetails.DataRows.Count > 0;
                        }
                        else
                        {
                            btnPrint.Enabled = false;
                        }
                        // btnMore is assigned again in the edit-permission block just below. Its
                        // final state therefore follows edit permission and row selection,
                        // whatever the save check decided here.
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)1, SecurityObjectID))
                        {
                            btnMore.Enabled = grdDetails.SelectedRows.Count > 0;
                        }
                        else
                        {
                            btnMore.Enabled = false;
                        }

                        if (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission((short)1, SecurityObjectID))
                        {
                            btnEdit.Enabled = grdDetails.SelectedRows.Count > 0;
                            btnMore.Enabled = grdDetails.SelectedRows.Count > 0;
                        }
                        else
                        {
                            btnEdit.Enabled = false;
                            btnMore.Enabled = false;
                        }

                        // Filters are re-enabled here because every editing mode disables them in
                        // the branch below.
                        cboPayerNameFilter.Enabled = true;
                        cboServiceTypeFilter.Enabled = true;
                        cboBillableServiceFilter.Enabled = true;
                        chkCurrentServices.Enabled = true;

                        // The ampersand marks the keyboard mnemonic. In view modes the cancel
                        // button closes the form, so Save is hidden.
                        btnCancel.Text = "&Close";
                        btnSave.Visible = false;
                        grdDetails.Enabled = true;

                        // LockControls is called with true here and with false in the editing
                        // branch, so the details panel's lock state follows view versus edit.
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, true);
                        break;
                    // ViewOnly disables every action regardless of permissions. It leaves the
                    // filters, grid and panel lock as they were; the detail fields are cleared
                    // further down.
                    case OpModes.ViewOnly:
                        btnNew.Enabled = false;
                        btnClone.Enabled = false;
                        btnLinkService.Enabled = false;
                        btnNewServiceTypes.Enabled = false;

                        btnMore.Enabled = false;
                        btnPrint.Enabled = false;
                        btnEdit.Enabled = false;

                        btnCancel.Text = "&Close";
                        btnSave.Visible = false;
                        btnDelete.Enabled = false;
                        break;
                    // All editing modes share this branch. The default label also sends any
                    // unlisted mode value to this editing layout.
                    case OpModes.Edit:
                    case OpModes.Clone:
                    case OpModes.CloneLinkedParent:
                    case OpModes.New:
                    case OpModes.Link:
                    case OpModes.EditLinkedChild:
                    case OpModes.EditLinkedParent:
                    default:
                        Tortara.Framework.Common.Forms.CommonMethods.LockControls(this.pnlDetails, false);
                        btnNew.Enabled = false;
                        btnEdit.Enabled = false;
                        btnLinkService.Enabled = false;
                        btnDelete.Enabled = false;
                        btnPrint.Enabled = false;
                        btnMore.Enabled = false;
                        btnClone.Enabled = false;
                        cboPayerNameFilter.Enabled = false;
                        cboServiceTypeFilter.Enabled = false;
                        cboBillableServiceFilter.Enabled = false;
                        chkCurrentServices.Enabled = false;
                        btnCancel.Text = "&Cancel";
                        // Save is shown and enabled only with save permission; without it this
                        // branch does not touch btnSave at all.
                        if (MainSDIForm.appObject.SecurityAccessCollection.HasSavePermission((short)1, SecurityObjectID))
                        {
                            btnSave.Visible = true;
                            btnSave.Enabled = true;
                        }
                        // Disabling the grid and the filters keeps the user from moving to another
                        // row or reloading the list while a record is being edited.
                        grdDetails.Enabled = false;
                        break;
                }
                // These per-mode blocks run after the general switch, so their Enabled settings
                // win over the ones it made.
                if (opMode == OpModes.Link)
                {
                    // Link starts a new linked record from blank text fields. The rates are reset
                    // to the text "0", and index -1 leaves the note qualifier empty. The service
                    // line policy is pinned to value 1 and locked, and only the service type stays
                    // editable; SetServiceCombo then pins the billable service to ID 9.
                    txtServiceName.Text = "";
                    txtModifier.Text = "";
                    txtProcedureCode.Text = "";
                    txtLineNote.Text = "";
                    ntxtPatientRate.Text = "0";
                    ntxtPayerRate.Text = "0";
                    cboNoteQualifier.SelectedIndex = -1;
                    cboBillableService.Enabled = false;
                    cboSrvLinePolicy.SelectedValue = 1;
                    cboServiceType.Enabled = true;
                    cboSrvLinePolicy.Enabled = false;
                    cboChargeOption.Enabled = false;
                    dteEffectiveOn.Enabled = false;
                    dteEffectiveTo.Enabled = false;
                    cboBillableService.Enabled = false;
                    cboBillingPayer.Enabled = false;
                    txtRevenueCode.Text = "";
                }
                // Editing a linked parent allows policy, charge option and both dates to change,
                // while service and service type stay fixed. cboBillingPayer is assigned twice and
                // the later false wins.
                if (opMode == OpModes.EditLinkedParent)
                {
                    cboBillingPayer.Enabled = true;
                    cboBillableService.Enabled = false;
                    cboServiceType.Enabled = false;
                    cboSrvLinePolicy.Enabled = true;
                    cboChargeOption.Enabled = true;
                    dteEffectiveOn.Enabled = true;
                    dteEffectiveTo.Enabled = true;

                    cboBillingPayer.Enabled = false;
                }
                // Same as the linked-parent case except that the effective dates are locked for a
                // linked child.
                if (opMode == OpModes.EditLinkedChild)
                {
                    cboBillingPayer.Enabled = true;
                    cboBillableService.Enabled = false;
                    cboServiceType.Enabled = false;
                    cboSrvLinePolicy.Enabled = true;
                    cboChargeOption.Enabled = true;
                    dteEffectiveOn.Enabled = false;
                    dteEffectiveTo.Enabled = false;
                    cboBillingPayer.Enabled = false;
                }
                // Cloning a linked parent blanks the name so the copy gets its own. It also keeps
                // the service and type fixed to the parent's values.
                if (opMode == OpModes.CloneLinkedParent)
                {
                    txtServiceName.Text = "";
                    cboBillingPayer.Enabled = true;
                    cboBillableService.Enabled = false;
                    cboServiceType.Enabled = false;
                    btnLinkService.Enabled = false;
                }
                // Ordinary New, Edit and Clone allow choosing the service type and dates, but
                // never linking while editing.
                if (opMode == OpModes.New || opMode == OpModes.Edit || opMode == OpModes.Clone)
                {
                    cboServiceType.Enabled = true;
                    dteEffectiveOn.Enabled = true;
                    dteEffectiveTo.Enabled = true;
                    btnLinkService.Enabled = false;
                }

                // ViewOnly clears the detail fields much as Link does. One difference is that it
                // resets the policy by index 0 rather than by value 1, and it leaves every editor
                // disabled.
                if (opMode == OpModes.ViewOnly)
                {
                    txtServiceName.Text = "";
                    txtModifier.Text = "";
                    txtProcedureCode.Text = "";
                    txtLineNote.Text = "";
                    ntxtPatientRate.Text = "0";
                    ntxtPayerRate.Text = "0";
                    cboNoteQualifier.SelectedIndex = -1;
                    cboBillableService.Enabled = false;
                    cboSrvLinePolicy.SelectedIndex = 0;
                    cboServiceType.Enabled = false;
                    cboSrvLinePolicy.Enabled = false;
                    cboChargeOption.Enabled = false;
                    dteEffectiveOn.Enabled = false;
                    dteEffectiveTo.Enabled = false;
                    cboBillableService.Enabled = false;
                    cboBillingPayer.Enabled = false;
                    txtRevenueCode.Text = "";
                }
                // SetServiceCombo must run before CheckDisableChargeOption, because the
                // charge-option logic reads the billable service selection that SetServiceCombo
                // rebinds.
                SetServiceCombo(opMode);
                CheckDisableChargeOption();
                SetRenderingProvidersCombo();
                switch (opMode)
                {
                    case OpModes.View:
                        lblMode.Text = "View Mode";
                        break;
                    case OpModes.ViewLinkable:
                        lblMode.Text = "View Linkable Mode";
                        break;
                    case OpModes.Edit:
                        lblMode.Text = "Edit Mode";
                        break;
                    case OpModes.New:
                        lblMode.Text = "New Mode";
                        break;
                    case OpModes.Clone:
                        lblMode.Text = "Clone Mode";
                        break;
                    case OpModes.CloneLinkedParent:
                        lblMode.Text = "Clone Linked Parent Mode";
                        break;
                    case OpModes.Link:
                        lblMode.Text = "Link Mode";
                        break;
                    case OpModes.EditLinkedChild:
                        lblMode.Text = "Edit Linked Child Mode";
                        break;
                    case OpModes.EditLinkedParent:
                        lblMode.Text = "Edit Linked Parent Mode";
                        break;
                    case OpModes.ViewOnly:
                        lblMode.Text = "View Only - Group Row Selected";
                        break;
                    default:
                        lblMode.Text = "View Mode";
                        break;
                }

                // These three copay-related controls end up disabled in every mode, after all the
                // mode-specific settings above.
                chkIncludePtResponsibility.Enabled = false;
                ntxtCopayAmt.Enabled = false;
                chkPerVisitCopay.Enabled = false;
                #endregion
            }
            catch (TortaraException ex)
            {
                // A TortaraException is rethrown with this method added to its call stack. SQL and
                // other exceptions are wrapped in a new TortaraException carrying the class and
                // method name.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Rebinds the billable service combo for the mode and then rebuilds the service type combo
        /// from the new selection. Modes such as EditLinkedChild and ViewOnly match none of the
        /// branches and leave both combos as they are.
        /// </summary>
        private void SetServiceCombo(OpModes opMode)
        {
            const string METHOD_NAME = "SetServiceCombo";
            try
            {
                // Handlers are detached so that swapping DataSource or SelectedValue does not fire
                // selection events mid-setup. The finally block reattaches them even when an
                // exception escapes.
                CaptureBillableServiceEvents(false);
                if (opMode == OpModes.New || opMode == OpModes.Edit || opMode == OpModes.Clone)
                {
                    // The selection is saved before the rebind because replacing DataSource resets
                    // it. A null selection is saved as -1.
                    int selectedBillableServiceId = cboBillableService.SelectedValue == null ? -1 : Convert.ToInt32(cboBillableService.SelectedValue);
                    // New, Edit and Clone offer every service except ID 9, while Link selects
                    // exactly ID 9. That ID is therefore reachable only through Link.
                    List<BillableServiceHdrDesc> temp = _billableServiceComboList.Where(item => item.ID != 9).ToList();
                    cboBillableService.DataSource = temp;
                    cboBillableService.SelectedValue = selectedBillableServiceId;
                    SetServiceTypeCombo(opMode);
                }
                else if (opMode == OpModes.Link)
                {
                    cboBillableService.SelectedValue = 9;
                    cboBillableService.Enabled = false;
                    SetServiceTypeCombo(opMode);

                }
                else if (opMode == OpModes.View || opMode == OpModes.ViewLinkable)
                {
                    // View modes restore the unfiltered list so that any saved record's header,
                    // including ID 9, can be displayed.
                    cboBillableService.DataSource = _billableServiceComboList;
                    cboBillableService.SelectedValue = _selectedBillableService.BillableServiceHdrId;
                    SetServiceTypeCombo(opMode);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                CaptureBillableServiceEvents(true);
            }
        }
		/// <summary>
		/// Fills the service type combo with the types allowed for the mode and the chosen billable
		/// service, restoring the previous type where the mode permits.
		/// </summary>
		private void SetServiceTypeCombo(OpModes opMode)
		{
			const string METHOD_NAME = "SetServiceTypeCombo" ;
			int savedServiceTypeValue;
			try
			{
                // Unhooked so the rebinding below does not trigger
                // cboServiceType_SelectedIndexChanged; the finally block re-adds the handler.
                cboServiceType.SelectedIndexChanged -= new System.EventHandler(cboServiceType_SelectedIndexChanged);

                // Convert.ToInt32 turns a null SelectedValue into 0, so "no selection" is saved as
                // 0.
                savedServiceTypeValue = Convert.ToInt32(cboServiceType.SelectedValue);
                if (opMode == OpModes.Link)
                {
                    // Link offers only active types linked to the selected record's detail ID.
                    List<BillableServiceDtlDesc> li = _billableServiceTypesComboList.Where(item => (item.LinkedToDtlId == _selectedBillableService.BillableServiceDtlId && item.Active == true)).ToList();
                    cboServiceType.DataSource = li;
                    cboServiceType.DropDownWidth = GetDropDownWidth(cboServiceType);
                    // The earlier type is restored only when it is still in the filtered list;
                    // otherwise the combo keeps the binding's default selection.
                    if (li.Any(bsd => bsd.ID == savedServiceTypeValue))
                    {
                        cboServiceType.SelectedValue = savedServiceTypeValue;
                    }
                }
                else if (opMode == OpModes.EditLinkedChild)
                {
                    // A linked child cannot change type, so the list holds only the record's own
                    // detail entry.
                    List<BillableServiceDtlDesc> li = _billableServiceTypesComboList.Where(item => (item.ID == _selectedBillableService.BillableServiceDtlId)).ToList();
                    cboServiceType.DataSource = li;
                    cboServiceType.DropDownWidth = GetDropDownWidth(cboServiceType);
                }
                else if (opMode == OpModes.View || opMode == OpModes.ViewLinkable)
                {
                    cboServiceType.DataSource = _billableServiceTypesComboList;
                    // The record's type is selected only when the grid has rows; with an empty
                    // grid the full list is bound without choosing an entry.
                    if (grdDetails.DataRows.Count > 0)
                    {
                        cboServiceType.SelectedValue = _selectedBillableService.BillableServiceDtlId;
                    }
                    cboServiceType.DropDownWidth = GetDropDownWidth(cboServiceType);

                }
                else if (opMode == OpModes.New || opMode == OpModes.Edit || opMode == OpModes.Clone)
                {
                    if (cboBillableService.SelectedValue != null)
                    {
                        List<BillableServiceDtlDesc> li;
                        if (opMode == OpModes.Edit)
                        {
                            // Edit also keeps an inactive type when it is the current selection,
                            // so an existing record whose type was deactivated still displays it.
                            // New and Clone list active types only.
                            li = _billableServiceTypesComboList.Where(item =>
                            (item.BillableServiceHdrId == (int)cboBillableService.SelectedValue
                            &&
                            (item.Active == true || (int)cboServiceType.SelectedValue == item.ID))).ToList();
                        }
                        else
                        {
                            li = _billableServiceTypesComboList.Where(item =>
                            (item.BillableServiceHdrId == (int)cboBillableService.SelectedValue
                            &&
                            item.Active == true)).ToList();
                        }
                       
                        cboServiceType.DataSource = li;
                        cboServiceType.DropDownWidth = GetDropDownWidth(cboServiceType);
                        // The saved type is put back after rebinding. For example, with saved
                        // value 12 and type 12 still in the new list, the selection survives a
                        // change of data source.
                        cboServiceType.SelectedValue = savedServiceTypeValue;
                    }
                    else
                    {
                        // With no billable service chosen, only entries whose header ID is 0 are
                        // offered.
                        List<BillableServiceDtlDesc> li = _billableServiceTypesComboList.Where(item => (item.BillableServiceHdrId == 0)).ToList();
                        cboServiceType.DataSource = li;
                        cboServiceType.DropDownWidth = GetDropDownWidth(cboServiceType);
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                cboServiceType.SelectedIndexChanged += new System.EventHandler(cboServiceType_SelectedIndexChanged);
            }
        }
        /// <summary>
        /// Returns a dropdown width wide enough for the longest Description, but never narrower
        /// than the combo itself. For example, widest text 180 px gives 180 + 30 = 210; if the
        /// combo is 250 px wide, 250 is returned.
        /// </summary>
        private int GetDropDownWidth(NStandardCombo combo)
        {
            int width = 0;
            int comboBoxWidth = combo.Width;

            //arbitrary added value to the text width to make sure complete item text is displayed
            const int EXTRA_WIDTH = 30; 

            try
            {
                Graphics g = combo.CreateGraphics();

                int maxWidth = 0;
                int temp = 0;
                // The foreach cast assumes every item is a BillableServiceDtlDesc. Any other item
                // type throws, and the catch then falls back to the combo's own width.
                foreach (BillableServiceDtlDesc obj in combo.Items)
                {
                    temp = (int)g.MeasureString(obj.Description, combo.Font).Width;
                    if (temp > maxWidth)
                    {
                        maxWidth = temp;
                    }
                }

                // MeasureString is truncated to int before the padding is added, so the 30 pixels
                // cover that rounding and the dropdown's own margins.
                width = maxWidth + EXTRA_WIDTH;

                if (width < comboBoxWidth)
                {
                    width = comboBoxWidth;
                }
                return width;

            }
            catch (Exception)
            {
                return comboBoxWidth;
            }
        }
        /// <summary>
        /// Sets whether the charge option is editable or required from the chosen billable service
        /// ID, in every mode except View. IDs 1, 8 and 10 force value 1 and lock it. IDs 6 and 11
        /// unlock it and require it. Any other ID clears and locks it.
        /// </summary>
        private void CheckDisableChargeOption()
        {
            const String METHOD_NAME = "CheckDisableChargeOption";
            try
            {
                if (_currentOpMode != OpModes.View)
                {
                    // Both DBNull and null are excluded before the int casts below. With no
                    // service chosen, the charge option is cleared and disabled, and Required
                    // keeps its earlier value.
                    if (cboBillableService.SelectedValue != System.DBNull.Value && cboBillableService.SelectedValue != null)
                    {
                        if ((int)cboBillableService.SelectedValue != 6 && (int)cboBillableService.SelectedValue != 11)
                        {
                            if ((int)cboBillableService.SelectedValue == 1 || (int)cboBillableService.SelectedValue == 8 || (int)cboBillableService.SelectedValue == 10)
                            {
                                cboChargeOption.SelectedValue = 1;
                                cboChargeOption.Required = true;

                            }
                            else
                            {
                                cboChargeOption.SelectedIndex = -1;
                                cboChargeOption.Required = false;
                            }
                            cboChargeOption.Enabled = false;

                        }
                        else if ((int)cboBillableService.SelectedValue == 6 || (int)cboBillableService.SelectedValue == 11)
                        {
                            cboChargeOption.Enabled = true;
                            cboChargeOption.Required = true;
                        }
                        else
                        {
                            cboChargeOption.Enabled = true;
                            cboChargeOption.Required = false;
                        }
                    }
                    else
                    {
                        cboChargeOption.SelectedIndex = -1;
                        cboChargeOption.Enabled = false;
                    }

                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
        /// <summary>
        /// Sets the third-party provider combo from the rendering provider type. Outside View, type
        /// 2 makes it required and editable, and any other type clears, unrequires and disables it.
        /// In View it is disabled and unrequired, but its current selection is kept.
        /// </summary>
        private void SetRenderingProvidersCombo()
        {
            const String METHOD_NAME = "setRenderingProvidersCombo";
            try
            {
                if (_currentOpMode != OpModes.View)
                {
                    // Convert.ToInt32 maps a null provider type to 0, which takes the
                    // non-third-party branch.
                    if (Convert.ToInt32(cboRenderingProviderType.SelectedValue) == 2)
                    {
                        cboThirdPartyProviders.Required = true;
                        // The label is reassigned in every branch, so the required-field link
                        // between the combo and lblRenderingProviders is in place whatever the
                        // previous state.
                        cboThirdPartyProviders.AssociatedLabel = lblRenderingProviders;
                        cboThirdPartyProviders.Enabled = true;

                    }
                    else
                    {
                        cboThirdPartyProviders.SelectedIndex = -1;
                        cboThirdPartyProviders.Required = false;
                        cboThirdPartyProviders.AssociatedLabel = lblRenderingProviders;
                        cboThirdPartyProviders.Enabled = false;
                        // Color.Empty returns the label to its default colour once the field stops
                        // being required.
                        lblRenderingProviders.ForeColor = Color.Empty;
                    }
                }
                else
                {
                    cboThirdPartyProviders.Required = false;
                    cboThirdPartyProviders.AssociatedLabel = lblRenderingProviders;
                    cboThirdPartyProviders.Enabled = false;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }       
    }
}
