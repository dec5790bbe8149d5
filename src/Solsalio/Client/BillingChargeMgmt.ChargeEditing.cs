/*
 * Builds the charge grid of the billing charge form and edits, saves and deletes the charges shown
 * in it. InitGrid declares the columns, and BindGrid wraps the Charges list in a new
 * BindingSource, lays out the columns and hooks row selection. SelectedRowChange turns the grid
 * selection into CurrentCharge, and the edit, save and delete methods act on that charge. Server
 * calls go through BillingChargesWrapper and block until they finish. After a save or a bulk
 * delete, ViewExisting reloads the data; after a single delete, the item is removed from the
 * binding and a neighbouring row is selected. Helpers add their name to a TortaraException and
 * rethrow it, while click handlers show errors with Error.Show.
 */
#region

using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;
using Janus.Windows.GridEX;
using Solsalio.Controls;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.Extensions;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Billing.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Xceed.Grid;
using Xceed.Grid.Collections;
using Xceed.Input;
using Clipboard = System.Windows.Clipboard;
using Janus.Windows.GridEX.EditControls;

#endregion

namespace Solsalio.Client
{
  public partial class BillingChargeMgmt : MethCenteredSDIChildDoc, ISolsalioForm
  {
    private void InitGrid()
    {
      // callName is the frame added to a TortaraException's call stack, or the origin given when
      // another exception is wrapped, so an error shows the path of methods it passed through.
      string callName = "InitGrid";

      try
      {
        // The grid is emptied of bindings, rows and columns so that repeated calls start from a
        // blank grid rather than adding duplicate columns.
        grdMain.DataBindings.Clear();
        grdMain.DataRows.Clear();
        grdMain.Columns.Clear();

        // Each column is declared by its name constant before any data source is set, and BindGrid
        // later looks up every one of them by that same name to set its layout.
        grdMain.Columns.Add(new DataBoundColumn(COL_JOURNALID));
        grdMain.Columns.Add(new DataBoundColumn(COL_NATURALID));
        grdMain.Columns.Add(new DataBoundColumn(COL_PATIENTID));
        grdMain.Columns.Add(new DataBoundColumn(COL_DISPLAYID));
        grdMain.Columns.Add(new DataBoundColumn(COL_PATIENT_NAME));
        grdMain.Columns.Add(new DataBoundColumn(COL_BILLABLESERVICEID));
        grdMain.Columns.Add(new DataBoundColumn(COL_SERVICENAME));
        grdMain.Columns.Add(new DataBoundColumn(COL_ALLOWEDIT));
        grdMain.Columns.Add(new DataBoundColumn(COL_PATIENT_RESPONSIBILITY));
        grdMain.Columns.Add(new DataBoundColumn(COL_THIRDPARTY_RESPONSIBILITY));
        grdMain.Columns.Add(new DataBoundColumn(COL_PATIENT_RESPONSIBILITY_ORIG));
        grdMain.Columns.Add(new DataBoundColumn(COL_THIRDPARTY_RESPONSIBILITY_ORIG));
        grdMain.Columns.Add(new DataBoundColumn(COL_TOTAL));
        grdMain.Columns.Add(new DataBoundColumn(COL_UNITS));
        grdMain.Columns.Add(new DataBoundColumn(COL_CHARGE_DATE));
      }
      catch (TortaraException nex)
      {
        // The same three-way handler appears in every method here: a TortaraException gets this
        // method's frame pushed and is rethrown, and SQL or other exceptions are wrapped in a new
        // TortaraException carrying this class and method name.
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
    }

    private void BindGrid()
    {
      string callName = "BindGrid";

      try
      {
        // BeginInit and EndInit bracket the rebinding and column layout so the grid applies the
        // changes together.
        grdMain.BeginInit();

        if (CurrentBinding != null)
        {
          // The old binding is detached from Charges and loses its CurrentChanged handler, so it
          // no longer raises events into this form after being replaced.
          CurrentBinding.DataSource = null;
          CurrentBinding.CurrentChanged -= bs_CurrentChanged;
        }

        CurrentBinding = new BindingSource();
        
        CurrentBinding.DataSource = Charges;

        grdMain.DataBindings.Clear();
        grdMain.DataSource = null;
        grdMain.DataSource = CurrentBinding;
         
        grdMain.Refresh();
        

        // Every column is hidden first, then only the wanted ones are shown again. Key columns
        // stay hidden, and they all share VisibleIndex 0 because hidden columns have no on-screen
        // position.
        foreach (Column column in grdMain.Columns)
          column.Visible = false;

        grdMain.Columns[COL_JOURNALID].VisibleIndex = 0;
        grdMain.Columns[COL_JOURNALID].Visible = false;

        grdMain.Columns[COL_NATURALID].VisibleIndex = 0;
        grdMain.Columns[COL_NATURALID].Visible = false;

        grdMain.Columns[COL_PATIENTID].VisibleIndex = 0;
        grdMain.Columns[COL_PATIENTID].Visible = false;

        grdMain.Columns[COL_DISPLAYID].VisibleIndex = 1;
        grdMain.Columns[COL_DISPLAYID].Visible = true;
        grdMain.Columns[COL_DISPLAYID].Title = "Patient ID";
        grdMain.Columns[COL_DISPLAYID].Width = 100;

        grdMain.Columns[COL_PATIENT_NAME].VisibleIndex = 2;
        grdMain.Columns[COL_PATIENT_NAME].Visible = true;
        grdMain.Columns[COL_PATIENT_NAME].Title = "Patient Name";
        grdMain.Columns[COL_PATIENT_NAME].Width = 176;

        grdMain.Columns[COL_BILLABLESERVICEID].VisibleIndex = 0;
        grdMain.Columns[COL_BILLABLESERVICEID].Visible = false;
        grdMain.Columns[COL_BILLABLESERVICEID].Title = "Service ID";

        grdMain.Columns[COL_SERVICENAME].VisibleIndex = 3;
        grdMain.Columns[COL_SERVICENAME].Visible = true;
        grdMain.Columns[COL_SERVICENAME].Title = "Service Name";
        grdMain.Columns[COL_SERVICENAME].Width = 180;

        grdMain.Columns[COL_ALLOWEDIT].VisibleIndex = 0;
        grdMain.Columns[COL_ALLOWEDIT].Visible = false;
        grdMain.Columns[COL_ALLOWEDIT].Title = "Allow Edit";

        grdMain.Columns[COL_PATIENT_RESPONSIBILITY].VisibleIndex = 4;
        grdMain.Columns[COL_PATIENT_RESPONSIBILITY].Visible = true;
        grdMain.Columns[COL_PATIENT_RESPONSIBILITY].Title = "Patient Amt.";
        grdMain.Columns[COL_PATIENT_RESPONSIBILITY].Width = 63;
        // The "c" format shows the amount as currency in the current culture, and the Total and
        // Ins. Amt. columns use it too. Units uses "0.###", so 1.5 shows as 1.5 and 2 shows as 2.
        grdMain.Columns[COL_PATIENT_RESPONSIBILITY].FormatSpecifier = "c";

        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY].VisibleIndex = 5;
        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY].Visible = true;
        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY].Title = "Ins. Amt.";
        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY].Width = 60;
        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY].FormatSpecifier = "c";

        grdMain.Columns[COL_PATIENT_RESPONSIBILITY_ORIG].VisibleIndex = 0;
        grdMain.Columns[COL_PATIENT_RESPONSIBILITY_ORIG].Visible = false;
        grdMain.Columns[COL_PATIENT_RESPONSIBILITY_ORIG].Title = "orig_patient_responsibility";

        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY_ORIG].VisibleIndex = 0;
        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY_ORIG].Visible = false;
        grdMain.Columns[COL_THIRDPARTY_RESPONSIBILITY_ORIG].Title = "orig_third_party_responsibility";

        grdMain.Columns[COL_TOTAL].VisibleIndex = 6;
        grdMain.Columns[COL_TOTAL].Visible = true;
        grdMain.Columns[COL_TOTAL].Title = "Total";
        grdMain.Columns[COL_TOTAL].Width = 60;
        grdMain.Columns[COL_TOTAL].FormatSpecifier = "c";

        grdMain.Columns[COL_UNITS].VisibleIndex = 7;
        grdMain.Columns[COL_UNITS].Visible = true;
        grdMain.Columns[COL_UNITS].Title = "Units";
        grdMain.Columns[COL_UNITS].Width = 39;
        grdMain.Columns[COL_UNITS].FormatSpecifier = "0.###";

        grdMain.Columns[COL_CHARGE_DATE].VisibleIndex = 8;
        grdMain.Columns[COL_CHARGE_DATE].Visible = true;
        grdMain.Columns[COL_CHARGE_DATE].Title = "Charge Date";
        grdMain.Columns[COL_CHARGE_DATE].Width = 70;
        grdMain.Columns[COL_CHARGE_DATE].FormatSpecifier = "d";

        grdMain.EndInit();

        grdMain.Refresh();
        
        // Removing the handler before adding it keeps a repeated BindGrid call from attaching
        // SelectedRowChange twice.
        grdMain.SelectedRowsChanged -= SelectedRowChange;
        grdMain.SelectedRowsChanged += SelectedRowChange;

        IsLoading = false;

        // When rows exist, the binding's current item becomes CurrentCharge; with no rows,
        // CurrentCharge keeps whatever value it held before.
        if (grdMain.DataRows.Count > 0)
          CurrentCharge = (BillingCharge)CurrentBinding.Current;
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
    }


    private void SelectedRowChange(object sender, EventArgs e)
    {

      // Zero or several selected rows leave no single charge to act on, so CurrentCharge is
      // cleared and the labels are not refilled.
      if (grdMain.SelectedRows.Count != 1)
      { 
        CurrentCharge = null;
        return;
      }
      
      // The selected row is matched back to the Charges list on NaturalId, PatientId and
      // JournalId. FirstOrDefault gives null when no charge matches, and the first match when
      // several do.
      CurrentCharge = Charges.Where(c => c.NaturalId == grdMain.GetFirstSelectedRow().ToDataRow().GetRowCellValue<int>(COL_NATURALID) &&
                                         c.PatientId == grdMain.GetFirstSelectedRow().ToDataRow().GetRowCellValue<int>(COL_PATIENTID) &&
                                         c.JournalId == grdMain.GetFirstSelectedRow().ToDataRow().GetRowCellValue<int>(COL_JOURNALID)).FirstOrDefault();
      
      FillDataLabels();
    }

    private void ClearDetails()
    {
      string callName = "ClearDetails";

      try
      {
        // The two amount boxes go back to zero, and FillDataLabels then refreshes the labels.
        ntxtPatientResponsibility.Text = "$0.00";
        ntxtPayerResponsibility.Text = "$0.00";

        FillDataLabels();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
    }


    private void btnEdit_Click(object sender, EventArgs e)
    {
      string callName = "btnEdit_Click";

      try
      {
        // AllowChange is asked with zeros for most arguments, the charge's NaturalId, the current
        // time and 1M; only on a true result does editing start.
        if (MainSDIForm.AllowChange(0, 0, 0, 0, 0, CurrentCharge.NaturalId, DateTime.Now, 1M, true, false))
        {
          EditRow();
        }
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        // This is an event handler, so errors are shown to the user here instead of being rethrown
        // to the caller.
        Error.Show(nex);
      }
      catch (SqlException sqlex)
      {
        Error.Show(new TortaraException(string.Empty, CLASS_NAME, callName, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException(string.Empty, CLASS_NAME, callName, ex));
      }
    }


    private void EditRow()
    {
      string callName = "EditRow";

      try
      {
        // Editing needs both edit permission on this form's SecurityObjectID and an enabled Edit
        // button, and it does nothing when either is missing.
        if (MainSDIForm.appObject.SecurityAccessCollection.HasEditPermission(1, SecurityObjectID) &&
            btnEdit.Enabled)
        {
          if (CurrentCharge.AllowEdit)
          {
            // Switching to Edit mode before SetButtonState and SetSecurity lets both of them read
            // the new mode when they set the controls.
            currentMode = FormModes.Edit;
            SetButtonState();
            SetSecurity();
          }
          else
          {
            MessageBox.Show("You can not edit this charge because the associated Service Line Policy is not set to Per Charge in Billable Services. ", "Charge Management", MessageBoxButtons.OK, MessageBoxIcon.Warning);
          }
        }
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
    }
 
    private void SaveCharge()
    {
      string callName = "SaveCharge";
      // A local reference is held so the catch block can still restore values on this same charge
      // object.
      var charge = CurrentCharge;
      int RowIndexCounter;

      decimal newPatientResp = default;
      decimal newThirdPartyResp = default;
      decimal origPatientResp = default;
      decimal origThirdPartyResp = default;


      try
      {
        Cursor = Cursors.WaitCursor;

        // The boxes hold per-unit amounts, parsed with currency style so a symbol and group
        // separators are accepted, and each is multiplied by Units. Example: "$12.50" with Units 2
        // gives 25.00.
        newPatientResp = decimal.Parse(ntxtPatientResponsibility.Text, System.Globalization.NumberStyles.Currency) * charge.Units;
        newThirdPartyResp = decimal.Parse(ntxtPayerResponsibility.Text, System.Globalization.NumberStyles.Currency) * charge.Units;
        // Captured before the charge is changed so the TortaraException handler can put the
        // in-memory values back if the save fails.
        origPatientResp = charge.OrigPatientResponsibility;
        origThirdPartyResp = charge.OrigThirdPartyResponsibility;
        
        charge.PatientResponsibility = newPatientResp;
        charge.ThirdPartyResponsibility = newThirdPartyResp;
        // Set before the save, so the charge is sent with them. Total is the sum of the two
        // responsibilities, and Discount is the drop from the original sum. Example: originals
        // 30 + 70 with new values 25 + 60 give Total 85 and Discount 15.
        charge.Total = charge.PatientResponsibility + charge.ThirdPartyResponsibility;
        charge.Discount = charge.OrigPatientResponsibility + charge.OrigThirdPartyResponsibility - charge.Total;
        
        // Task.Run(...).Result blocks the UI thread until the save finishes; a failure inside
        // arrives wrapped in an AggregateException, so it reaches the general Exception handler,
        // not the TortaraException one, and the responsibilities are not restored.
        var res = Task.Run(() => BillingChargesWrapper.SaveCharge(MainSDIForm.Server, charge, MainSDIForm.appObject.UserID)).Result;
        
        // ViewExisting reloads the list after the save, so the grid rows are rebuilt and the saved
        // charge has to be found again by NaturalId.
        ViewExisting();
        
        RowIndexCounter = FindRow(charge.NaturalId);

        // FindRow returns -1 when the reloaded grid no longer holds the charge, and then the
        // selection is left as it is.
        if (RowIndexCounter != -1)
        {
          grdMain.SelectedRows.Clear();

          if (grdMain.DataRows.Count > 0)
            grdMain.SelectedRows.Add(grdMain.DataRows[RowIndexCounter]);
        }
      }
      catch (TortaraException nex)
      {
        charge.PatientResponsibility = origPatientResp;
        charge.ThirdPartyResponsibility = origThirdPartyResp;
        
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
      finally
      {
        // The finally block resets the buttons, security and cursor whether the save succeeded or
        // threw.
        SetButtonState();
        SetSecurity();
        Cursor = Cursors.Default;
      }
    }
 
    private void DeleteCharge()
    {
      string callName = "DeleteCharge";
      int rowIndex = 0;
      int listIndex = 0;
      ReadOnlyDataRowList dataRows = null;

      try
      {
        Cursor = Cursors.WaitCursor;
        
        // The grid's rows are read in their sorted order to record where the current charge sits,
        // so that a row near the same position can be selected after the delete.
        dataRows = grdMain.GetSortedDataRows(false);
        
        foreach (Xceed.Grid.DataRow dataRow in dataRows)
        {
          // A row counts as the current charge only when JournalId, NaturalId, PatientId and
          // BillableServiceId all match. If none matches, listIndex stays 0.
          if (Convert.ToInt32(dataRow.Cells[COL_JOURNALID].Value).Equals(CurrentCharge.JournalId))
            if (Convert.ToInt32(dataRow.Cells[COL_NATURALID].Value).Equals(CurrentCharge.NaturalId))
              if (Convert.ToInt32(dataRow.Cells[COL_PATIENTID].Value).Equals(CurrentCharge.PatientId))
                if (Convert.ToInt32(dataRow.Cells[COL_BILLABLESERVICEID].Value).Equals(CurrentCharge.BillableServiceId))
                {
                  listIndex = rowIndex;
                  break;
                }

          rowIndex++;
        }

        // The server delete runs before the local removal, so if it throws, the binding and the
        // grid keep the charge.
        var res = Task.Run(() => BillingChargesWrapper.DeleteCharge(MainSDIForm.Server, CurrentCharge, MainSDIForm.appObject.UserID)).Result;

        // The first binding item matching the same four keys is removed, which drops its row from
        // the grid without reloading from the server.
        for (int i = 0; i < CurrentBinding.Count; i++)
        {
          if (((BillingCharge)CurrentBinding[i]).JournalId.Equals(CurrentCharge.JournalId))
            if (((BillingCharge)CurrentBinding[i]).NaturalId.Equals(CurrentCharge.NaturalId))
              if (((BillingCharge)CurrentBinding[i]).PatientId.Equals(CurrentCharge.PatientId))
                if (((BillingCharge)CurrentBinding[i]).BillableServiceId.Equals(CurrentCharge.BillableServiceId))
                {
                  CurrentBinding.RemoveAt(i);
                  break;
                }
        }

        // The sorted rows are read again so that listIndex indexes the list as it stands after the
        // removal.
        dataRows = grdMain.GetSortedDataRows(false);
        
        SetButtonState();
        
        // The Generate New button is enabled here beyond what SetButtonState sets, before
        // SetSecurity applies its own rules.
        btnGenerateNew.Enabled = true;
        
        SetSecurity();

        if (grdMain.SelectedRows.Count > 0)
          grdMain.SelectedRows.Clear();

        if (grdMain.DataRows.Count > 0)
        {
          // The index is clamped to the last row, so the row that moved into the deleted one's
          // place is selected. Example: deleting row 4 of 5 leaves 4 rows, and listIndex becomes
          // 3.
          if (listIndex >= grdMain.DataRows.Count)
            listIndex = grdMain.DataRows.Count - 1;

          grdMain.SelectedRows.Add(dataRows[listIndex]);
        }

        // The grid takes focus and scrolls the new selection into view, so the user sees which
        // charge is now current.
        grdMain.Focus();

        if (grdMain.SelectedRows.Count > 0)
          grdMain.SelectedRows[0].BringIntoView();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private void DeleteCharges()
    {
      string callName = "DeleteCharges";

      try
      {
        Cursor = Cursors.WaitCursor;
        
        // The whole Charges list goes to the server in one call, and the data is then reloaded
        // with ViewExisting instead of removing items from the binding one by one.
        var res = Task.Run(() => BillingChargesWrapper.DeleteCharges(MainSDIForm.Server, Charges, MainSDIForm.appObject.UserID)).Result;

        ViewExisting();
        
        SetButtonState();

        btnGenerateNew.Enabled = true;
        SetSecurity();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
      finally
      {
        Cursor = Cursors.Default;
      }
    }

    private bool ValidateDetails()
    {
      return true;
    }
    private void btnClear_Click(object sender, EventArgs e)
    {
      string callName = "btnClear_Click";

      try
      {
        ClearCriteria();

        // CurrentBinding is null until BindGrid has run once. Clearing the BindingSource empties
        // the list it wraps, so Charges is emptied as well.
        if (CurrentBinding != null)
        {
          CurrentBinding.Clear();
        }

        SetButtonState();
        SetSecurity();
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        Error.Show(nex);
      }
      catch (SqlException sqlex)
      {
        Error.Show(new TortaraException(string.Empty, CLASS_NAME, callName, sqlex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException(string.Empty, CLASS_NAME, callName, ex));
      }
    }

    private void ClearCriteria()
    {
      string callName = "ClearCriteria";

      try
      {
        // The data source is detached before Items is cleared, and SelectedIndex -1 leaves the
        // payer box showing no choice.
        cboPayer.DataSource = null;
        cboPayer.Items.Clear();
        cboPayer.SelectedIndex = -1;

        clbServices.DataSource = null;
        clbServices.Items.Clear();

        // DBNull.Value leaves both date pickers empty rather than set to a date.
        dteFromDate.BindableValue = DBNull.Value;
        dteToDate.BindableValue = DBNull.Value;

        txtPatientID.Text = "";
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
    }

    private int FindRow(int NaturalId)
    {
      string callName = "FindRow";

      try
      {
        // The search runs in DataRows order and returns the first row whose NaturalId cell text
        // equals the number's text. Example: 42 matches a cell holding 42, and -1 means no row
        // matched.
        for (int i = 0; i < grdMain.DataRows.Count; ++i)
        {
          if (grdMain.DataRows[i].Cells[COL_NATURALID].Value.ToString().Equals(NaturalId.ToString()))
            return i;
        }

        return -1;
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
    }

    private void ResetLabels()
    {
      string callName = "ResetLabels";

      try
      {
        // Only direct children of pnlDetails are checked, and the exact type test skips any
        // control derived from NLabel.
        foreach (Control control in pnlDetails.Controls)
        {
          // Setting ForeColor to Color.Empty makes the label fall back to its parent's foreground
          // colour, which clears any colour given to it earlier.
          if (control.GetType() == typeof(NLabel))
            control.ForeColor = Color.Empty;
        }
      }
      catch (TortaraException nex)
      {
        nex.CallStack.Push(CLASS_NAME, callName);
        throw nex;
      }
      catch (SqlException sqlex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, sqlex);
      }
      catch (Exception ex)
      {
        throw new TortaraException(string.Empty, CLASS_NAME, callName, ex);
      }
    }
  }
}
