/*
 * Loads the billable-service list into the grid grdDetails and shows the selected service in the
 * editor controls. BindGrid calls RetrieveData and keeps the result in
 * _unFilteredBillableServiceList. It binds that list to the grid, hides every column, shows a
 * fixed set, then calls SetGroupTitle, which reads the same list back from DataSource. BindDetails
 * copies _selectedBillableService into the editor controls and calls SelectDxCode, which uses
 * GetDxCodeType to pick the diagnosis-code radio. It then reloads the rendering-provider-type
 * combo to suit the chosen service and hands the service to RefreshPayerCombo. Every method wraps
 * its failures into a TortaraException tagged with CLASS_NAME and its own method name.
 */
using Janus.Windows.GridEX;
using Solsalio.Client.Properties;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Inventory.Shared;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using PureComponents.NicePanel;
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Xceed.Grid;

namespace Solsalio.Client
{
    public partial class BillingServices : Solsalio.Client.MethCenteredSDIChildDoc, Solsalio.Client.ISolsalioForm
    {
        protected void BindGrid()
        {
            // This name is recorded in any TortaraException the method raises or passes on, so it
            // has to match the method it sits in.
            string STR_METHOD_NAME = "BindGrid";

            try
            {
                // Grid event capture is switched off before the data source and columns change and
                // switched back on only at the end of the try block. If any step throws, the true
                // call is never reached.
                CaptureGridEvents(false);

                // BeginInit and EndInit bracket the rebinding and every column change below.
                // SetGroupTitle runs only after EndInit, once the grid holds the new data source.
                grdDetails.BeginInit();

                // The list is stored in the field and bound as DataSource as the same object.
                // SetGroupTitle later casts DataSource back to List<BillingBillableService>, so
                // the retrieved value must be of that type.
                _unFilteredBillableServiceList = RetrieveData();

                grdDetails.DataSource = _unFilteredBillableServiceList;



                // Every column starts hidden at index 0, so only the columns explicitly made
                // visible below appear. Any property that the bound type gains later stays hidden
                // unless it is added here.
                foreach (Xceed.Grid.Column column in grdDetails.Columns)
                {
                    column.Visible = false;
                    column.VisibleIndex = 0;
                }

                // Each Columns["…"] lookup below is by property name, so every name must exist on
                // the bound type. Only eight columns end up visible: PayerName, Name, the two
                // service descriptions, the two dates and the two rates.
                grdDetails.Columns["PayerName"].VisibleIndex = 1;
                grdDetails.Columns["PayerName"].Title = "Payer/Rate Group";
                grdDetails.Columns["PayerName"].Visible = true;
                grdDetails.Columns["PayerName"].Width = 110;

                grdDetails.Columns["IsParent"].VisibleIndex = 2;
                grdDetails.Columns["IsParent"].Title = "Is Parent";
                grdDetails.Columns["IsParent"].Visible = false;
                grdDetails.Columns["IsParent"].Width = 20;

                grdDetails.Columns["ParentName"].VisibleIndex = 3;
                grdDetails.Columns["ParentName"].Title = "Parent Name";
                grdDetails.Columns["ParentName"].Visible = false;
                grdDetails.Columns["ParentName"].Width = 164;

                // ParentNaturalId shares VisibleIndex 3 with ParentName, and both stay hidden.
                // SetGroupTitle matches group keys against this ParentNaturalId value.
                grdDetails.Columns["ParentNaturalId"].VisibleIndex = 3;
                grdDetails.Columns["ParentNaturalId"].Title = "Parent Billable Service";
                grdDetails.Columns["ParentNaturalId"].Visible = false;
                grdDetails.Columns["ParentNaturalId"].Width = 164;

                grdDetails.Columns["Name"].VisibleIndex = 4;
                grdDetails.Columns["Name"].Title = "Billable Service Name";
                grdDetails.Columns["Name"].Visible = true;
                grdDetails.Columns["Name"].Width = 164;

                grdDetails.Columns["BillableServiceHdrDesc"].VisibleIndex = 5;
                grdDetails.Columns["BillableServiceHdrDesc"].Title = "Service";
                grdDetails.Columns["BillableServiceHdrDesc"].Visible = true;
                grdDetails.Columns["BillableServiceHdrDesc"].Width = 75;

                grdDetails.Columns["BillableServiceDtlDesc"].VisibleIndex = 6;
                grdDetails.Columns["BillableServiceDtlDesc"].Title = "Service Type";
                grdDetails.Columns["BillableServiceDtlDesc"].Visible = true;
                grdDetails.Columns["BillableServiceDtlDesc"].Width = 140;

                grdDetails.Columns["StartDate"].VisibleIndex = 7;
                grdDetails.Columns["StartDate"].Title = "Effective On";
                grdDetails.Columns["StartDate"].Visible = true;
                grdDetails.Columns["StartDate"].Width = 60;
                // The "d" format specifier shows the date in the current culture's short date
                // pattern.
                grdDetails.Columns["StartDate"].FormatSpecifier = "d";

                grdDetails.Columns["EndDate"].VisibleIndex = 8;
                grdDetails.Columns["EndDate"].Title = "Effective To";
                grdDetails.Columns["EndDate"].Visible = true;
                grdDetails.Columns["EndDate"].Width = 60;
                grdDetails.Columns["EndDate"].FormatSpecifier = "d";


                grdDetails.Columns["ThirdPartyRate"].VisibleIndex = 9;
                grdDetails.Columns["ThirdPartyRate"].Title = "Payer";
                grdDetails.Columns["ThirdPartyRate"].Visible = true;
                grdDetails.Columns["ThirdPartyRate"].Width = 60;
                // The "c" format specifier shows the rate as currency in the current culture.
                grdDetails.Columns["ThirdPartyRate"].FormatSpecifier = "c";

                grdDetails.Columns["PatientRate"].VisibleIndex = 10;
                grdDetails.Columns["PatientRate"].Title = "Patient";
                grdDetails.Columns["PatientRate"].Visible = true;
                grdDetails.Columns["PatientRate"].Width = 60;
                grdDetails.Columns["PatientRate"].FormatSpecifier = "c";

                // The hidden columns from here on still get titles and widths, but the user sees
                // none of them while Visible is false.
                grdDetails.Columns["JournalId"].VisibleIndex = 11;
                grdDetails.Columns["JournalId"].Title = "JournalId";
                grdDetails.Columns["JournalId"].Visible = false;
                grdDetails.Columns["JournalId"].Width = 10;

                grdDetails.Columns["NaturalId"].VisibleIndex = 12;
                grdDetails.Columns["NaturalId"].Title = "NaturalId";
                grdDetails.Columns["NaturalId"].Visible = false;
                grdDetails.Columns["NaturalId"].Width = 10;

                grdDetails.Columns["BillableServiceHdrId"].VisibleIndex = BS_COMPLETED_DOCUMENT;
                grdDetails.Columns["BillableServiceHdrId"].Title = "BillableServiceHdrId";
                grdDetails.Columns["BillableServiceHdrId"].Visible = false;
                grdDetails.Columns["BillableServiceHdrId"].Width = 10;

                grdDetails.Columns["BillableServiceDtlId"].VisibleIndex = 14;
                grdDetails.Columns["BillableServiceDtlId"].Title = "BillableServiceDtlId";
                grdDetails.Columns["BillableServiceDtlId"].Visible = false;
                grdDetails.Columns["BillableServiceDtlId"].Width = 10;

                grdDetails.Columns["PayerNaturalId"].VisibleIndex = 15;
                grdDetails.Columns["PayerNaturalId"].Title = "PayerNaturalId";
                grdDetails.Columns["PayerNaturalId"].Visible = false;
                grdDetails.Columns["PayerNaturalId"].Width = 10;

                grdDetails.Columns["FacilityNaturalId"].VisibleIndex = 16;
                grdDetails.Columns["FacilityNaturalId"].Title = "FacilityNaturalId";
                grdDetails.Columns["FacilityNaturalId"].Visible = false;
                grdDetails.Columns["FacilityNaturalId"].Width = 10;

                grdDetails.Columns["ServiceLinePolicyId"].VisibleIndex = 17;
                grdDetails.Columns["ServiceLinePolicyId"].Title = "ServiceLinePolicyId";
                grdDetails.Columns["ServiceLinePolicyId"].Visible = false;
                grdDetails.Columns["ServiceLinePolicyId"].Width = 10;

                grdDetails.Columns["ProcedureCode"].VisibleIndex = 18;
                grdDetails.Columns["ProcedureCode"].Title = "ProcedureCode";
                grdDetails.Columns["ProcedureCode"].Visible = false;
                grdDetails.Columns["ProcedureCode"].Width = 10;

                grdDetails.Columns["DiagnosisCodeId"].VisibleIndex = 19;
                grdDetails.Columns["DiagnosisCodeId"].Title = "DiagnosisCodeId";
                grdDetails.Columns["DiagnosisCodeId"].Visible = false;
                grdDetails.Columns["DiagnosisCodeId"].Width = 10;

                grdDetails.Columns["Modifier"].VisibleIndex = 20;
                grdDetails.Columns["Modifier"].Title = "Modifier";
                grdDetails.Columns["Modifier"].Visible = false;
                grdDetails.Columns["Modifier"].Width = 10;

                grdDetails.Columns["ThirdPartyBillingTypeId"].VisibleIndex = 21;
                grdDetails.Columns["ThirdPartyBillingTypeId"].Title = "ThirdPartyBillingTypeId";
                grdDetails.Columns["ThirdPartyBillingTypeId"].Visible = false;
                grdDetails.Columns["ThirdPartyBillingTypeId"].Width = 10;

                grdDetails.Columns["SpecificProviderNaturalId"].VisibleIndex = 22;
                grdDetails.Columns["SpecificProviderNaturalId"].Title = "SpecificProviderNaturalId";
                grdDetails.Columns["SpecificProviderNaturalId"].Visible = false;
                grdDetails.Columns["SpecificProviderNaturalId"].Width = 10;

                grdDetails.Columns["ChargeOptionId"].VisibleIndex = 23;
                grdDetails.Columns["ChargeOptionId"].Title = "ChargeOptionId";
                grdDetails.Columns["ChargeOptionId"].Visible = false;
                grdDetails.Columns["ChargeOptionId"].Width = 10;

                grdDetails.Columns["MonthlyChargeDay"].VisibleIndex = 24;
                grdDetails.Columns["MonthlyChargeDay"].Title = "MonthlyChargeDay";
                grdDetails.Columns["MonthlyChargeDay"].Visible = false;
                grdDetails.Columns["MonthlyChargeDay"].Width = 10;

                grdDetails.Columns["DayOfWeekId"].VisibleIndex = 25;
                grdDetails.Columns["DayOfWeekId"].Title = "DayOfWeekId";
                grdDetails.Columns["DayOfWeekId"].Visible = false;
                grdDetails.Columns["DayOfWeekId"].Width = 10;

                grdDetails.Columns["ThirdPartyBillingTypeDesc"].VisibleIndex = 26;
                grdDetails.Columns["ThirdPartyBillingTypeDesc"].Title = "ThirdPartyBillingTypeDesc";
                grdDetails.Columns["ThirdPartyBillingTypeDesc"].Visible = false;
                grdDetails.Columns["ThirdPartyBillingTypeDesc"].Width = 10;

                grdDetails.Columns["NoteQualifierId"].VisibleIndex = 27;
                grdDetails.Columns["NoteQualifierId"].Title = "NoteQualifierId";
                grdDetails.Columns["NoteQualifierId"].Visible = false;
                grdDetails.Columns["NoteQualifierId"].Width = 10;

                grdDetails.Columns["NoteQualifierDesc"].VisibleIndex = 28;
                grdDetails.Columns["NoteQualifierDesc"].Title = "NoteQualifierDesc";
                grdDetails.Columns["NoteQualifierDesc"].Visible = false;
                grdDetails.Columns["NoteQualifierDesc"].Width = 10;

                grdDetails.Columns["ClaimServiceLineNote"].VisibleIndex = 29;
                grdDetails.Columns["ClaimServiceLineNote"].Title = "ClaimServiceLineNote";
                grdDetails.Columns["ClaimServiceLineNote"].Visible = false;
                grdDetails.Columns["ClaimServiceLineNote"].Width = 10;

                grdDetails.Columns["Linkable"].VisibleIndex = 30;
                grdDetails.Columns["Linkable"].Title = "Linkable";
                grdDetails.Columns["Linkable"].Visible = false;
                grdDetails.Columns["Linkable"].Width = 10;

                grdDetails.Columns["LinkedBillableServiceDtlId"].VisibleIndex = 31;
                grdDetails.Columns["LinkedBillableServiceDtlId"].Title = "LinkedBillableServiceDtlId";
                grdDetails.Columns["LinkedBillableServiceDtlId"].Visible = false;
                grdDetails.Columns["LinkedBillableServiceDtlId"].Width = 10;

                grdDetails.Columns["LinkedToBillableServiceDtlId"].VisibleIndex = 32;
                grdDetails.Columns["LinkedToBillableServiceDtlId"].Title = "LinkedToBillableServiceDtlId";
                grdDetails.Columns["LinkedToBillableServiceDtlId"].Visible = false;
                grdDetails.Columns["LinkedToBillableServiceDtlId"].Width = 10;

                // IsParent was configured earlier. This later block overrides those settings, so
                // the column ends at index 33 with title "IsParent" and remains hidden.
                grdDetails.Columns["IsParent"].VisibleIndex = 33;
                grdDetails.Columns["IsParent"].Title = "IsParent";
                grdDetails.Columns["IsParent"].Visible = false;
                grdDetails.Columns["IsParent"].Width = 10;

                grdDetails.Columns["ParentJournalId"].VisibleIndex = 34;
                grdDetails.Columns["ParentJournalId"].Title = "ParentJournalId";
                grdDetails.Columns["ParentJournalId"].Visible = false;
                grdDetails.Columns["ParentJournalId"].Width = 10;

                grdDetails.Columns["IsChild"].VisibleIndex = 35;
                grdDetails.Columns["IsChild"].Title = "Is Child";
                grdDetails.Columns["IsChild"].Visible = false;
                grdDetails.Columns["IsChild"].Width = 10;

                grdDetails.Columns["EnteredBy"].VisibleIndex = 36;
                grdDetails.Columns["EnteredBy"].Title = "EnteredBy";
                grdDetails.Columns["EnteredBy"].Visible = false;
                grdDetails.Columns["EnteredBy"].Width = 10;

                grdDetails.Columns["EntryDate"].VisibleIndex = 37;
                grdDetails.Columns["EntryDate"].Title = "EntryDate";
                grdDetails.Columns["EntryDate"].Visible = false;
                grdDetails.Columns["EntryDate"].Width = 10;

                grdDetails.EndInit();

                // Group titles are set after EndInit so they are read from the groups produced by
                // the new data source.
                SetGroupTitle();

                // Handlers come back only after binding and group titles both succeed.
                CaptureGridEvents(true);
            }
            catch (TortaraException ex)
            {
                // Framework exceptions keep their original object, and this method's name is
                // pushed onto their call stack. Any other exception, SQL errors included, is
                // wrapped in a new TortaraException.
                ex.CallStack.Push(CLASS_NAME, STR_METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Gives each grid group a readable title. Key 0 becomes "Non-Linked Services". Any other
        /// key is treated as a ParentNaturalId, and the ParentName of the first bound row carrying
        /// that id becomes the title. For example, a group keyed 57 takes the ParentName of the
        /// first row whose ParentNaturalId is 57.
        /// </summary>
        private void SetGroupTitle()
        {
            string STR_METHOD_NAME = "SetGroupTitle";

            try
            {
                foreach (Group grp in grdDetails.Groups)
                {
                    // The group key is unboxed straight to int, so the grid's grouping must
                    // produce int keys. Any other key type throws InvalidCastException, which the
                    // generic catch wraps.
                    int groupKey = (int)grp.Key;
                    if (groupKey == 0)
                    {
                        grp.Title = "Non-Linked Services";
                    }
                    else
                    {
                        // For a non-zero key, at least one bound row must have that
                        // ParentNaturalId. Otherwise FirstOrDefault yields null, the ParentName
                        // access throws, and the exception is wrapped by the generic catch below.
                        grp.Title = ((List<BillingBillableService>)grdDetails.DataSource)
                            .Where(bs => bs.ParentNaturalId == groupKey)
                            .FirstOrDefault().ParentName.ToString();
                    }
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, STR_METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Pushes the selected billable service into the editor controls and then adjusts the
        /// rendering-provider-type combo to suit the chosen service. With no selected service,
        /// every control keeps its previous value, but the combo adjustment and RefreshPayerCombo
        /// still run, the latter with null.
        /// </summary>
        private void BindDetails()
        {
            string STR_METHOD_NAME = "BindDetails";
            // cbServices receives the parsed billable-service id. noneListed records whether the
            // Unspecified entry is already in the rendering-provider combo. hospitalbill records
            // that the filtered reload was done, so the unfiltered check is skipped.
            int cbServices = 0;
            bool noneListed = false;
            bool hospitalbill = false;
            try
            {
                // Every control assignment, SelectDxCode included, sits inside this guard because
                // all of them dereference _selectedBillableService.
                if (_selectedBillableService != null)
                {
                    dteEffectiveOn.Text = string.Empty;
                    dteEffectiveTo.Text = string.Empty;
                    cboBillableService.SelectedValue = _selectedBillableService.BillableServiceHdrId;
                    cboBillingPayer.SelectedValue = _selectedBillableService.PayerNaturalId;
                    cboServiceType.SelectedValue = _selectedBillableService.BillableServiceDtlId;
                    cboSrvLinePolicy.SelectedValue = _selectedBillableService.ServiceLinePolicyId;
                    cboThirdPartyProviders.SelectedValue = _selectedBillableService.SpecificProviderNaturalId;
                    cboRenderingProviderType.SelectedValue = _selectedBillableService.ThirdPartyBillingTypeId;
                    cboNoteQualifier.SelectedValue = _selectedBillableService.NoteQualifierId;
                    txtLineNote.Text = _selectedBillableService.ClaimServiceLineNote;
                    cboSrvFacility.SelectedValue = _selectedBillableService.FacilityNaturalId;
                    txtProcedureCode.Text = _selectedBillableService.ProcedureCode;
                    // Rates are shown with exactly two decimals, so 12.5 appears as "12.50" and 0
                    // as "0.00".
                    ntxtPayerRate.Text = _selectedBillableService.ThirdPartyRate.ToString("0.00");
                    ntxtPatientRate.Text = _selectedBillableService.PatientRate.ToString("0.00");
                    // SelectDxCode reads _selectedBillableService.DiagnosisCodeId itself and sets
                    // both the ICD radio buttons and cboDiagnosisCode.
                    SelectDxCode();
                    txtModifier.Text = _selectedBillableService.Modifier;
                    // The copay box is reset to "0" on every selection rather than loaded from the
                    // service.
                    ntxtCopayAmt.Text = "0";
                    cboChargeOption.SelectedValue = _selectedBillableService.ChargeOptionId;
                    // A MonthlyChargeDay of 0 leaves nudMonthlyChargeDay at whatever value it
                    // already held, so a service without a monthly day can show the previous
                    // service's day.
                    if (_selectedBillableService.MonthlyChargeDay != 0)
                    {
                        nudMonthlyChargeDay.Value = _selectedBillableService.MonthlyChargeDay;
                    }
                    cboWeeklyChargeDay.SelectedValue = _selectedBillableService.DayOfWeekId;
                    // DateTime.MinValue is treated as "no date" and shown as an empty field
                    // through DBNull.Value. Any other value is shown as is. The same rule applies
                    // to EndDate below.
                    if (_selectedBillableService.StartDate != DateTime.MinValue)
                    {
                        dteEffectiveOn.BindableValue = _selectedBillableService.StartDate;
                    }
                    else
                    {
                        dteEffectiveOn.BindableValue = DBNull.Value;
                    }

                    if (_selectedBillableService.EndDate != DateTime.MinValue)
                    {
                        dteEffectiveTo.BindableValue = _selectedBillableService.EndDate;
                    }
                    else
                    {
                        dteEffectiveTo.BindableValue = DBNull.Value;
                    }

                    txtServiceName.Text = _selectedBillableService.Name;
                    txtRevenueCode.Text = _selectedBillableService.RevenueCode;

                }

                // The checks short-circuit in order: null, then parse of the value's string form,
                // then comparison with BS_COMPLETED_DOCUMENT. A value that does not parse as an
                // int leaves hospitalbill false, so the unfiltered path below runs.
                if (cboBillableService.SelectedValue != null && int.TryParse(Convert.ToString(cboBillableService.SelectedValue), out cbServices) && cbServices == BS_COMPLETED_DOCUMENT)
                {
                    ///load all combo for hospital bills
                    Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "third_party_billing_types_t", cboRenderingProviderType, "[ID] <> " + ((int)Tortara.Framework.WebAPI.Billing.Shared.ThirdPartyTypes.Unspecified).ToString(), false, false, "description");
                    // Setting this flag skips the Unspecified check below, so the filtered list
                    // loaded above is left as is.
                    hospitalbill = true;
                }
                    
                // Add "None" account to the combo if it's not previausly added - start
                if(!hospitalbill)
                {
                    // Each combo item is cast to DataRowView and its "id" column is read, so the
                    // combo must be data-bound to rows that have an "id" column. Any other item
                    // type throws and is wrapped.
                    foreach (var row in cboRenderingProviderType.Items)
                    {
                        if (Convert.ToInt32(((System.Data.DataRowView)(row)).Row["id"]) == (int)Tortara.Framework.WebAPI.Billing.Shared.ThirdPartyTypes.Unspecified)
                        {
                            noneListed = true;
                            break;
                        }
                    }
                    if (!noneListed)
                    {
                        // A null filter reloads the whole table, Unspecified row included, rather
                        // than inserting one row. A list that was filtered for a hospital bill is
                        // therefore fully restored when a different service is shown.
                        Tortara.Framework.Common.Forms.CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "third_party_billing_types_t", cboRenderingProviderType, (string)null, false, false, "description");
                    }
                }
                // Add "None" account to the combo if it's not previausly added - End

                RefreshPayerCombo(_selectedBillableService);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, STR_METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Picks the ICD9 or ICD10 radio button for the selected service's diagnosis code, then
        /// selects that code in cboDiagnosisCode. A stored code of 0 is mapped to -1 under ICD9 and
        /// to -2 under ICD10 before it is selected.
        /// </summary>
        private void SelectDxCode()
        {
            string STR_METHOD_NAME = "SelectDxCode";

            try
            {
                int selectedDxCode = _selectedBillableService.DiagnosisCodeId;
                // GetDxCodeType has a side effect: it already sets cboDiagnosisCode.SelectedValue
                // to the code while probing, and the final assignment below sets it again once the
                // radio button has been chosen.
                DxCodeType selectedDxCodeType = GetDxCodeType(selectedDxCode);

                if(selectedDxCodeType == DxCodeType.ICD9)
                {
                    rbICD9.Checked = true;
                }
                else
                {
                    rbICD10.Checked = true;
                }

                // Example: DiagnosisCodeId 0 with ICD10 chosen gives selectedDxCode -2. With ICD9
                // chosen it gives -1. Non-zero codes pass through unchanged.
                if (selectedDxCode == 0)
                {
                    selectedDxCode = (selectedDxCodeType == DxCodeType.ICD9) ? -1 : -2;
                }

                // This assignment runs after the radio button changes, so it overrides the probe
                // value that GetDxCodeType left in the combo.
                cboDiagnosisCode.SelectedValue = selectedDxCode;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, STR_METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Decides which code set a diagnosis code belongs to by trying to select it in
        /// cboDiagnosisCode as currently loaded. If the combo accepts it, the current radio state
        /// is returned. If the combo reports no selection, the opposite type is returned. The other
        /// set is not checked, so a code missing from both lists still flips the type.
        /// </summary>
        private DxCodeType GetDxCodeType(int dxCode)
        {
            string STR_METHOD_NAME = "GetDxCodeType";

            try
            {
                // The radio state at call time is the baseline answer.
                DxCodeType dxCodeType = (rbICD9.Checked) ? DxCodeType.ICD9 : DxCodeType.ICD10;
                DxCodeType newDxCodeType = dxCodeType;
                // Example: with ICD9 checked and code 1234 absent from the loaded list,
                // SelectedValue reads back null and the method returns ICD10. If 1234 were
                // present, it would return ICD9.
                cboDiagnosisCode.SelectedValue = dxCode;
                if(cboDiagnosisCode.SelectedValue == null)
                {
                    if(dxCodeType == DxCodeType.ICD9)
                    {
                        newDxCodeType = DxCodeType.ICD10;
                    }
                    else
                    {
                        newDxCodeType = DxCodeType.ICD9;
                    }
                }
                return newDxCodeType;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, STR_METHOD_NAME);
                throw ex;
            }
            catch (SqlException sqlex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException(string.Empty, CLASS_NAME, STR_METHOD_NAME, ex);
            }
        }
    }
}
