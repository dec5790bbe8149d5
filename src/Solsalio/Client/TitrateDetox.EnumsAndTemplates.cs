/*
 * Declares the form's integer-backed enums and handles the titrate/detox template controls and the
 * manual edit of one schedule row. Shared fields carry state between the handlers. bIsLoading
 * makes the template-selection handler return early while the combo is being rebound.
 * iTitrateDetoxTemplateStatus decides whether the add/edit button creates or renames a template.
 * titrateorder holds the detail rows that the grid edit changes. The event handlers show every
 * exception through Error.Show. EditDetailRecord instead wraps and rethrows its exceptions, so the
 * double-click handler that calls it is the one that shows them.
 */
using System;
using System.Data;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Tortara.Framework.ExceptionManagement;
using Solsalio.Controls;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Solsalio.Integration;
using Solsalio.Client;
using Solsalio.Client.Pump;
using System.Windows.Forms.Integration;
using Tortara.Framework.WebAPI.Pharmacy.Shared.Orders;
using Xceed.Grid;
using Xceed.Grid.DataCardView;
using Xceed.Utils.Collections;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Orders;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Forms;
using App = Tortara.Framework.Common.Forms.App;

namespace Solsalio.Client
{
    public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /// <summary>
        /// iCloseState is set to enuCancel whenever btnClose is relabelled "Cancel", so the two
        /// always change together in these handlers.
        /// </summary>
        public enum CloseButtonState : int
        {
            enuClose = 1,
            enuCancel = 2
        }

        private enum FixedChangeTypes : int
        {
            enuDoseAmount = 1,
            enuPercentage = 2
        }

        public enum ReportsToPrint : int
        {
            enuPatientOrders = 30,
            enuTitrateDetoxSchedule = 74
        }
        private enum ScheduleTypes : int
        {
            enuFixedSchedule = 1,
            enuCustomSchedule = 2
        }
        /// <summary>
        /// Compared against iTitrateDetoxValue in the selection handler. enuTitrateDetox and
        /// enuReverseFinancialDetox prompt for a start date before loading, enuFinancialDetox loads
        /// directly, and enuTitrateDetoxTemplate runs the add/edit/blank logic.
        /// </summary>
        public enum TitrateDetoxStatus : int
        {
            enuTitrateDetox = 1,
            enuTitrateDetoxTemplate = 2,
            enuFinancialDetox = 3,
            enuReverseFinancialDetox = 4
        } //Use this to determine what lists and drop downs should load
        /// <summary>
        /// Stored as an int in iTitrateDetoxTemplateStatus; enuAdd makes btnAddEditTemplate create
        /// a template, enuEdit makes it rename the selected one.
        /// </summary>
        public enum TitrateDetoxTemplateStatus : int
        {
            enuAdd = 1,
            enuEdit = 2
        }
        public enum TitrateDetoxTemplateTypes : int
        {
            enuAutoGenerate = 1,
            enuScheduled = 2
        }
        private enum TitrateDetoxTypes : int
        {
            enuTitrateUp = 1,
            enuTitrateDown = 2,
            enuCustom = 3
        }
        /// <summary>
        /// The titrate type row offered alone in reverse financial detox mode (an id of the titrate
        /// type list, as TitrateDetoxTypes' are). The code does not give its value: 4 follows them.
        /// </summary>
        private enum TemplateTypes : int
        {
            TaperWithdrawalTemplateOnly = 4
        }
        /// <summary>
        /// Both values are distinct positive ints, so a caller can tell a generate-time check from
        /// a save-time check.
        /// </summary>
        public enum ValidateFixedScheduleReason : int
        {
            enuGenerate = 1,
            enuSave = 2
        }

        /// <summary>
        /// Values run 0 to 7 in declared order; the handlers here address grid cells by column name
        /// rather than by these values.
        /// </summary>
        private enum gridColumns : int
        {
            colStatus = 0,
            colChangeOn = 1,
            colDose1 = 2,
            colDose2 = 3,
            colDose3 = 4,
            colDose4 = 5,
            colDtlId = 6,
            colDay = 7
        }

        #region Control Events
        /// <summary>
        /// In add mode, asks for a name and dose type and puts an unsaved placeholder template into
        /// the combo. In edit mode, renames the selected template through the service and reloads
        /// the lists.
        /// </summary>
        private void btnAddEditTemplate_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnAddEditTemplate_Click()";

