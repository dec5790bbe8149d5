/*
 * Sets up and filters a billable services list screen. Display hides the main panel, sets up the
 * host form and grid columns, binds data, fills every lookup combo and then makes the first row
 * current. LoadListsAndCombos ends by calling the filter handler. FilterGrid narrows
 * _unFilteredBillableServiceList in memory by payer, billable service, service type and "current
 * only", then rebinds the grid. Refresh chains BindGrid, FilterGrid, SetPosition and BindDetails
 * in that order. Most methods push their name onto a TortaraException's call stack or wrap any
 * other exception in one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Xceed.Grid;

using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.EDI.Shared;
using Tortara.Framework.WebAPI.Billing.Shared;
using Microsoft.Data.SqlClient;

namespace Solsalio.Client
{
    public partial class BillingServices : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// Runs the whole setup in a fixed order. InitGrid defines the columns before BindGrid
        /// supplies data. LoadListsAndCombos comes after binding and ends by calling the filter
        /// handler. The first-row selection runs last, after all of these have shaped the grid.
        /// </summary>
        public override void Display(params String[] arguments)
        {
            String METHOD_NAME = "Display";

            try
            {
                // The panel stays hidden while controls are rebuilt. The finally block shows it
                // again even when a setup step throws.
                pnlMain.Visible = false;

                // These code tables are the source that LoadListsAndCombos and LoadDxCodes use
                // when binding code-table combos.
                ctCodeTables = MainSDIForm.appObject.CodeTables;

                InitForm();
                InitGrid();
                BindGrid();
                LoadListsAndCombos();

                // A row is made current and BSCurrentChanged is called only when the grid has
                // rows. With no data, nothing is selected and that handler is not called.
                if (grdDetails.DataRows.Count > 0)
                {
                    this.grdDetails.CurrentRow = this.grdDetails.DataRows[0];
                    this.BSCurrentChanged();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                // Adds this method to the exception's call stack and passes it on. Other
                // exceptions are wrapped in a TortaraException named after this method.
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                // A SqlException is wrapped the same way as any other exception: an empty message
                // plus the class and method names.
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                // This runs on success and on failure, so the panel never stays hidden after
                // Display.
                pnlMain.Visible = true;
            }
        }

        /// <summary>
        /// Works out how the screen is hosted. It sets MainSDIForm and displayMode from either a
        /// popup dialog or an SDI parent. It also makes btnSave the main form's accept button.
        /// </summary>
        protected void InitForm()
        {
            String METHOD_NAME = "InitForm()";

            try
            {
                this.ReportID = 732;

                // This is an exact type comparison. A class derived from PopupDialog does not
                // match and takes the SDI branch instead.
                if (typeof(Tortara.Framework.Forms.PopupDialog) == this.ParentForm.GetType())
                {
                    popupForm = (Tortara.Framework.Forms.PopupDialog)this.ParentForm;
                    // In modal mode the main form comes from the popup's SdiParent. If that is not
                    // a MainForm, the cast throws and the general catch wraps the error.
                    MainSDIForm = (MainForm)popupForm.SdiParent;

                    displayMode = Tortara.Framework.Remote.Shared.Enumerators.displayModes.Modal;
                }
                else
                {
                    MainSDIForm = (MainForm)this.SdiParent;

                    displayMode = Tortara.Framework.Remote.Shared.Enumerators.displayModes.MDI;
                    // "Current services" is checked here only in MDI mode, so the list starts
                    // limited to services active today. In modal mode the checkbox keeps its
                    // existing state.
                    chkCurrentServices.Checked = true;
                }

                // Pressing Enter on the main form now triggers btnSave.
                MainSDIForm.AcceptButton = btnSave;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Defines the grid's layout. Each DataBoundColumn is bound by name to a member of the
        /// items that FilterGrid assigns as DataSource. The method then sets a three-key sort and
        /// one grouping level.
        /// </summary>
        public void InitGrid()
        {
            String METHOD_NAME = "InitGrid()";

            try {
                // BeginInit holds off the grid's own updates until EndInit, so the columns, sort
                // and group are applied as a batch.
                grdDetails.BeginInit();

                grdDetails.Columns.Add(new DataBoundColumn("PayerName"));
                grdDetails.Columns.Add(new DataBoundColumn("IsParent"));
                grdDetails.Columns.Add(new DataBoundColumn("ParentName"));
                grdDetails.Columns.Add(new DataBoundColumn("ParentNaturalId"));

                grdDetails.Columns.Add(new DataBoundColumn("Name"));
                grdDetails.Columns.Add(new DataBoundColumn("BillableServiceHdrDesc"));
                grdDetails.Columns.Add(new DataBoundColumn("BillableServiceDtlDesc"));
                grdDetails.Columns.Add(new DataBoundColumn("StartDate"));
                grdDetails.Columns.Add(new DataBoundColumn("EndDate"));
                grdDetails.Columns.Add(new DataBoundColumn("ThirdPartyRate"));
                grdDetails.Columns.Add(new DataBoundColumn("PatientRate"));

                grdDetails.Columns.Add(new DataBoundColumn("JournalId"));
                grdDetails.Columns.Add(new DataBoundColumn("NaturalId"));
                grdDetails.Columns.Add(new DataBoundColumn("BillableServiceHdrId"));
                grdDetails.Columns.Add(new DataBoundColumn("BillableServiceDtlId"));
                grdDetails.Columns.Add(new DataBoundColumn("PayerNaturalId"));
                grdDetails.Columns.Add(new DataBoundColumn("FacilityNaturalId"));
                grdDetails.Columns.Add(new DataBoundColumn("ServiceLinePolicyId"));
                grdDetails.Columns.Add(new DataBoundColumn("ProcedureCode"));
                grdDetails.Columns.Add(new DataBoundColumn("DiagnosisCodeId"));
                grdDetails.Columns.Add(new DataBoundColumn("Modifier"));
                grdDetails.Columns.Add(new DataBoundColumn("ThirdPartyBillingTypeId"));
                grdDetails.Columns.Add(new DataBoundColumn("SpecificProviderNaturalId"));

                grdDetails.Columns.Add(new DataBoundColumn("ChargeOptionId"));
                grdDetails.Columns.Add(new DataBoundColumn("MonthlyChargeDay"));
                grdDetails.Columns.Add(new DataBoundColumn("DayOfWeekId"));
                grdDetails.Columns.Add(new DataBoundColumn("ThirdPartyBillingTypeDesc"));
                grdDetails.Columns.Add(new DataBoundColumn("NoteQualifierId"));
                grdDetails.Columns.Add(new DataBoundColumn("NoteQualifierDesc"));
                grdDetails.Columns.Add(new DataBoundColumn("ClaimServiceLineNote"));
                grdDetails.Columns.Add(new DataBoundColumn("Linkable"));
                grdDetails.Columns.Add(new DataBoundColumn("LinkedBillableServiceDtlId"));
                grdDetails.Columns.Add(new DataBoundColumn("LinkedToBillableServiceDtlId"));
                grdDetails.Columns.Add(new DataBoundColumn("ParentJournalId"));
                grdDetails.Columns.Add(new DataBoundColumn("IsChild"));

                grdDetails.Columns.Add(new DataBoundColumn("EnteredBy"));
                grdDetails.Columns.Add(new DataBoundColumn("EntryDate"));

                // Rows are sorted by payer name, then by parent name, then by IsParent. The
                // boolean gives each key's direction, and IsParent is passed false, unlike the
                // other two keys.
                grdDetails.SortedColumns.Add(grdDetails.Columns["PayerName"], true);
                grdDetails.SortedColumns.Add(grdDetails.Columns["ParentName"], true);
                grdDetails.SortedColumns.Add(grdDetails.Columns["IsParent"], false);

                // Rows sharing a ParentNaturalId are grouped together. FilterGrid calls
                // SetGroupTitle after each rebind for these groups.
                Group grp = new Group("ParentNaturalId");
                grdDetails.GroupTemplates.Add(grp);

                // UpdateGrouping applies the newly added group template to the grid.
                grdDetails.UpdateGrouping();

                grdDetails.EndInit();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                grdDetails.EndInit();
            }
        }

        /// <summary>
        /// Fills every combo on the screen. The editing combos come from service wrappers, a stored
        /// procedure, views and tables, and the code tables. The filter combos come from views and
        /// tables. The method then clears _isLoading and invokes the filter handler once.
        /// </summary>
        public void LoadListsAndCombos()
        {
            String METHOD_NAME = "LoadListsAndCombos";

            try
            {
                // _isLoading is set for the whole fill. It is cleared just before
                // FilterValueChangedEvent is called.
                _isLoading = true;
                // param holds the two effective-date bounds for the payer procedure, in the order
                // "on" then "to".
                List<Object> param = new List<Object>();

                // Task.Run(...).Result blocks the calling thread until the wrapper returns. An
                // exception thrown inside the task arrives wrapped in an AggregateException, so it
                // reaches the general catch rather than the TortaraException catch.
                _billableServiceComboList = System.Threading.Tasks.Task.Run(() => { return BillableServiceWrapper.GetBillableServiceHdrDescs(MainSDIForm.Server); }).Result;
                cboBillableService.DisplayMember = "Description";
                cboBillableService.ValueMember = "ID";
                cboBillableService.DataSource = _billableServiceComboList;
                // The drop-down width is computed from the bound combo, so it runs after
                // DataSource is set.
                cboBillableService.DropDownWidth = Tortara.Framework.Common.Forms.CommonMethods.GetDropDownWidth(cboBillableService);

                _billableServiceTypesComboList = System.Threading.Tasks.Task.Run(() => { return BillableServiceWrapper.GetBillableServiceDtlDescs(MainSDIForm.Server); }).Result;
                cboServiceType.DisplayMember = "Description";
                cboServiceType.ValueMember = "ID";
                cboServiceType.DataSource = _billableServiceTypesComboList;
                cboServiceType.DropDownWidth = GetDropDownWidth(cboServiceType);

                //-------------- Fill Payer combo -------------------------
                if (dteEffectiveOn.Value == Convert.ToDateTime("1/1/1800")) param.Add(null);
                else param.Add(dteEffectiveOn.Value);

                // Each date picker that still holds the sentinel date compared here sends null for
                // that bound. Otherwise the picker's value is sent, so the procedure receives null
                // or a real date for each side.
                if (dteEffectiveTo.Value == Convert.ToDateTime("1/1/1800")) param.Add(null);
                else param.Add(dteEffectiveTo.Value);

                // Payer names are shown and natural_id is used as the value, from the
                // billing_payers_combo_p procedure called with the two date bounds.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(cboBillingPayer, MainSDIForm.Server
                                            , "billing_payers_combo_p"
                                            , "payer_name"
                                            , "natural_id"
                                            , false, false, true
                                            , param.ToArray());


                //-------------- Fill Payer, Billable Service and ServiceType Filter Combos -------------------------

                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "natural_id"
                                           , "payer_name"
                                           , "billing_payers_v"
                                           , cboPayerNameFilter
                                           , null, true, false
                                           , "payer_name"
                                           , 0
                                           );

                // FilterGrid treats a selected index of 0 or below as "no restriction". So the
                // first entry of each filter combo leaves that field unfiltered.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "id"
                                           , "description"
                                           , "billable_service_hdr_t"
                                           , cboBillableServiceFilter
                                           , null, true, false
                                           , "description");


                // The service type filter starts with every detail row. SetLastGoodFilterValues
                // later refills it, limited to one billable service when one is chosen.
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "id"
                                           , "description"
                                           , "billable_service_dtl_t"
                                           , cboServiceTypeFilter
                                           , null, true, false
                                           , "description");

                //------------- Type of Rendering Provider code table ----------------
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "id"
                                           , "description"
                                           , "third_party_billing_types_t"
                                           , cboRenderingProviderType
                                           , null, false, false
                                           , "description");

                //------------- Service Line Policy code table ----------------
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "id"
                                           , "description"
                                           , "billing_service_line_policy_t"
                                           , cboSrvLinePolicy
                                           , null, false, false
                                           , "description");

                // Fill Third Party Provider Combo 
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "name", "billing_rend_prov_combo_retrieve_v", cboThirdPartyProviders, "");


                //------------- Service Service Facility  Combo -----------
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "natural_id"
                                           , "facility_name"
                                           , "billing_service_facilities_combo_v"
                                           , cboSrvFacility
                                           , ""
                                            );

                //-------------- Fill Weekly Charge day combo -------------------
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboWeeklyChargeDay, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDaysOfWeek);

                //---------------- CHARGE OPTIONS --------------
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboChargeOption, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctChargeOptions, true, false);

                //---------------- ServiceLine Codes --------------
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboNoteQualifier, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctBillingNoteQualifiers, true, false);

                // The diagnosis combo depends on which ICD radio button is checked, so it is bound
                // through LoadDxCodes rather than inline.
                LoadDxCodes();

                //---- END oF Fill  Combos ---------------------

                _isLoading = false;
                // With all combos filled and _isLoading cleared, the filter handler is invoked
                // once, with the current-services checkbox as sender.
                FilterValueChangedEvent(chkCurrentServices, new EventArgs());
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Binds cboDiagnosisCode to the ICD-9 code table when rbICD9 is checked, and to the ICD-10
        /// table otherwise.
        /// </summary>
        private void LoadDxCodes()
        {
            String METHOD_NAME = "LoadDxCodes";
            
            try 
	        { 
                //---- DX Code Type Combo  --------------
                ctCodeTables.BindComboBox(new CodeTableItemCollection(), cboDiagnosisCode, rbICD9.Checked ? (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctICDDiagnosticCodes : (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctICDDiagnosticCodesV10, false, false);	
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }


        /// <summary>
        /// Filters entirely in memory. No server call is made; it reads the filter controls and
        /// replaces the grid's DataSource with the matching subset.
        /// </summary>
        private bool FilterGrid()
        {
            String METHOD_NAME = "FilterGrid";

            try
            {
                // Grid events are off while DataSource is swapped. The finally block turns them
                // back on even if filtering throws.
                CaptureGridEvents(false); 

                //Save the filter values
                int payerNaturalId = cboPayerNameFilter.SelectedIndex > 0 ? (int)cboPayerNameFilter.SelectedValue : 0;
                // Only an index above 0 counts as a choice. Index 0 or -1 becomes 0, which the
                // predicate treats as "any". For example, with payer value 17 chosen, only rows
                // whose PayerNaturalId is 17 are kept. The cast to int needs SelectedValue to hold
                // a boxed int.
                int billableServiceHdrId = cboBillableServiceFilter.SelectedIndex > 0 ? (int)cboBillableServiceFilter.SelectedValue : 0;
                int billableServiceDtlId = cboServiceTypeFilter.SelectedIndex > 0 ? (int)cboServiceTypeFilter.SelectedValue : 0;
                bool useCurrent = chkCurrentServices.Checked ? true : false;

                // The conditions are ANDed. With useCurrent set, a row is kept only if StartDate
                // is on or before today and EndDate is null or on or after today. For example, a
                // service ending yesterday is dropped, one with no EndDate that started last week
                // is kept, and one starting tomorrow is dropped.
                List<BillingBillableService> _filteredList =
                       _unFilteredBillableServiceList.Where(bs => (bs.PayerNaturalId == payerNaturalId || payerNaturalId == 0)
                                                           && (bs.BillableServiceHdrId == billableServiceHdrId || billableServiceHdrId == 0)
                                                           && (bs.BillableServiceDtlId == billableServiceDtlId || billableServiceDtlId == 0)
                                                           && (useCurrent == false
                                                             || (bs.StartDate <= DateTime.Today
                                                               && (bs.EndDate == null || bs.EndDate >= DateTime.Today)))
                                                    ).ToList();
                // The grid gets a new list each time and _unFilteredBillableServiceList is not
                // changed. So each filter starts again from the full set.
                grdDetails.DataSource = _filteredList;
            
                // Group titles are reset after every rebind, because the groups change with the
                // filtered rows.
                this.SetGroupTitle();                

                // Success always returns true. Failures come back as exceptions, never as false.
                return true;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
            finally
            {
                CaptureGridEvents(true);
            }
        }

        /// <summary>
        /// Records the filter controls' indexes and checkbox state so that SetLastGoodFilterValues
        /// can put them back later.
        /// </summary>
        private void SaveLastGoodFilterValues()
        {

            _lastGoodPayerIndex = cboPayerNameFilter.SelectedIndex;
            _lastGoodServiceIndex = cboBillableServiceFilter.SelectedIndex;
            _lastGoodServiceTypeIndex = cboServiceTypeFilter.SelectedIndex;
            _lastGoodUseCurrentValue = chkCurrentServices.Checked ? true : false;
        }

        /// <summary>
        /// Restores the filter values saved by SaveLastGoodFilterValues. It then refills the
        /// service type filter to match the restored billable service choice. These assignments can
        /// raise the controls' change events.
        /// </summary>
        private void SetLastGoodFilterValues()
        {
            cboPayerNameFilter.SelectedIndex = _lastGoodPayerIndex;

            cboBillableServiceFilter.SelectedIndex = _lastGoodServiceIndex;
            cboServiceTypeFilter.SelectedIndex = _lastGoodServiceTypeIndex;

            chkCurrentServices.Checked = _lastGoodUseCurrentValue ? true : false;

            // Index 1 or higher means a billable service is chosen. The service type filter is
            // then refilled with only its detail rows; otherwise it is refilled with all of them.
            if (cboBillableServiceFilter.SelectedIndex >= 1)
            {
                // Converting to Int32 and back to a string keeps only an integer in the clause.
                // For example, a value of 5 gives "billable_service_hdr_id = 5 ".
                string whereClause = "billable_service_hdr_id = " + Convert.ToString(Convert.ToInt32(cboBillableServiceFilter.SelectedValue)) + " ";

                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "id"
                                           , "description"
                                           , "billable_service_dtl_t"
                                           , cboServiceTypeFilter
                                           , whereClause, true, false
                                           , "description");
            }
            else
            {
                Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server
                                           , "id"
                                           , "description"
                                           , "billable_service_dtl_t"
                                           , cboServiceTypeFilter
                                           , null, true, false
                                           , "description");
            }
        }

        /// <summary>
        /// Fetches the full billable service list from the server through the wrapper and blocks
        /// until it returns. Failures are wrapped like those in the other methods.
        /// </summary>
        private List<BillingBillableService> RetrieveData()
        {
            String METHOD_NAME = "RetrieveData";

            try
            {
	                return System.Threading.Tasks.Task.Run(() => { return BillableServiceWrapper.GetBillableServices(MainSDIForm.Server); }).Result;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// The order matters. FilterGrid must follow BindGrid so the grid ends on the filtered
        /// view. SetPosition must run before FillBillableServiceFromSelectedRow, which reads the
        /// selected row. BindDetails comes last, after _selectedBillableService is set.
        /// </summary>
        private void Refresh()
        {
            String METHOD_NAME = "Refresh";

            try
            {
                    BindGrid();
                    // The bool from FilterGrid is ignored here, since it only ever returns true
                    // and reports failures by throwing.
                    FilterGrid();

                    SetPosition();
                    _selectedBillableService = FillBillableServiceFromSelectedRow();

                    BindDetails();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }

        }

        /// <summary>
        /// Re-selects a row by position after the data changes. It finds the selected row's index,
        /// clears the selection, caps the index at the last row, and selects that row. With an
        /// empty grid it does nothing.
        /// </summary>
        private void SetPosition()
        {
            String METHOD_NAME = "SetPosition";

            try
            {
	            if (grdDetails.DataRows.Count > 0)
		        {
			        int index = grdDetails.DataRows.IndexOf(grdDetails.SelectedRows[0]);
			        grdDetails.SelectedRows.Clear();
			        if (index >= grdDetails.DataRows.Count) index = grdDetails.DataRows.Count - 1;
			        grdDetails.SelectedRows.Add(grdDetails.DataRows[index]);
			        // Scrolls the grid so the newly selected row is the first visible row.
			        grdDetails.FirstVisibleRow = (Xceed.Grid.DataRow)grdDetails.SelectedRows[0];
		        }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException NetEx)
            {
                NetEx.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw NetEx;
            }
            catch (SqlException SQLex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, SQLex);
            }
            catch (Exception ex)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", this.CLASS_NAME, METHOD_NAME, ex);
            }
        }

    }
}
