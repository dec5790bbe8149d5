/*
 * Builds and maintains the claims grid on the billing claims form. It loads claims from the
 * server, binds them to the grid, refreshes or removes one claim after an edit, passes the
 * selected claim to a service-lines window, and records audit entries. InitGrid defines the grid's
 * columns and grouping. ViewClaims fills _Claims and _ServiceLines from the server and calls
 * BindGrid, which points the grid at _Claims and sets column titles, order and formats by the
 * names InitGrid added. RefreshClaims and the service-lines window both work from _Claims and
 * _selectedClaim. Server calls block until they return, and failures reach callers as
 * TortaraException or are shown by the click handlers.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Web.Services.Protocols;

using Xceed.Grid;

using Tortara.Framework.Controls;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.WebAPI.Client;
using Tortara.Framework.WebAPI.Billing.Shared.DTOs;
using Solsalio.Integration;
using Solsalio.Integration.Forms;

namespace Solsalio.Client
{
    public partial class BillingClaimsMgmt : MethCenteredSDIChildDoc, ISolsalioForm, IDisposable
    {
        #region Private Methods
        /// <summary>
        /// Rebuilds the grid layout: one column manager header row, one bound column per claim
        /// field, grouping by Status, and a template for the group-by row.
        /// </summary>
        private void InitGrid()
        {
            string currMethod = "InitGrid";

            try
            {
                // Everything is cleared first, so a repeat call rebuilds the grid instead of
                // adding duplicate columns and header rows.
                grdMain.DataBindings.Clear();
                grdMain.DataRows.Clear();
                grdMain.Columns.Clear();
                grdMain.FixedHeaderRows.Clear();

                grdMain.FixedHeaderRows.Add(columnManagerRow1);

                // Each name is the field the column reads from the bound claims and also the key
                // BindGrid uses to find it, so a rename must be made in both methods.
                grdMain.Columns.Add(new DataBoundColumn("ClaimId"));
                grdMain.Columns.Add(new DataBoundColumn("PatientId"));
                grdMain.Columns.Add(new DataBoundColumn("DisplayId"));
                grdMain.Columns.Add(new DataBoundColumn("PatientName"));
                grdMain.Columns.Add(new DataBoundColumn("ServiceFrom"));
                grdMain.Columns.Add(new DataBoundColumn("ServiceTo"));
                grdMain.Columns.Add(new DataBoundColumn("Status"));
                grdMain.Columns.Add(new DataBoundColumn("LastSubmitDate"));
                grdMain.Columns.Add(new DataBoundColumn("PayerClaimControlNumber"));
                grdMain.Columns.Add(new DataBoundColumn("Submitted"));
                grdMain.Columns.Add(new DataBoundColumn("ClaimedUnits"));
                grdMain.Columns.Add(new DataBoundColumn("ClaimedAmount"));
                grdMain.Columns.Add(new DataBoundColumn("Units"));
                grdMain.Columns.Add(new DataBoundColumn("Amount"));

                // The Status grouping is applied between BeginInit and EndInit, so the grid
                // regroups once after the template is added.
                grdMain.BeginInit();
                Group grp = new Group("Status");
                grdMain.GroupTemplates.Add(grp);
                grdMain.UpdateGrouping();
                grdMain.EndInit();


                // A separate group template with a GroupManagerRow header is given to the group-by
                // row; it is not the Status template added to the grid above.
                grp = new Group();
                grp.HeaderRows.Add(new GroupManagerRow());
                groupByRow1.GroupTemplate = grp;


            }
            catch (TortaraException ex)
            {
                // A TortaraException already carries a call stack, so this method's name is pushed
                // onto it and it is rethrown. Any other exception is wrapped in a new
                // TortaraException naming this class and method, so callers only see
                // TortaraException.
                ex.CallStack.Push(CLASS_NAME, currMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
        }

        /// <summary>
        /// Binds _Claims to the grid and sets which columns show, in what order, and with what
        /// titles, widths and formats; ViewClaims and RefreshClaims call it after every change to
        /// _Claims.
        /// </summary>
        private void BindGrid()
        {
            string currMethod = "BindGrid";

            try
            {
                // Grid events stay switched off while the data source is replaced and the columns
                // are set up, and are switched back on only after EndInit.
                CaptureGridEvents(false);

                grdMain.BeginInit();

                grdMain.DataBindings.Clear();
                grdMain.DataSource = _Claims;

                // Every column is hidden first, so only the columns set visible below appear; a
                // column added in InitGrid stays hidden until it gets a block here.
                foreach (Column col in grdMain.Columns)
                {
                    col.Visible = false;
                }

                // VisibleIndex sets the left-to-right order: Claim ID, Patient ID, Patient Name,
                // service start and end, charged units and amount, claimed units and amount,
                // Status, Last Submit Date.
                grdMain.Columns["ClaimId"].VisibleIndex = 1;
                grdMain.Columns["ClaimId"].Visible = true;
                grdMain.Columns["ClaimId"].Title = "Claim ID";
                grdMain.Columns["ClaimId"].Width = 55;

                grdMain.Columns["DisplayId"].VisibleIndex = 2;
                grdMain.Columns["DisplayId"].Visible = true;
                grdMain.Columns["DisplayId"].Title = "Patient ID";
                grdMain.Columns["DisplayId"].Width = 80;

                grdMain.Columns["PatientId"].VisibleIndex = 0;
                grdMain.Columns["PatientId"].Visible = false;

                grdMain.Columns["PatientName"].VisibleIndex = 3;
                grdMain.Columns["PatientName"].Visible = true;
                grdMain.Columns["PatientName"].Title = "Patient Name";
                grdMain.Columns["PatientName"].Width = 120;

                grdMain.Columns["ServiceFrom"].VisibleIndex = 4;
                grdMain.Columns["ServiceFrom"].Visible = true;
                grdMain.Columns["ServiceFrom"].Title = "Srv. Start";
                grdMain.Columns["ServiceFrom"].Width = 70;

                grdMain.Columns["ServiceTo"].VisibleIndex = 5;
                grdMain.Columns["ServiceTo"].Visible = true;
                grdMain.Columns["ServiceTo"].Title = "Srv. End";
                grdMain.Columns["ServiceTo"].Width = 70;

                grdMain.Columns["Submitted"].VisibleIndex = 0;
                grdMain.Columns["Submitted"].Visible = false;
                grdMain.Columns["Submitted"].Title = "Submitted";

                grdMain.Columns["Units"].VisibleIndex = 6;
                grdMain.Columns["Units"].Visible = true;
                grdMain.Columns["Units"].Title = "Chrg. Units";
                grdMain.Columns["Units"].Width = 65;
                // "0.###" shows at most three decimals and drops trailing zeros: 2.50 shows as
                // 2.5, 4 as 4, and 1.23456 as 1.235.
                grdMain.Columns["Units"].FormatSpecifier = "0.###";

                grdMain.Columns["Amount"].VisibleIndex = 7;
                grdMain.Columns["Amount"].Visible = true;
                grdMain.Columns["Amount"].Title = "Chrg. Amt.";
                grdMain.Columns["Amount"].Width = 75;
                // "c" formats the amount as currency using the current culture's settings.
                grdMain.Columns["Amount"].FormatSpecifier = "c";

                grdMain.Columns["ClaimedUnits"].VisibleIndex = 8;
                grdMain.Columns["ClaimedUnits"].Visible = true;
                grdMain.Columns["ClaimedUnits"].Title = "Clm. Units";
                grdMain.Columns["ClaimedUnits"].Width = 65;
                grdMain.Columns["ClaimedUnits"].FormatSpecifier = "0.###";

                grdMain.Columns["ClaimedAmount"].VisibleIndex = 9;
                grdMain.Columns["ClaimedAmount"].Visible = true;
                grdMain.Columns["ClaimedAmount"].Title = "Clm. Amt.";
                grdMain.Columns["ClaimedAmount"].Width = 75;
                grdMain.Columns["ClaimedAmount"].FormatSpecifier = "c";

                grdMain.Columns["Status"].VisibleIndex = 10;
                grdMain.Columns["Status"].Visible = true;
                grdMain.Columns["Status"].Title = "Status";
                grdMain.Columns["Status"].Width = 80;

                grdMain.Columns["LastSubmitDate"].VisibleIndex = 11;
                grdMain.Columns["LastSubmitDate"].Visible = true;
                grdMain.Columns["LastSubmitDate"].Title = "Last Submit Date";
                grdMain.Columns["LastSubmitDate"].Width = 90;

                // The payer claim control number gets a title and width but stays hidden.
                grdMain.Columns["PayerClaimControlNumber"].VisibleIndex = 14;
                grdMain.Columns["PayerClaimControlNumber"].Visible = false;
                grdMain.Columns["PayerClaimControlNumber"].Title = "Payer Claim Control Number";
                grdMain.Columns["PayerClaimControlNumber"].Width = 90;
                                   
                grdMain.EndInit();

                // isLoading is cleared only after the grid is fully rebound and its events are
                // back on.
                CaptureGridEvents(true);
                isLoading = false;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
        }

        /// <summary>
        /// Runs ViewClaims for the current criteria. Errors end here and are shown to the user
        /// instead of being rethrown.
        /// </summary>
        private void btnViewSubmitted_Click(object sender, EventArgs e)
        {
            string currMethod = "btnViewSubmitted_Click";

            try
            {
                ViewClaims();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, currMethod, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, currMethod, ex));
            }
        }

        /// <summary>
        /// Updates the grid after one claim changes. An edited claim is reloaded from the server in
        /// its old position, and a deleted claim is removed from the list. The grid is then rebound
        /// and the row selection, data labels and buttons are restored.
        /// </summary>
        public void RefreshClaims(int claimId, bool claimDeleted)
        {
            string currMethod = "RefreshClaims";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // A row must be selected, because SelectedRows[0] is read. Its position is saved
                // so a row near it can be selected again after rebinding.
                int idx = grdMain.DataRows.IndexOf(grdMain.SelectedRows[0] as Xceed.Grid.DataRow);
                if (!claimDeleted)
                {
                    // Single() throws unless exactly one loaded claim has this id. A claim id that
                    // is missing or duplicated therefore ends up as a TortaraException from
                    // this method.
                    Claim clm = _Claims.Where(clms => clms.ClaimId == claimId).Single();
                    // The position is kept so the reloaded claim goes back into the same place and
                    // the list order stays the same.
                    int idxClm = _Claims.IndexOf(clm);
                    _Claims.Remove(clm);

                    // The server call blocks the UI thread until the reloaded claim and its
                    // service lines arrive.
                    Claim refreshedClaim = Task.Run(() => BillingClaimsWrapper.GetClaimWithServiceLines(MainSDIForm.Server, claimId)).Result;
                    _Claims.Insert(idxClm, refreshedClaim);

                    // The list was changed directly, so the grid is told to re-read its bindings
                    // and repaint.
                    grdMain.ResetBindings();
                    grdMain.Invalidate();
                }
                else
                {
                    Claim clm = _Claims.Where(clms => clms.ClaimId == claimId).Single();
                    // Moves the selection up one row, but not past the top: deleting row 3 selects
                    // row 2, and deleting row 1 or row 0 selects row 0. An index of -1 also
                    // becomes 0.
                    if (idx > 1)
                    {
                        idx--;
                    }
                    else
                    {
                        idx = 0;
                    }
                    _Claims.Remove(clm);
                }

                BindGrid();
                // When the last claim has been deleted, no row is left to select, so the selection
                // step is skipped.
                if (_Claims.Count > 0)
                {
                    SelectGridRow(idx);
                }
                FillDataLabels();

                currentMode = BillingClaimsMgmt.mode.loaded;
                SetButtonState();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Updates an open service-lines window. With claims loaded, it shows the selected claim's
        /// lines. With no claims, it refreshes the window or clears it, depending on
        /// clearCriteriaPressed.
        /// </summary>
        public void UpdateOwnedServiceLines(bool clearCriteriaPressed)
        {
            string currMethod = "UpdateOwnedServiceLines";

            try
            {
                if (OwnedForm != null)
                {
                    // Only controls two levels below the owned form are checked; a matching
                    // control placed directly on the form or deeper is not found.
                    foreach (Control c in OwnedForm.Controls)
                    {
                        foreach (Control cc in c.Controls)
                        {
                            Type t = c.GetType();

                            if (cc.Name.Contains("BillingServiceLinesMgmt"))
                            {
                                // Passes the same argument array that btnEditSL_Click uses when it
                                // first opens the window: this form, the claim id, the submitted
                                // flag and the service lines.
                                if (_Claims.Count() > 0)
                                {
                                    (cc as BillingServiceLinesMgmt).Display(new object[] { this, _selectedClaim.ClaimId, _selectedClaim.Submitted, _selectedClaim.ServiceLines });
                                }
                                else
                                {
                                    // With no claims loaded, false refreshes the window and true
                                    // empties its service lines.
                                    if (clearCriteriaPressed == false)
                                    {
                                        (cc as BillingServiceLinesMgmt).RefreshScreen();
                                    }
                                    else
                                    {
                                        (cc as BillingServiceLinesMgmt).ClearServiceLines();
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            finally
            {
                // The default cursor is restored here even though this method never sets it, which
                // also ends a wait cursor set by the caller.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The Edit Service Lines button and a double-click on a claim row open the selected
        /// claim's service lines in a window owned by this form. With that window already open,
        /// it is given the selected claim instead of a second window opening.
        /// </summary>
        private void btnEditSL_Click(object sender, EventArgs e)
        {
            string currMethod = "btnEditSL_Click";

            try
            {
                // With no claim selected there is nothing to show, so the click does nothing.
                if (_selectedClaim == null)
                {
                    return;
                }

                if (OwnedForm == null)
                {
                    // The window is created only once, and its reference is kept in OwnedForm so
                    // later clicks reuse it.
                    OwnedForm = MainSDIForm.ShowOwnedFormDoc("Solsalio.Client.BillingServiceLinesMgmt",
                                             "Billing Service Lines - (Parent Tab: Claims Generator)", 182, false, 800, 900,
                                             new object[] { this, _selectedClaim.ClaimId, _selectedClaim.Submitted, _selectedClaim.ServiceLines });
                }
                else
                {
                    // With the window already open, UpdateOwnedServiceLines sends it the currently
                    // selected claim.
                    UpdateOwnedServiceLines(false);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, currMethod, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, currMethod, ex));
            }
        }

        /// <summary>
        /// Loads claims for the criteria on screen, replaces _Claims and _ServiceLines, and rebinds
        /// the grid with the first row selected.
        /// </summary>
        public void ViewClaims()
        {
            string currMethod = "ViewClaims";

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // When validation fails, nothing changes and the claims already shown stay in the
                // grid.
                if (ValidateCriteria())
                {
                    _Claims = new List<Claim>();
                    _ServiceLines = new List<ServiceLine>();
                    
                    List<int> payerIds = new List<int>();
                    // With no payer selected, the list stays empty. In category mode, it holds
                    // each distinct payer in that category: rows (cat 7, payer 1), (cat 7, payer
                    // 1), (cat 7, payer 4), (cat 8, payer 5) with category 7 give [1, 4].
                    if (cboPayer.SelectedValue != null)
                    {
                        if (rbtnCategory.Checked == true)
                        {
                            payerIds = billingFilter.Where(filterItem => filterItem.PayerCatId == (int)cboPayer.SelectedValue).GroupBy(item => item.PayerId).Select(grp => grp.First()).ToList().Select(item => { return item.PayerId; }).ToList();
                        }
                        else
                        {
                            payerIds.Add((int)cboPayer.SelectedValue);
                        }
                    }

                    BillingParamsDTO billingParams = new BillingParamsDTO();
                    billingParams.PatientDisplayId = txtPatientID.Text;
                    billingParams.PayerIds = payerIds;
                    billingParams.BillableServiceIds = clbServices.SelectedIndicesList;
                    // Both date controls must hold a value; if one is empty, the cast throws and
                    // the error reaches the caller as a TortaraException.
                    billingParams.FromDate = (DateTime)dteFromDate.BindableValue;
                    billingParams.ToDate = (DateTime)dteToDate.BindableValue;
                    billingParams.UserId = MainSDIForm.appObject.UserID;
                    billingParams.WorkstationId = MainSDIForm.appObject.MachineName;
                    billingParams.Sender = "BillingClaimsMgmt.btnViewClaims";
                    // With both flags false, claims are requested whether or not they have been
                    // submitted or are outstanding.
                    billingParams.UnSubmittedOnly = false;
                    billingParams.OutStandingOnly = false;

                    // The server call blocks the UI thread until all claims and their service
                    // lines are returned.
                    _Claims = Task.Run(() => BillingClaimsWrapper.GetClaimsAndServiceLines(MainSDIForm.Server, billingParams)).Result;

                    List<int> claimIds = new List<int>();
                    foreach (Claim claim in _Claims)
                    {
                        claimIds.Add(claim.ClaimId);

                        // Each service line is copied only if its ClaimId matches the claim that
                        // contains it, so _ServiceLines holds lines of the loaded claims only.
                        foreach (ServiceLine sline in claim.ServiceLines.Where(sline => sline.ClaimId == claim.ClaimId))
                        {
                            _ServiceLines.Add(sline);
                        }
                    }

                    // The grid must be bound before a row can be selected, and the labels and
                    // buttons are updated from the new state after that.
                    BindGrid();
                    SelectGridRow(0);
                    FillDataLabels();

                    currentMode = BillingClaimsMgmt.mode.loaded;
                    SetButtonState();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sends one audit record for the current criteria, with the action code and the number of
        /// claims affected.
        /// </summary>
        private void AuditClaims(int auditAction)
        {
            string currMethod = "AuditClaims";

            try
            {
                ClaimParamsDTO clmAudit = new ClaimParamsDTO();
               
                int qtyOfClaimsAffected = 0;
                // Codes 4 and 5 count a single claim, and codes 2 and 3 count every data row in
                // the grid. Any other code takes the count from the generation counters.
                if (auditAction == 5 || auditAction == 4)
                {
                    qtyOfClaimsAffected = 1;
                }

                else if (auditAction == 3 || auditAction == 2)
                {
                    qtyOfClaimsAffected = grdMain.DataRows.Count;
                }

                else
                {
                    // The count is post minus pre: with 10 before and 14 after, 4 claims are
                    // recorded. Both counters are then reset to 0 for the next run.
                    qtyOfClaimsAffected = (_auditPostGenAuditRowCount - _auditPreGenAuditRowCount);
                    _auditPreGenAuditRowCount = 0;
                    _auditPostGenAuditRowCount = 0;
                }

                // In payer mode, the selected value is sent as PayerId with category 0; otherwise
                // it is sent as PayerCategoryId with payer 0. A payer or category must be
                // selected, or the cast throws.
                if (rbtnPayer.Checked == true)
                {
                    clmAudit.PayerId = (int)cboPayer.SelectedValue;
                    clmAudit.PayerCategoryId = 0;
                    clmAudit.FromDate = (DateTime)dteFromDate.BindableValue;
                    clmAudit.ToDate = (DateTime)dteToDate.BindableValue;
                    clmAudit.BillableServiceIds = clbServices.SelectedIndicesList;
                    clmAudit.PatientDisplayId = txtPatientID.Text;
                    clmAudit.UserId = MainSDIForm.appObject.UserID;
                    clmAudit.AuditActionId = auditAction;
                    clmAudit.QtyOfClaimsAffected = qtyOfClaimsAffected;
                    clmAudit.Sender = "BillingClaimsMgmt.AuditClaims";
                    

                    // The audit call blocks the UI thread until the server answers.
                    int batchId = Task.Run(() => BillingClaimsWrapper.AuditClaims(MainSDIForm.Server, clmAudit)).Result;
                }
                else
                {
                    clmAudit.PayerId = 0;
                    clmAudit.PayerCategoryId = (int)cboPayer.SelectedValue;
                    clmAudit.FromDate = (DateTime)dteFromDate.BindableValue;
                    clmAudit.ToDate = (DateTime)dteToDate.BindableValue;
                    clmAudit.BillableServiceIds = clbServices.SelectedIndicesList;
                    clmAudit.PatientDisplayId = txtPatientID.Text;
                    clmAudit.UserId = MainSDIForm.appObject.UserID;
                    clmAudit.AuditActionId = auditAction;
                    clmAudit.QtyOfClaimsAffected = qtyOfClaimsAffected;
                    clmAudit.Sender = "BillingClaimsMgmt.AuditClaims";
                   

                    int batchId = Task.Run(() => BillingClaimsWrapper.AuditClaims(MainSDIForm.Server, clmAudit)).Result;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
        }

        /// <summary>
        /// Runs GenerateNew. Errors are shown to the user, and the finally block restores the
        /// default cursor whether or not GenerateNew succeeds.
        /// </summary>
        private void btnGenerate_Click(object sender, EventArgs e)
        {
            string currMethod = "btnGenerate_Click";

            try
            {
                GenerateNew();
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, currMethod, ex));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, currMethod, ex));
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion

        #region family methods
        /// <summary>
        /// Stores whether service-line management is in edit mode in _BSLMIsInEditMode, and
        /// restores the default cursor when done.
        /// </summary>
        public void SetBillingServiceLineManagementEditModeStatus(bool isInEditMode)
        {
            string currMethod = "SetBillingServiceLineManagementEditModeStatus";

            try
            {
                _BSLMIsInEditMode = isInEditMode;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, currMethod);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, currMethod, ex);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
