/*
 * Saves and deletes billable service records from the detail panel of a grid-and-detail form.
 * SaveRow runs ValidateDetails and, if the payer is not valid for the effective dates, asks the
 * user to confirm. It then calls SaveData, which copies the detail controls into a new
 * BillingBillableService and sends it through one of three wrapper calls chosen by _currentOpMode.
 * DeleteRow confirms with the user and calls DeleteData, which deletes either the selected record
 * or the rows linked to a parent, rebinds the grid and reselects a nearby row. BSCurrentChanged
 * reloads _selectedBillableService and the details when the grid's current row changes, and every
 * method here wraps its failures in TortaraException.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Common.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.Controls;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.ExceptionManagement;
using System.Threading.Tasks;
using Xceed.Grid;

namespace Solsalio.Client
{
    public partial class BillingServices : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Returns true only when validation passes, the user does not decline the payer warning,
        /// and the save completes. On any false result SetOpMode is not called, so the form keeps
        /// its current mode and the user can correct the fields and save again.
        /// </summary>
        protected bool SaveRow()
        {
            string PROCEDURE_NAME = "SaveRow";
            bool returnValue = false;
            // Starts as Yes so that when the payer check passes without a prompt, the save goes
            // ahead unchanged.
            DialogResult result = DialogResult.Yes; //used to return if user wants to proceed

            try
            {
                Cursor = Cursors.WaitCursor;
                CommonMethods.RestoreLabels(pnlDetails, Color.Empty);
                lblRequired.Visible = false;

                if (ValidateDetails())
                {
                    // The payer id comes from SelectedValue when the combo is bound; otherwise it
                    // is the Key of the KeyValuePair item at SelectedIndex, the same fallback
                    // SaveData uses. ValidateDetails has already required SelectedIndex to be at
                    // least 0, so the item lookup is in range.
                    if(!IsSelectedPayerIsValidForBillableServiceDate(cboBillingPayer.SelectedValue != null ? Convert.ToInt32(cboBillingPayer.SelectedValue): ((KeyValuePair<int, string>)cboBillingPayer.Items[cboBillingPayer.SelectedIndex]).Key, dteEffectiveOn.Value, dteEffectiveTo.Value))
                    {
                        result = MessageBox.Show("The billing payer selected not go into effect during or until after the billable service effective date. Do you wish to continue?", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    }

                    // A YesNo box returns only Yes or No, so here OK only matters if result is set
                    // some other way.
                    if (result == DialogResult.Yes || result == DialogResult.OK)
                    {
                        if (CheckServiceRules())
                        {
                            SaveData();
                            // The grid is rebound and the filters reapplied so it reflects the
                            // saved record; if the filters leave no rows, DataRows is empty and
                            // the else branch runs.
                            BindGrid();
                            FilterGrid();

                            if (grdDetails.DataRows.Count > 0)
                            {
                                SetPosition();
                                // The details are reloaded from the row selected after
                                // SetPosition, so the panel shows what the grid holds rather than
                                // what was typed.
                                _selectedBillableService = FillBillableServiceFromSelectedRow();
                                BindDetails();
                            }
                            else
                            {
                                MessageBox.Show("The Billable Service that you have just created will not show up in the grid because of the data filters (At the top of the screen). Change the data filters to see your new Billable Service.", "Data Filtered");
                                ClearDetails();
                            }

                            // Reached only after a successful save; the form returns to View mode.
                            SetOpMode(OpModes.View);
                            returnValue = true;
                        }
                        else returnValue = false;
                    }
                    else returnValue = false;
                }
                else
                {
                    MessageBox.Show("One or more fields are required.  Please fill in the required fields and Save again.", "Validation Failed!");
                    returnValue = false;
                }
            }
            catch (TortaraException ex)
            {
                // A TortaraException only gains this frame on its call stack and is rethrown. Any
                // other exception is wrapped once with this class and procedure name.
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }

            return returnValue;
        }

        private bool CheckServiceRules()
        {
            string PROCEDURE_NAME = "CheckServiceRules";

            try
            {
                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Builds a fresh BillingBillableService instead of editing _selectedBillableService. Its
        /// identity fields are set according to _currentOpMode, and every other field is copied
        /// from the detail controls. Conversion failures from bad control values are wrapped by the
        /// catch blocks like any other error.
        /// </summary>
        protected void SaveData()
        {
            string PROCEDURE_NAME = "SaveData";
            // Stays 0 except in Clone and CloneLinkedParent modes, where it holds the NaturalId of
            // the record being copied and is passed to the wrapper call.
            int clonedNaturalId = 0;
            BillingBillableService billableService = null;

            try
            {
                billableService = new BillingBillableService();

                //If its an edit and the service has been previously saved
                if (_currentOpMode == OpModes.Edit || 
                    _currentOpMode == OpModes.EditLinkedChild  ||
                    _currentOpMode == OpModes.EditLinkedParent
                    )
                {
                    // The edit modes keep the existing journal and natural ids, the parent ids and
                    // the parent/child flags, so the save targets the same record and keeps its
                    // link.
                    billableService.JournalId = _selectedBillableService.JournalId;
                    billableService.NaturalId = _selectedBillableService.NaturalId;
                    billableService.ParentJournalId = _selectedBillableService.ParentJournalId;
                    billableService.ParentNaturalId = _selectedBillableService.ParentNaturalId;
                    billableService.IsChild = _selectedBillableService.IsChild;
                    billableService.IsParent = _selectedBillableService.IsParent;
                }
                
                if (_currentOpMode == OpModes.New)
                {
                    // New sets both ids to 0.
                    billableService.JournalId = 0;
                    billableService.NaturalId = 0;
                }

                //Cloning Simple Billable Service
                if (_currentOpMode == OpModes.Clone)
                {
                    // The source NaturalId is captured before the ids are zeroed, because the new
                    // object starts empty and the source id is otherwise lost.
                    clonedNaturalId = _selectedBillableService.NaturalId;
                    billableService.JournalId = 0;
                    billableService.NaturalId = 0;
                }
                
                //Link Parent child
                if (_currentOpMode == OpModes.Link)
                {
                    // The selected record becomes the parent: its journal and natural ids go into
                    // the parent fields and the new record is flagged as a child. JournalId and
                    // NaturalId are not set in this mode.
                    billableService.ParentJournalId = _selectedBillableService.JournalId;
                    billableService.ParentNaturalId = _selectedBillableService.NaturalId;
                    billableService.IsChild = true;
                    billableService.IsParent = false;
                }
                
                billableService.StartDate = Convert.ToDateTime(dteEffectiveOn.BindableValue);

                // An empty bindable value means no end date and is stored as null; any other value
                // is converted to a DateTime.
                if (dteEffectiveTo.BindableValue.ToString().Equals(""))
                    billableService.EndDate = null;
                else
                    billableService.EndDate = Convert.ToDateTime(dteEffectiveTo.BindableValue);

                billableService.BillableServiceDtlId = Convert.ToInt32(cboServiceType.SelectedValue);
                billableService.BillableServiceDtlDesc = cboServiceType.Text;
                billableService.BillableServiceHdrId = Convert.ToInt32(cboBillableService.SelectedValue);
                billableService.BillableServiceHdrDesc = cboBillableService.Text;
                billableService.ChargeOptionId = Convert.ToInt32(cboChargeOption.SelectedValue);
                billableService.DayOfWeekId = Convert.ToInt32(cboWeeklyChargeDay.SelectedValue);

                // The diagnosis code is set only when an item is selected; otherwise the property
                // keeps its default. The direct cast needs SelectedValue to hold a boxed int.
                if (cboDiagnosisCode.SelectedValue != null
                    && cboDiagnosisCode.SelectedIndex > -1)
                {
                    billableService.DiagnosisCodeId = (int)cboDiagnosisCode.SelectedValue;
                }
                billableService.FacilityNaturalId = Convert.ToInt32(cboSrvFacility.SelectedValue);
                billableService.Modifier = txtModifier.Text;
                billableService.MonthlyChargeDay = Convert.ToInt32(nudMonthlyChargeDay.Value);
                billableService.Name = txtServiceName.Text;
                // Convert.ToDecimal throws on text that is not a number, including empty text. The
                // general catch then wraps the error and nothing is sent.
                billableService.PatientRate = Convert.ToDecimal(ntxtPatientRate.Text);
                billableService.PayerName = cboBillingPayer.Text;
                
                // Same payer id fallback as in SaveRow: SelectedValue when bound, otherwise the
                // Key of the selected KeyValuePair item.
                if(cboBillingPayer.SelectedValue != null)
                    billableService.PayerNaturalId = Convert.ToInt32(cboBillingPayer.SelectedValue);
                else
                {
                    billableService.PayerNaturalId = ((KeyValuePair<int, string>)cboBillingPayer.Items[cboBillingPayer.SelectedIndex]).Key;
                }

                billableService.ProcedureCode = txtProcedureCode.Text;
                billableService.SpecificProviderNaturalId = Convert.ToInt32(cboThirdPartyProviders.SelectedValue);
                billableService.ThirdPartyBillingTypeDesc = cboRenderingProviderType.Text;
                billableService.ThirdPartyBillingTypeId = Convert.ToInt32(cboRenderingProviderType.SelectedValue);
                billableService.ThirdPartyRate = Convert.ToDecimal(ntxtPayerRate.Text);
                billableService.ServiceLinePolicyId = Convert.ToInt32(cboSrvLinePolicy.SelectedValue);
                billableService.FacilityNaturalId = Convert.ToInt32(cboSrvFacility.SelectedValue);
                billableService.ClaimServiceLineNote = txtLineNote.Text;
                billableService.EnteredBy = MainSDIForm.appObject.UserID;
                billableService.EntryDate = Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server); ;
                billableService.RevenueCode = txtRevenueCode.Text;

                // A note qualifier value of 0 is treated like no selection, and NoteQualifierId is
                // left unset.
                if (cboNoteQualifier.SelectedValue != null
                    && (int)cboNoteQualifier.SelectedValue != 0)
                {
                    billableService.NoteQualifierId = (int)cboNoteQualifier.SelectedValue;
                }

                // CloneLinkedParent matches none of the earlier mode checks, so its ids are zeroed
                // and the source NaturalId is captured here before the clone call.
                if (_currentOpMode == OpModes.CloneLinkedParent)
                {
                    clonedNaturalId = _selectedBillableService.NaturalId;
                    billableService.JournalId = 0;
                    billableService.NaturalId = 0;

                    // Task.Run(...).Result blocks the calling thread until the wrapper returns. A
                    // failure inside the call surfaces as an AggregateException, which the general
                    // catch wraps.
                    var output = System.Threading.Tasks.Task.Run(() =>
                    {
                        return BillableServiceWrapper.CloneLinkedBillableService(MainSDIForm.Server, billableService, clonedNaturalId);
                    }).Result;

                    // A non-empty return string is shown to the user as an error. The method still
                    // returns normally, so SaveRow goes on to rebind the grid.
                    if (output != "")
                    {
                        MessageBox.Show(output, "Error");
                    }
                }
                else if (_currentOpMode == OpModes.EditLinkedParent)
                {
                    var output = System.Threading.Tasks.Task.Run(() =>
                    {
                        return BillableServiceWrapper.SaveLinkedParentBillableService(MainSDIForm.Server, billableService);
                    }).Result;

                    if (output != "")
                    {
                        MessageBox.Show(output, "Error");
                    }
                }
                else
                {
                    // New, Edit, Clone, Link and EditLinkedChild all use SaveBillableService;
                    // clonedNaturalId is nonzero here only in Clone mode.
                    var output = System.Threading.Tasks.Task.Run(() =>
                    {
                         return BillableServiceWrapper.SaveBillableService(MainSDIForm.Server, billableService, clonedNaturalId);
                    }).Result;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Returns true only when none of the explicit checks below fails and ResetLabel finds no
        /// empty required field. Every failing control's label is colored Firebrick so the user can
        /// see what to fix.
        /// </summary>
        protected bool ValidateDetails()
        {
            string PROCEDURE_NAME = "ValidateDetails()";

            try
            {
                lblRequired.Visible = false;
                Boolean noErrorConditions = true;

                CommonMethods.RestoreLabels(pnlDetails, Color.Empty); 
                // The required-field scan result is kept in the requiredFieldIsNull field and also
                // controls whether lblRequired is shown.
                requiredFieldIsNull = CommonMethods.ResetLabel(pnlDetails, Color.Firebrick);

                lblRequired.Visible = requiredFieldIsNull;

                if (cboBillableService.SelectedIndex < 0) { cboBillableService.AssociatedLabel.ForeColor = Color.Firebrick; noErrorConditions = false; }
                else cboBillableService.AssociatedLabel.ForeColor = Color.Empty;

                if (cboBillingPayer.SelectedIndex < 0)
                {
                    cboBillingPayer.AssociatedLabel.ForeColor = Color.Firebrick;
                    noErrorConditions = false;
                }
                else
                {
                    cboBillingPayer.AssociatedLabel.ForeColor = Color.Empty;
                }

                // With no rendering provider type selected, the control is marked Required and the
                // check fails.
                if(Convert.ToInt32(cboRenderingProviderType.SelectedIndex) == -1)
                { 
                    noErrorConditions = false;
                    cboRenderingProviderType.Required = true;
                    cboRenderingProviderType.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                    
     
                // A third-party provider must be selected when the rendering provider type value
                // is 2 and the form is in one of the listed modes. In every other case the
                // provider's Required flag and label color are cleared.
                if (Convert.ToInt32(cboRenderingProviderType.SelectedValue) == 2
                    && (_currentOpMode == OpModes.New ||
                        _currentOpMode == OpModes.Edit ||
                        _currentOpMode == OpModes.Clone ||
                        _currentOpMode == OpModes.Link ||
                        _currentOpMode == OpModes.EditLinkedChild ||
                        _currentOpMode == OpModes.EditLinkedParent
                        )
                    && cboThirdPartyProviders.SelectedIndex < 0)
                {
                    noErrorConditions = false;
                    cboThirdPartyProviders.Required = true;
                    cboThirdPartyProviders.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else
                {
                    cboThirdPartyProviders.Required = false;
                    cboThirdPartyProviders.AssociatedLabel.ForeColor = Color.Empty;
                }

                // With charge option value 3, the monthly charge day must be above 0; for example,
                // 0 fails and 1 passes.
                if (Convert.ToInt32(cboChargeOption.SelectedValue) == 3
                        && (nudMonthlyChargeDay.Value <= 0))
                {
                    noErrorConditions = false;
                    nudMonthlyChargeDay.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else
                    nudMonthlyChargeDay.AssociatedLabel.ForeColor = Color.Empty;


                // With charge option value 2, a weekly charge day must be selected.
                if (Convert.ToInt32(cboChargeOption.SelectedValue) == 2
                        && Convert.ToInt32(cboWeeklyChargeDay.SelectedIndex) < 0)
                {
                    noErrorConditions = false;
                    cboWeeklyChargeDay.AssociatedLabel.ForeColor = Color.Firebrick;
                }
                else
                    cboWeeklyChargeDay.AssociatedLabel.ForeColor = Color.Empty;



                // Any explicit check failure wins; otherwise the result depends only on the
                // required-field scan.
                if (!noErrorConditions) return false;

                return !requiredFieldIsNull;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Deletes only after confirmation and only when a selected row is a data row. IndexOf
        /// returns -1 for a selection that is not in DataRows, which sends it to the warning
        /// message instead.
        /// </summary>
        protected void DeleteRow()
        {
            string PROCEDURE_NAME = "DeleteRow()";

            try
            {
                if (grdDetails.SelectedRows.Count > 0
                    && grdDetails.DataRows.IndexOf((grdDetails.SelectedRows[0]) as DataRow) >= 0)
                {
                    string message, title;
                    // _selectedBillableService is kept in step with the selected row by
                    // BSCurrentChanged and SaveRow, so its IsParent flag decides which warning the
                    // user sees.
                    if (_selectedBillableService.IsParent == true)
                    {
                        message = "Are you sure you want to Delete this Parent Billable Service and all Linked Child Billable Services?";
                        title = "Delete these Records?";
                    }
                    else
                    {
                        message = "Are you sure you want to Delete this record?";
                        title = "Delete this Record?";
                    }

                    // Only a Yes answer deletes; No leaves everything unchanged.
                    if (MessageBox.Show(message, title, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        DeleteData();
                    }
                }
                else
                    MessageBox.Show("Please select the rows from the grid and try again.", "No Rows Selected");

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        protected void DeleteData()
        {
            string PROCEDURE_NAME = "DeleteData";
            int index;
            int naturalId, journalId;

            try
            {
                // The ids are copied into locals before the wrapper lambdas capture them.
                journalId = _selectedBillableService.JournalId;
                naturalId = _selectedBillableService.NaturalId;

                if (_selectedBillableService.IsParent == true)
                {
                    // The cast requires the grid's DataSource to be a
                    // List<BillingBillableService>. The list sent for deletion is the rows whose
                    // ParentNaturalId equals the selected record's NaturalId.
                    var billableServices = ((List<BillingBillableService>)grdDetails.DataSource).Where(bs => bs.ParentNaturalId == naturalId).ToList();

                    var output = System.Threading.Tasks.Task.Run(() =>
                    {
                        return BillableServiceWrapper.DeleteBillableServices(MainSDIForm.Server, billableServices, MainSDIForm.appObject.UserID);
                    }).Result;

                    if (output != "")
                    {
                        MessageBox.Show(output, "Error");
                    }
                }
                else
                {
                    // A record that is not a parent is deleted by its JournalId alone.
                    var deletedBillableServiceJid = System.Threading.Tasks.Task.Run(() =>
                    {
                        return BillableServiceWrapper.DeleteBillableService(MainSDIForm.Server, journalId, MainSDIForm.appObject.UserID);
                    }).Result;
                }

                // The position of the deleted row is taken before rebinding, so the selection can
                // return near the same place.
                index = grdDetails.DataRows.IndexOf(grdDetails.SelectedRows[0] as DataRow);
                grdDetails.SelectedRows.Clear();

                BindGrid();
                FilterGrid();

                grdDetails.SelectedRows.Clear();
                // The old index is clamped to the new row count, and then the row just before it
                // is selected. For example, deleting row 5 of 11 leaves 10 rows and selects row 4.
                // If only 3 rows remain, index becomes 3 and row 2, the last, is selected.
                index = Math.Min(index, grdDetails.DataRows.Count);
                if (index > 0)
                {
                    grdDetails.SelectedRows.Add(grdDetails.DataRows[index - 1]);
                    // Scrolls so the reselected row is the first visible one.
                    grdDetails.FirstVisibleRow = grdDetails.SelectedRows[0];
                }
                else
                {
                    // When the deleted row was the first one, the new first row is selected if any
                    // rows remain.
                    if (grdDetails.DataRows.Count > 0)
                        grdDetails.SelectedRows.Add(grdDetails.DataRows[0]);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }

        /// <summary>
        /// Group header rows (GroupManagerRow) switch the form to ViewOnly. For any other row with
        /// a selection, the record and the details are reloaded from that row and the form switches
        /// to View. With no selection, nothing changes.
        /// </summary>
        private void BSCurrentChanged()
        {
            string PROCEDURE_NAME = "BSCurrentChanged";
            try
            {
                if ((grdDetails.CurrentRow).GetType() != typeof(GroupManagerRow))
                {
                    if (grdDetails.SelectedRows.Count != 0)
                    {
                        _selectedBillableService = FillBillableServiceFromSelectedRow();
                        SetOpMode(OpModes.View);
                        BindDetails();
                    }

                }
                else
                    SetOpMode(OpModes.ViewOnly);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, PROCEDURE_NAME);
                throw ex;
            }
            catch (SqlException SqlEx)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, SqlEx);
            }
            catch (Exception Ex)
            {
                throw new TortaraException("", CLASS_NAME, PROCEDURE_NAME, Ex);
            }
        }
    }
}