            try
            {
                if (iTitrateDetoxTemplateStatus == (int)TitrateDetoxTemplateStatus.enuAdd)
                {
                    TitrateDetoxTemplateCreation frmNameTemplate = new TitrateDetoxTemplateCreation();
                    // The current sTemplateName and iTemplateDoseTypeID are passed in to seed the
                    // dialog; the selection handler clears sTemplateName, so after a selection the
                    // dialog opens with an empty name.
                    frmNameTemplate.Display(this.MainSDIForm, sTemplateName, iTemplateDoseTypeID);
                    sTemplateName = frmNameTemplate.TemplateName.Trim();

                    // A name that is empty after trimming stops creation here. The message treats
                    // this case and a cancelled dialog alike.
                    if (sTemplateName.Length > 0)
                    {
                        // A dose type id of 0 or less stops creation even when a name was given;
                        // the stored iTemplateDoseTypeID keeps its old value in that case.
                        if (frmNameTemplate.dose_type_id > 0)
                        {
                            iTemplateDoseTypeID = frmNameTemplate.dose_type_id;
                            cboTitrateUpDownType.Enabled = true;

                            // A fresh order with an empty detail collection, so the new template
                            // starts with no detail rows from any earlier selection.
                            titrateorder = new TitrateDetoxOrder();
                            titrateorder.titrateDetoxDtlOrderCollection = new TitrateDetoxDtlOrderCollection();

                            dteFixedScheduleStart.BindableValue = MainSDIForm.CurrentDate;
                            // The placeholder row gets id 0 and the suffix " (New Template)" so it
                            // can be selected by value 0 below, e.g. name "Taper A" shows as
                            // "Taper A (New Template)".
                            System.Data.DataRow dr = dsTemplates.Tables[0].NewRow();
                            dr["description"] = sTemplateName + " (New Template)";
                            dr["dose_type_id"] = iTemplateDoseTypeID;
                            dr["id"] = 0;
                            dr.EndEdit();
                            dsTemplates.Tables[0].Rows.Add(dr);

                            // Raised before rebinding so the SelectedIndexChanged events fired by
                            // the DataSource and SelectedValue assignments return early instead of
                            // loading template details; cleared again at the end of the block.
                            bIsLoading = true;
                            cboTitrateDetoxTemplate.DisplayMember = "description";
                            cboTitrateDetoxTemplate.ValueMember = "id";
                            cboTitrateDetoxTemplate.DataSource = dsTemplates.Tables[0];
                            cboTitrateDetoxTemplate.SelectedValue = 0;
                            // The combo, the add button and save are locked while the new template
                            // is being built; Close turns into Cancel to match.
                            cboTitrateDetoxTemplate.Enabled = false;
                            btnAddEditTemplate.Enabled = false;
                            btnClose.Text = "Cancel";
                            iCloseState = (int)CloseButtonState.enuCancel;
                            btnSaveSchedule.Enabled = false;
                            bIsLoading = false;
                            cboTitrateUpDownType.Focus();
                        }
                        else
                        {
                            MessageBox.Show("A dose type must be selected. The template cannot be created.", "Titrate/Detox Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("A template name cannot be blank or the Dialog was canceled. The template will not be created.", "Titrate/Detox Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {

                    // Edit mode: the rename prompt is a plain text dialog and does not ask for a
                    // dose type.
                    Tortara.Framework.Forms.BaseTextInputForm templateNameForm = new Tortara.Framework.Forms.BaseTextInputForm("What would you like to change the Template name to?", "New Template Name");
                    templateNameForm.ShowDialog();
                    sTemplateName = templateNameForm.InputValue.ToString().Trim();
                    // The selected id is captured before LoadListsAndCombos rebinds the combo, so
                    // the same template can be reselected afterwards.
                    int tempID = Convert.ToInt32(cboTitrateDetoxTemplate.SelectedValue);

                    if (sTemplateName.Length > 0)
                    {
                        var tempVal = Convert.ToInt32(cboTitrateDetoxTemplate.SelectedValue);
                        // Runs the rename call on a thread-pool thread and blocks on Result until
                        // it returns. A failure surfaces as an AggregateException and therefore
                        // lands in the last catch block.
                        int iRetVar = Task.Run(() =>
                            TitrateDetoxOrderServiceWrapper.UpdateTitrateDetoxTemplateName(
                            tempVal, sTemplateName, MainSDIForm.appObject.UserID)).Result;

                        // A return of 0 counts as success; any other value only shows the error
                        // message and leaves the combo as it was.
                        if (iRetVar == 0)
                        {
                            MessageBox.Show("The Template name has been updated.", "Titrate/Detox Templates", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            // The combo is rebound here, so the controls are reset to their add
                            // state before the old id is selected again.
                            LoadListsAndCombos();
                            cboTitrateUpDownType.Enabled = false;
                            btnAddEditTemplate.Text = "Add";
                            btnDeleteTemplate.Enabled = false;
                            // If this changes the selection while bIsLoading is false, the
                            // selection handler runs again and, in template mode, reloads the
                            // template and relabels the button "Edit Name".
                            cboTitrateDetoxTemplate.SelectedValue = tempID;
                        }   

                        else
                        {
                            MessageBox.Show("There was an error updating the Template name.", "Titrate/Detox Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }

                    }
                    else
                    {
                        MessageBox.Show("A template name cannot be blank. The name change was not saved.", "Titrate/Detox Templates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // A TortaraException gets this method pushed onto its call stack. Other exceptions
                // are wrapped with the class and method name. All of them are shown to the user
                // and none are rethrown.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Ignored while bIsLoading is set. Otherwise it filters the templates table to the
        /// selected id and loads or clears the schedule, depending on the form's mode.
        /// </summary>
        private void cboTitrateDetoxTemplate_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "cboTitrateDetoxTemplate_SelectedIndexChanged()";

            try
            {
                if (!bIsLoading)
                {
                    DataView dvTemp = new DataView(dsTemplates.Tables[0]);
                    // When the selected value's text is empty, no filter is set and the view holds
                    // every template row.
                    if (cboTitrateDetoxTemplate.SelectedValue.ToString().Length > 0)
                    {
                        // The value goes through Convert.ToInt32 and back to text, so the filter
                        // is a numeric comparison such as "id = 12".
                        dvTemp.RowFilter = "id = " + Convert.ToInt32(cboTitrateDetoxTemplate.SelectedValue).ToString();
                    }
                    // Both modes ask for a start date and store it in the schedule start control
                    // before the template details are loaded; Close becomes Cancel.
                    if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)
                    {
                        Tortara.Framework.Forms.BaseDateSelectionForm dateSelectForm = new Tortara.Framework.Forms.BaseDateSelectionForm("Please select a date to start this Titrate/Detox on", "Select A Date", MainSDIForm.CurrentDate);
                        dateSelectForm.ShowDialog();
                        dteFixedScheduleStart.BindableValue = dateSelectForm.InputDateTime;
                        btnClose.Text = "Cancel";
                        iCloseState = (int)CloseButtonState.enuCancel;
                        LoadTemplateDetails(dvTemp);
                    }
                    else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox)
                    {
                        LoadTemplateDetails(dvTemp);
                    }
                    else if (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                    {
                        // An index of 0 or -1 with a nonzero order id is treated as a new
                        // template: the controls are cleared and the button goes back to add mode.
                        if (Convert.ToInt32(cboTitrateDetoxTemplate.SelectedIndex) <= 0 && titrateorder.lOrderID != 0) //New
                        {
                            ClearControls();
                            btnAddEditTemplate.Text = "Add";
                            btnDeleteTemplate.Enabled = false;
                            iTitrateDetoxTemplateStatus = (int)TitrateDetoxTemplateStatus.enuAdd;
                            cboTitrateUpDownType.SelectedIndex = -1;
                        }
                        else if (Convert.ToInt32(cboTitrateDetoxTemplate.SelectedIndex) != 0) //Not New
                        {
                            btnAddEditTemplate.Text = "Edit Name";
                            ClearControls();
                            iTitrateDetoxTemplateStatus = (int)TitrateDetoxTemplateStatus.enuEdit;
                            // The dose type is read from the first row of the filtered view, which
                            // is the selected template; it is later passed to the creation dialog.
                            iTemplateDoseTypeID = Convert.ToInt32(dvTemp[0]["dose_type_id"]);
                            LoadTemplateDetails(dvTemp);
                            // Delete is enabled only when the user has delete permission on the
                            // Client module for this form's SecurityObjectID.
                            if (MainSDIForm.appObject.SecurityAccessCollection.HasDeletePermission(Tortara.Framework.Common.Forms.SecurityModules.Client, SecurityObjectID))
                            {
                                btnDeleteTemplate.Enabled = true;
                            }
                            else
                            {
                                btnDeleteTemplate.Enabled = false;
                            }
                            // Save and delete-all stay disabled while an existing template is
                            // being viewed.
                            btnSaveSchedule.Enabled = false;
                            btnDeleteAll.Enabled = false;
                        }
                        else //Blank
                        {
                            ClearControls();
                            btnAddEditTemplate.Text = "Add";
                            iTitrateDetoxTemplateStatus = (int)TitrateDetoxTemplateStatus.enuAdd;
                            cboTitrateUpDownType.SelectedIndex = -1;
                            btnDeleteTemplate.Enabled = false;
                        }
                        // Cleared after every template-mode selection, so the next add dialog
                        // starts with no name.
                        sTemplateName = "";
                    }

                    // Runs for every mode once the selection has been handled.
                    CalcTitrateDaysRemaining();
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        /// <summary>
        /// Any exception from DeleteTemplate is shown here rather than passed on.
        /// </summary>
        private void btnDeleteTemplate_Click(object sender, System.EventArgs e)
        {
            const string METHOD_NAME = "btnDeleteTemplate_Click()";

            try
            {
                DeleteTemplate();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnRefreshCombo_Click(object sender, EventArgs e)
        {
            const string METHOD_NAME = "btnRefreshCombo_Click";
            try
            {
                // Set around the reload so that rebinding the combo does not run the selection
                // handler and load template details.
                bIsLoading = true;
                LoadTemplateCombo();
                bIsLoading = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }

        private void btnRefreshCombo_MouseHover(object sender, EventArgs e)
        {

            const string METHOD_NAME = "";
            try
            {

                // A new ToolTip is created and attached on each hover event.
                ToolTip newTT = new ToolTip();
                newTT.SetToolTip(this.btnRefreshCombo, "Refresh Availible Templates");
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        

        /// <summary>
        /// Opens a dose edit dialog for the current schedule row. It then validates the new doses
        /// against the previous row, writes them to the server, updates the order's detail and
        /// refreshes the grid cells.
        /// </summary>
        private void grdTDSchedule_DoubleClick(object sender, EventArgs e)
        {
            const string METHOD_NAME = "grdTDSchedule_DoubleClick";
            try
            {
                // Rows cannot be edited in template mode.
                if (TitrateDetoxValue != (int)TitrateDetoxStatus.enuTitrateDetoxTemplate)
                {
                    // Editing needs a current, selected row, the past-rows view turned off, a
                    // detail id above 0, and Client-module edit permission.
                    if (grdTDSchedule.CurrentRow != null && grdTDSchedule.SelectedRows.Count > 0 && !chkShowPast.Checked &&
                        Convert.ToInt32(((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dtlID"].Value) > 0 && MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(Tortara.Framework.Common.Forms.SecurityModules.Client, SecurityObjectID))
                    {

                        TitrateDetoxEditRowForm theManualEditForm = new TitrateDetoxEditRowForm(Convert.ToDouble(((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose1"].Value), Convert.ToDouble(((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose2"].Value), Convert.ToDouble(((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose3"].Value), Convert.ToDouble(((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose4"].Value));

                        int iRowIndex = ((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Index;
                        double iorigd1, iorigd2, iorigd3, iorigd4;
                        // The new doses are checked against the row above. For the first row
                        // (index 0), the order's base doses in doseInfo are used instead, e.g.
                        // editing row 3 compares against row 2.
                        if (iRowIndex > 0)
                        {
                            iorigd1 = Convert.ToDouble(grdTDSchedule.DataRows[iRowIndex - 1].Cells["dose1"].Value);
                            iorigd2 = Convert.ToDouble(grdTDSchedule.DataRows[iRowIndex - 1].Cells["dose2"].Value);
                            iorigd3 = Convert.ToDouble(grdTDSchedule.DataRows[iRowIndex - 1].Cells["dose3"].Value);
                            iorigd4 = Convert.ToDouble(grdTDSchedule.DataRows[iRowIndex - 1].Cells["dose4"].Value);
                        }
                        else
                        {
                            iorigd1 = titrateorder.doseInfo.dblDose1;
                            iorigd2 = titrateorder.doseInfo.dblDose2;
                            iorigd3 = titrateorder.doseInfo.dblDose3;
                            iorigd4 = titrateorder.doseInfo.dblDose4;
                        }

                        if (theManualEditForm.ShowDialog() == DialogResult.OK)
                        {
                            if (ValidateDoseAmtsForEdit(theManualEditForm.Dose1, theManualEditForm.Dose2, theManualEditForm.Dose3, theManualEditForm.Dose4, iorigd1, iorigd2, iorigd3, iorigd4))
                            {
                                // Called before the in-memory detail is overwritten below, because
                                // EditDetailRecord reads the detail's current doses and sends them
                                // as the old values next to the new ones.
                                EditDetailRecord(Convert.ToInt32(((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dtlID"].Value), theManualEditForm.Dose1, theManualEditForm.Dose2, theManualEditForm.Dose3, theManualEditForm.Dose4);

                                int iDtlID = Convert.ToInt32(((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dtlID"].Value);
                                TitrateDetoxOrderDtl titrateDtl = null;
                                // A linear search over the collection; if two details share the
                                // id, the last one found is the one updated.
                                foreach (TitrateDetoxOrderDtl item in titrateorder.titrateDetoxDtlOrderCollection) {
                                    if (item.iDetailID == iDtlID)
                                    {
                                        titrateDtl = item;
                                    }
                                }

                                titrateDtl.dblDose1 = theManualEditForm.Dose1; 
                                titrateDtl.dblDose2 = theManualEditForm.Dose2; 
                                titrateDtl.dblDose3 = theManualEditForm.Dose3;
                                titrateDtl.dblDose4 = theManualEditForm.Dose4; 

                                ((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose1"].Value = theManualEditForm.Dose1.ToString();
                                ((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose2"].Value = theManualEditForm.Dose2.ToString();
                                ((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose3"].Value = theManualEditForm.Dose3.ToString();
                                ((Xceed.Grid.DataRow)grdTDSchedule.CurrentRow).Cells["dose4"].Value = theManualEditForm.Dose4.ToString();
                            }
                        }
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                Error.Show(ex);
            }
            catch (Microsoft.Data.SqlClient.SqlException dbEx)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, dbEx));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, METHOD_NAME, ex));
            }
        }
        #endregion
        /// <summary>
        /// Looks up the order detail with the given id and sends an update to the data service. The
        /// update carries the detail's change date, its stored doses and the new doses d1 to d4.
        /// Nothing is sent when no detail matches.
        /// </summary>
        private void EditDetailRecord(int dtlId, double d1,double d2, double d3, double d4)
        {
            const string METHOD_NAME = "EditDetailRecord";
            try
            {
                TitrateDetoxOrderDtl titrateDtl=null ;
                // When ids repeat, the last matching detail wins, as in the double-click handler.
                foreach (TitrateDetoxOrderDtl dtl in titrateorder.titrateDetoxDtlOrderCollection) { 
                    if(dtl.iDetailID==dtlId)
                    {
                        titrateDtl = dtl;
                    }
                }
                

                if (titrateDtl != null)
                {

                    // The arguments are positional for the procedure: detail id, order id, the
                    // enuTitrateDetox status value, the change date, the old doses, the new doses,
                    // four zeros and the user id. The call blocks on Result and the returned
                    // DataSet is only disposed.
                    using (DataSet dsResult = Task.Run(() =>
                    RemoteDataAccessServiceWrapper.GetData("ord_update_dose_change_dtl_p",
                   false, titrateDtl.iDetailID,
                   titrateorder.lOrderID, (int)TitrateDetoxStatus.enuTitrateDetox,
                   titrateDtl.dteChangeDate, titrateDtl.dblDose1, titrateDtl.dblDose2, titrateDtl.dblDose3, titrateDtl.dblDose4,
                   d1, d2, d3, d4,
                   0, 0, 0, 0,
                    MainSDIForm.appObject.UserID)).Result)
                    {
                    }
                }

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException ex)
            {
                // Errors are rethrown, with TortaraExceptions getting this method pushed onto
                // their call stack and others wrapped, so the calling event handler shows them.
                ex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw ex;
            }
            catch (Microsoft.Data.SqlClient.SqlException dbEx)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, dbEx);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }
    }
}
