/*
 * Turns the billing-services screen's selected grid row into a billable service object and
 * switches event handlers on and off for the grid, the filter controls and the detail service
 * combo. It also shows, hides and resets the charge-day controls to match the charge option,
 * clears the detail fields, prints the report, and moves the form into New, Edit, Clone or Link
 * modes through SetOpMode. Almost every method follows one error pattern: a TortaraException gets
 * this method's frame pushed and is rethrown, and a SqlException or any other exception is wrapped
 * in a new TortaraException. The two click handlers instead display the error. CloneRow and
 * EditRow read _selectedBillableService, so that field must hold a service before they run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Solsalio.Common;
using Solsalio.Controls;
using Solsalio.Integration;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Shared;

namespace Solsalio.Client
{
    public partial class BillingServices : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
    /// Creates a BillableService object out of the values in the selected grid row
    /// </summary>
    /// <remarks>
    /// This is ideal for passing a billable service along to another procedure when all
    /// of the fields are needed, but not all of the controls are being used. This function
    /// does not update any screen fields.
    /// </remarks>
    private BillingBillableService FillBillableServiceFromSelectedRow()
    {
        // The procedure name identifies this method in the TortaraException call stack built by
        // the catch blocks below.
        string ProcedureName = "FillBillableServiceFromSelectedRow";

        // The object is built from cell values only and touches no screen control, so it can be
        // called while the detail fields hold unsaved edits.
        try
        {
            // The grid must have at least one selected row. Only the first selected row is read.
            // With no selection the index throws, and the error is rethrown as a
            // TortaraException.
            Xceed.Grid.DataRow ieRow = (Xceed.Grid.DataRow)((Xceed.Grid.GridControl)grdDetails).SelectedRows[0];
            // The service is created before the JournalId check, so the method never returns null.
            BillingBillableService billableService = new BillingBillableService();

            // An empty row yields a blank service
            if (!Convert.IsDBNull(ieRow.Cells["JournalId"].Value))
            {
                // These columns are cast straight to int, string or DateTime with no DBNull check,
                // so each must hold a value. A DBNull in any of them throws InvalidCastException,
                // which the last catch wraps in a TortaraException.
                billableService.JournalId = (int)ieRow.Cells["JournalId"].Value;
                billableService.NaturalId = (int)ieRow.Cells["NaturalId"].Value;
                billableService.Name = (string)ieRow.Cells["Name"].Value;
                billableService.BillableServiceHdrId = (int)ieRow.Cells["BillableServiceHdrId"].Value;
                billableService.BillableServiceDtlId = (int)ieRow.Cells["BillableServiceDtlId"].Value;
                billableService.PayerNaturalId = (int)ieRow.Cells["PayerNaturalId"].Value;
                billableService.FacilityNaturalId = (int)ieRow.Cells["FacilityNaturalId"].Value;
                billableService.ServiceLinePolicyId = (int)ieRow.Cells["ServiceLinePolicyId"].Value;
                // Nullable columns are mapped to fixed markers rather than null. Text columns
                // become string.Empty, and most id columns become -1, so a row with no diagnosis
                // code gives DiagnosisCodeId = -1.
                billableService.ProcedureCode = Convert.IsDBNull(ieRow.Cells["ProcedureCode"].Value) ? string.Empty : (string)ieRow.Cells["ProcedureCode"].Value;
                // Convert.ToDecimal accepts any numeric cell type, but DBNull throws, so both rate
                // columns must be filled.
                billableService.PatientRate = Convert.ToDecimal(ieRow.Cells["PatientRate"].Value);
                billableService.ThirdPartyRate = Convert.ToDecimal(ieRow.Cells["ThirdPartyRate"].Value);
                // A missing DiagnosisCodeId becomes -1.
                billableService.DiagnosisCodeId = Convert.IsDBNull(ieRow.Cells["DiagnosisCodeId"].Value) ? -1 : (int)ieRow.Cells["DiagnosisCodeId"].Value;
                billableService.Modifier = Convert.IsDBNull(ieRow.Cells["Modifier"].Value) ? string.Empty : (string)ieRow.Cells["Modifier"].Value;
                billableService.ThirdPartyBillingTypeId = (int)ieRow.Cells["ThirdPartyBillingTypeId"].Value;
                billableService.SpecificProviderNaturalId = Convert.IsDBNull(ieRow.Cells["SpecificProviderNaturalId"].Value) ? -1 : (int)ieRow.Cells["SpecificProviderNaturalId"].Value;
                // ChargeOptionId is typed int? but is never left null here: a missing charge
                // option becomes -1. Callers that test it for null will not see that case.
                billableService.ChargeOptionId = new int?(Convert.IsDBNull(ieRow.Cells["ChargeOptionId"].Value) ? -1 : (int)ieRow.Cells["ChargeOptionId"].Value);
                // MonthlyChargeDay is cast directly, so it must be filled even when the charge
                // option is daily or weekly.
                billableService.MonthlyChargeDay = (int)ieRow.Cells["MonthlyChargeDay"].Value;
                billableService.DayOfWeekId = Convert.IsDBNull(ieRow.Cells["DayOfWeekId"].Value) ? -1 : (int)ieRow.Cells["DayOfWeekId"].Value;
                billableService.StartDate = (DateTime)ieRow.Cells["StartDate"].Value;
                // A row with no end date gets DateTime.MinValue. Any code comparing EndDate must
                // treat that value as "no end date".
                billableService.EndDate = Convert.IsDBNull(ieRow.Cells["EndDate"].Value) ? DateTime.MinValue : Convert.ToDateTime(ieRow.Cells["EndDate"].Value);
                billableService.PayerName = (string)ieRow.Cells["PayerName"].Value;
                billableService.BillableServiceHdrDesc = Convert.IsDBNull(ieRow.Cells["BillableServiceHdrDesc"].Value)
                    ? string.Empty : (string)ieRow.Cells["BillableServiceHdrDesc"].Value;
                billableService.BillableServiceDtlDesc = Convert.IsDBNull(ieRow.Cells["BillableServiceDtlDesc"].Value) ? string.Empty : (string)ieRow.Cells["BillableServiceDtlDesc"].Value;
                billableService.ThirdPartyBillingTypeDesc = Convert.IsDBNull(ieRow.Cells["ThirdPartyBillingTypeDesc"].Value) ? string.Empty : (string)ieRow.Cells["ThirdPartyBillingTypeDesc"].Value;
                // ToString on a DBNull cell yields an empty string, so a missing note becomes ""
                // without an explicit DBNull check.
                billableService.ClaimServiceLineNote = (ieRow.Cells["ClaimServiceLineNote"].Value).ToString();
                billableService.NoteQualifierId = Convert.IsDBNull(ieRow.Cells["NoteQualifierId"].Value) ? -1 : (int)ieRow.Cells["NoteQualifierId"].Value;
                billableService.NoteQualifierDesc = Convert.IsDBNull(ieRow.Cells["NoteQualifierDesc"].Value) ? string.Empty : (string)ieRow.Cells["NoteQualifierDesc"].Value;
                // Linkable, IsParent and IsChild come out false when the cell is DBNull or false.
                // They are never null even though the properties are bool?.
                billableService.Linkable = new bool?(!Convert.IsDBNull(ieRow.Cells["Linkable"].Value) && Convert.ToBoolean(ieRow.Cells["Linkable"].Value));
                // Link and parent ids default to 0, unlike the other optional ids, which default
                // to -1. Convert.ToInt32 lets these cells hold any numeric type.
                billableService.LinkedBillableServiceDtlId = Convert.IsDBNull(ieRow.Cells["LinkedBillableServiceDtlId"].Value) ? 0 : Convert.ToInt32(ieRow.Cells["LinkedBillableServiceDtlId"].Value);
                billableService.LinkedToBillableServiceDtlId = Convert.IsDBNull(ieRow.Cells["LinkedToBillableServiceDtlId"].Value) ? 0 : Convert.ToInt32(ieRow.Cells["LinkedToBillableServiceDtlId"].Value);
                billableService.IsParent = new bool?(!Convert.IsDBNull(ieRow.Cells["IsParent"].Value) && Convert.ToBoolean(ieRow.Cells["IsParent"].Value));
                billableService.ParentJournalId = Convert.IsDBNull(ieRow.Cells["ParentJournalId"].Value) ? 0 : Convert.ToInt32(ieRow.Cells["ParentJournalId"].Value);
                billableService.ParentNaturalId = Convert.IsDBNull(ieRow.Cells["ParentNaturalId"].Value) ? 0 : Convert.ToInt32(ieRow.Cells["ParentNaturalId"].Value);
                // ParentName is read with ToString instead of a string cast, so a non-string cell
                // value is still accepted.
                billableService.ParentName = Convert.IsDBNull(ieRow.Cells["ParentName"].Value) ? "" : ieRow.Cells["ParentName"].Value.ToString();
                billableService.IsChild = new bool?(!Convert.IsDBNull(ieRow.Cells["IsChild"].Value) && Convert.ToBoolean(ieRow.Cells["IsChild"].Value));
                billableService.EntryDate = (DateTime)ieRow.Cells["EntryDate"].Value;
                billableService.EnteredBy = (int)ieRow.Cells["EnteredBy"].Value;
                billableService.RevenueCode = Convert.IsDBNull(ieRow.Cells["RevenueCode"].Value) ? string.Empty : (string)ieRow.Cells["RevenueCode"].Value;
            }

            // When the row's JournalId is DBNull, this returns the service with only its
            // constructor defaults.
            return billableService;
        }
        catch (TortaraException excep)
        {
            // A TortaraException already carries a call stack, so this method's frame is added to
            // it. Any other exception is wrapped in a new TortaraException.
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            // Rethrown after the push, so the caller's catch adds its own frame next.
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            // SqlException gets its own catch, but it is wrapped the same way as any other
            // exception.
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            // Every other exception, including cast failures from the row reads, ends up here.
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Captures/Releases events on the grid
    /// </summary>
    /// <param name="on">
    /// Boolean indicating whether the events are to be captured (True) or released (false).
    /// </param>
    protected void CaptureGridEvents(bool on)
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "CaptureGridEvents()";

        try
        {
            // Each handler is removed before it is added. Removing a handler that is not attached
            // does nothing, so calling this with true twice still leaves exactly one subscription.
            // For example, bs_CurrentChanged then fires once per selection change, not twice.
            if (on)
            {
                ((Xceed.Grid.GridControl)grdDetails).SelectedRowsChanged -= new System.EventHandler(bs_CurrentChanged);
                ((Xceed.Grid.GridControl)grdDetails).SelectedRowsChanged += new System.EventHandler(bs_CurrentChanged);

                // Only rows already in DataRows when this runs get the double-click handler. Rows
                // loaded afterwards need another call with true.
                foreach (Xceed.Grid.DataRow gridRow in ((Xceed.Grid.GridControl)grdDetails).DataRows)
                {
                    ((Xceed.Grid.VisualGridElement)gridRow).DoubleClick -= new System.EventHandler(btnEdit_Click);
                    ((Xceed.Grid.VisualGridElement)gridRow).DoubleClick += new System.EventHandler(btnEdit_Click);
                }
                // Make sure that double-clicking anything in the row begins the edit
                foreach (Xceed.Grid.DataCell gridCell in ((Xceed.Grid.CellRow)((Xceed.Grid.GridControl)grdDetails).DataRowTemplate).Cells)
                {
                    ((Xceed.Grid.VisualGridElement)gridCell).DoubleClick -= new System.EventHandler(btnEdit_Click);
                    ((Xceed.Grid.VisualGridElement)gridCell).DoubleClick += new System.EventHandler(btnEdit_Click);
                }
            }
            else
            {
                ((Xceed.Grid.GridControl)grdDetails).SelectedRowsChanged -= new System.EventHandler(bs_CurrentChanged);
                // Releasing removes the selection handler and every double-click handler. While
                // released, changing the selection or double-clicking a row calls neither
                // bs_CurrentChanged nor btnEdit_Click.
                foreach (Xceed.Grid.DataRow gridRow in ((Xceed.Grid.GridControl)grdDetails).DataRows)
                {
                    ((Xceed.Grid.VisualGridElement)gridRow).DoubleClick -= new System.EventHandler(btnEdit_Click);
                }
                // The template's cells are released the same way they were captured, so on and off
                // stay symmetric.
                foreach (Xceed.Grid.DataCell gridCell in ((Xceed.Grid.CellRow)((Xceed.Grid.GridControl)grdDetails).DataRowTemplate).Cells)
                {
                    ((Xceed.Grid.VisualGridElement)gridCell).DoubleClick -= new System.EventHandler(btnEdit_Click);
                }
            }
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Captures/Releases events on the combo boxes and checkbox on the filter part
    /// of the window.
    /// </summary>
    /// <param name="on">
    /// Boolean indicating whether the events are to be captured (True) or released (false).
    /// </param>
    protected void CaptureFilterEvents(bool on)
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "CaptureFilterEvents()";

        try
        {
            // All four filter controls feed the single FilterValueChangedEvent handler. As in the
            // grid method, remove-then-add keeps one subscription however often this is called
            // with true.
            if (on)
            {
                ((ComboBox)cboBillableServiceFilter).SelectedIndexChanged -= new System.EventHandler(FilterValueChangedEvent);
                ((ComboBox)cboBillableServiceFilter).SelectedIndexChanged += new System.EventHandler(FilterValueChangedEvent);

                ((ComboBox)cboServiceTypeFilter).SelectedIndexChanged -= new System.EventHandler(FilterValueChangedEvent);
                ((ComboBox)cboServiceTypeFilter).SelectedIndexChanged += new System.EventHandler(FilterValueChangedEvent);

                ((ComboBox)cboPayerNameFilter).SelectedIndexChanged -= new System.EventHandler(FilterValueChangedEvent);
                ((ComboBox)cboPayerNameFilter).SelectedIndexChanged += new System.EventHandler(FilterValueChangedEvent);

                ((CheckBox)chkCurrentServices).CheckedChanged -= new System.EventHandler(FilterValueChangedEvent);
                ((CheckBox)chkCurrentServices).CheckedChanged += new System.EventHandler(FilterValueChangedEvent);
            }
            else
            {
                ((ComboBox)cboBillableServiceFilter).SelectedIndexChanged -= new System.EventHandler(FilterValueChangedEvent);
                ((ComboBox)cboServiceTypeFilter).SelectedIndexChanged -= new System.EventHandler(FilterValueChangedEvent);
                ((ComboBox)cboPayerNameFilter).SelectedIndexChanged -= new System.EventHandler(FilterValueChangedEvent);
                ((CheckBox)chkCurrentServices).CheckedChanged -= new System.EventHandler(FilterValueChangedEvent);
            }
        }
        catch (TortaraException excep)
        {
            // Rethrown so the caller sees the full call path.
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Captures/Releases events on the combo boxes on the details part
    /// of the window.
    /// </summary>
    /// <param name="on">
    /// Boolean indicating whether the events are to be captured (True) or released (false).
    /// </param>
    protected void CaptureBillableServiceEvents(bool on)
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "CaptureBillableServiceEvents()";

        try
        {
            // While this is off, code can set cboBillableService.SelectedIndex without running
            // cboBillableService_SelectedIndexChanged.
            if (on)
            {
                ((ComboBox)cboBillableService).SelectedIndexChanged -= new System.EventHandler(cboBillableService_SelectedIndexChanged);
                ((ComboBox)cboBillableService).SelectedIndexChanged += new System.EventHandler(cboBillableService_SelectedIndexChanged);
            }
            else
            {
                ((ComboBox)cboBillableService).SelectedIndexChanged -= new System.EventHandler(cboBillableService_SelectedIndexChanged);
            }
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Matches the charge-day controls to the charge option: hidden for daily and visit, the weekly
    /// combo for weekly, and the monthly spinner for monthly. Hidden controls are reset to their
    /// blank values.
    /// </summary>
    private void SetWeeklyAndMonthlyControls()
    {
        string ProcedureName = "SetWeeklyAndMonthlyControls";

        try
        {
            // SelectedValue is converted again in each test. A null SelectedValue converts to 0,
            // matches no branch and falls to the final else, which hides both controls.
            if (Convert.ToInt32(cboChargeOption.SelectedValue) == 1) //DAILY
            {
                cboWeeklyChargeDay.Enabled = false;
                nudMonthlyChargeDay.Enabled = false;
                cboWeeklyChargeDay.Visible = false;
                nudMonthlyChargeDay.Visible = false;
                cboWeeklyChargeDay.Required = false;
                nudMonthlyChargeDay.Required = false;
                lblChargeDay.Visible = false;
                // The weekly choice is cleared and the monthly day reset to 1, so a later option
                // change starts from blank values.
                cboWeeklyChargeDay.SelectedIndex = -1;
                nudMonthlyChargeDay.Value = 1;
            }
            else if (Convert.ToInt32(cboChargeOption.SelectedValue) == 2) //WEEKLY
            {
                // The weekly combo is enabled only outside View mode. Its Required flag is not
                // changed here, so it keeps whatever value an earlier call or mode change set.
                if (_currentOpMode != OpModes.View)
                    cboWeeklyChargeDay.Enabled = true;
                nudMonthlyChargeDay.Enabled = false;
                cboWeeklyChargeDay.Visible = true;
                nudMonthlyChargeDay.Visible = false;
                lblChargeDay.Visible = true;
                lblChargeDay.Text = "Wkly Chg Day:";
                // The hidden monthly spinner is reset to 1 so it carries no stale day.
                nudMonthlyChargeDay.Value = 1;
            }
            else if (Convert.ToInt32(cboChargeOption.SelectedValue) == 3) //MONTHLY
            {
                cboWeeklyChargeDay.Enabled = false;
                // The monthly spinner is editable only outside View mode. The weekly selection is
                // cleared so only one charge-day value is kept.
                if (_currentOpMode != OpModes.View)
                    nudMonthlyChargeDay.Enabled = true;
                cboWeeklyChargeDay.Visible = false;
                nudMonthlyChargeDay.Visible = true;
                lblChargeDay.Visible = true;
                lblChargeDay.Text = "Mon Chg Day:";
                cboWeeklyChargeDay.SelectedIndex = -1;
            }
            else if (Convert.ToInt32(cboChargeOption.SelectedValue) == 4) //VISIT
            {
                // The visit option resets everything the same way as the daily option.
                cboWeeklyChargeDay.Enabled = false;
                nudMonthlyChargeDay.Enabled = false;
                cboWeeklyChargeDay.Visible = false;
                nudMonthlyChargeDay.Visible = false;
                cboWeeklyChargeDay.Required = false;
                nudMonthlyChargeDay.Required = false;
                lblChargeDay.Visible = false;
                cboWeeklyChargeDay.SelectedIndex = -1;
                nudMonthlyChargeDay.Value = 1;
            }
            else
            {
                // Any other value, including -1 from a service with no charge option or 0 from a
                // null selection, hides and resets both controls.
                cboWeeklyChargeDay.Enabled = false;
                nudMonthlyChargeDay.Enabled = false;
                cboWeeklyChargeDay.Visible = false;
                nudMonthlyChargeDay.Visible = false;
                cboWeeklyChargeDay.Required = false;
                nudMonthlyChargeDay.Required = false;
                lblChargeDay.Visible = false;
                cboWeeklyChargeDay.SelectedIndex = -1;
                nudMonthlyChargeDay.Value = 1;
            }
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Set up the dialog for entry of a new BillableService.
    /// </summary>
    protected void NewRow()
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "NewRow()";

        try
        {
            // The details are cleared first, so SetOpMode runs against blank fields.
            ClearDetails();
            SetOpMode(OpModes.New);
            // Focus goes to the details panel so entry can start at once.
            pnlDetails.Focus();
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Clear out the details portion of the dialog.
    /// </summary>
    protected void ClearDetails()
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "ClearDetails";

        try
        {
            // Resets every detail control to empty. It does not change the op mode or the grid
            // selection.
            txtServiceName.Text = "";
            cboBillingPayer.SelectedIndex = -1;
            // If CaptureBillableServiceEvents(true) is in effect and the index was not already -1,
            // this raises cboBillableService_SelectedIndexChanged.
            cboBillableService.SelectedIndex = -1;
            cboServiceType.SelectedIndex = -1;
            cboSrvLinePolicy.SelectedIndex = -1;
            cboRenderingProviderType.SelectedIndex = -1;
            cboThirdPartyProviders.SelectedIndex = -1;
            txtLineNote.Text = "";
            cboDiagnosisCode.SelectedIndex = -1;
            // The ICD-10 radio button is the default code set after a clear.
            rbICD10.Checked = true;
            txtModifier.Text = "";
            txtProcedureCode.Text = "";
            cboSrvFacility.SelectedIndex = -1;
            ntxtPayerRate.Text = "";
            ntxtPatientRate.Text = "";
            cboNoteQualifier.SelectedIndex = -1;
            ntxtCopayAmt.Text = "";
            // This clears only the option itself. The charge-day controls are updated here only
            // through whatever handler reacts to this index change.
            cboChargeOption.SelectedIndex = -1;
            // The value 1 matches the reset value that SetWeeklyAndMonthlyControls uses.
            nudMonthlyChargeDay.Value = 1;
            // DBNull leaves the date pickers with no date.
            dteEffectiveOn.BindableValue = DBNull.Value;
            dteEffectiveTo.BindableValue = DBNull.Value;
            chkIncludePtResponsibility.Checked = false;
            txtRevenueCode.Text = "";
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Builds the report parameter list and hands it to the print selector.
    /// </summary>
    private void PrintBillableServices()
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "PrintBillableServices()";

        try
        {
            // The wait cursor is restored in the finally block, even when printing fails.
            this.Cursor = Cursors.WaitCursor;

            // Global parameters are fetched first so the dynamic parameters can be numbered after
            // them.
            List<ReportParameterInfo> globalParameters = ReportRenderingHelperMethods.GetGlobalReportParameters(MainSDIForm.Server, MainSDIForm.appObject.SiteID, ReportID, "", (string)null);

            // Count + 1 is read at each Add, so the seven dynamic parameters get consecutive
            // positions after the globals. With 4 globals, dynamicParam1 gets position 5 and
            // dynamicParam7 gets position 11. All are null except dynamicParam6, which is false.
            globalParameters.Add(new ReportParameterInfo($"dynamicParam{1}", null, globalParameters.Count + 1));
            globalParameters.Add(new ReportParameterInfo($"dynamicParam{2}", null, globalParameters.Count + 1));
            globalParameters.Add(new ReportParameterInfo($"dynamicParam{3}", null, globalParameters.Count + 1));
            globalParameters.Add(new ReportParameterInfo($"dynamicParam{4}", null, globalParameters.Count + 1));
            globalParameters.Add(new ReportParameterInfo($"dynamicParam{5}", null, globalParameters.Count + 1));
            globalParameters.Add(new ReportParameterInfo($"dynamicParam{6}", false, globalParameters.Count + 1));
            globalParameters.Add(new ReportParameterInfo($"dynamicParam{7}", null, globalParameters.Count + 1));

            // The PDF preference is read each time the report prints. The using block disposes the
            // selector once Print returns or throws.
            using (PrintReportSelector psrSelector = new Tortara.Framework.Report.PrintReportSelector(MainSDIForm, MainSDIForm.appObject.Preferences.GetBoolPreference("UsePDFPrintForReports"), ReportID, 3, globalParameters))
            {
                psrSelector.Print();
            }
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
        finally
        {
            // Runs on success and on failure.
            this.Cursor = Cursors.Default;
        }
    }

    private void CloneRow()
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "CloneRow()";

        try
        {
            // Comparing the bool? to true treats null as not a parent. A null
            // _selectedBillableService throws here and is wrapped by the last catch.
            if (_selectedBillableService.IsParent == true)
            {
                SetOpMode(OpModes.CloneLinkedParent);
            }
            else
            {
                SetOpMode(OpModes.Clone);
            }     

            //The user that clones a service is the new user
            _selectedBillableService.EnteredBy = MainSDIForm.appObject.UserID;
        }
        catch (TortaraException excep)
        {
            // Rethrown so the calling handler can push its own frame and report the error.
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }
        /// <summary>
    /// Prepare the dialog for editing a BillableService
    /// </summary>
    protected void EditRow()
    {
        // Used to label this method in the error call stack.
        string ProcedureName = "EditRow()";

        try
        {
            // IsChild is tested before IsParent, so a service flagged as both enters
            // EditLinkedChild. A null flag counts as false.
            if (_selectedBillableService.IsChild == true)
            {
                SetOpMode(OpModes.EditLinkedChild);
            }
            else if (_selectedBillableService.IsParent == true)
            {
                SetOpMode(OpModes.EditLinkedParent);
            }
            else
            {
                SetOpMode(OpModes.Edit);
            }

            // Focus moves to the details panel only after the mode switch succeeds.
            pnlDetails.Focus();
        }
        catch (TortaraException excep)
        {
            // Each catch puts the form back in View mode before passing the error on, so a failed
            // switch does not leave it in an edit mode.
            SetOpMode(OpModes.View);
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            SetOpMode(OpModes.View);
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            SetOpMode(OpModes.View);
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Switches straight to Link mode without checking the selected service. Errors are passed on
    /// the same way as in the other mode methods.
    /// </summary>
    void LinkRow()
    {
        string ProcedureName = "LinkRow()";

        try
        {
            SetOpMode(OpModes.Link);
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            throw excep;
        }
        catch (SqlException sqlExcep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, sqlExcep);
        }
        catch (Exception excep)
        {
            throw new TortaraException("", CLASS_NAME, ProcedureName, excep);
        }
    }

    /// <summary>
    /// Besides the Edit button, this also handles row and cell double-clicks wired by
    /// CaptureGridEvents(true).
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
        string ProcedureName = "btnEdit_Click";

        try
        {
            EditRow();
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            // As the top of the call chain, it shows the error instead of rethrowing, so no
            // exception leaves the event. EditRow has already returned the form to View mode by
            // then.
            Error.Show(excep);
        }
        catch (SqlException excep)
        {
            Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, excep));
        }
        catch (Exception excep)
        {
            Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, excep));
        }
    }

    /// <summary>
    /// Runs DeleteRow and, like the edit handler, shows any error instead of rethrowing.
    /// </summary>
    private void btnDelete_Click(object sender, EventArgs e)
    {
        string ProcedureName = "btnDelete_Click";

        try
        {
            DeleteRow();
        }
        catch (TortaraException excep)
        {
            excep.CallStack.Push(CLASS_NAME, ProcedureName);
            // The call stack already holds DeleteRow's frames, and this handler's frame is added
            // last before display.
            Error.Show(excep);
        }
        catch (SqlException excep)
        {
            Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, excep));
        }
        catch (Exception excep)
        {
            Error.Show(new TortaraException("", CLASS_NAME, ProcedureName, excep));
        }
    }
    }
}
