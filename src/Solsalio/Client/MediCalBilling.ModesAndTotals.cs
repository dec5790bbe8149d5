/*
 * Keeps the footer totals and the detail panel of this billing form in step with the grid and the
 * dataset. Whenever grid rows change outside a load, it sums units of service and dollars claimed
 * over every grid row into two labels. It also blanks the detail controls once the grid is empty,
 * and restores detail label colours. Edits to the CID, gender and race controls are written into
 * the row at currentRowNumber in the first table of dsMain. Helper methods wrap errors in
 * TortaraException, add their name to its call stack and rethrow, while the event handlers show
 * errors through Error.Show instead.
 */
using System;


using System.Windows.Forms;
using System.Drawing;
using System.Data ;
using Tortara.Framework.Controls;
using Tortara.Framework.Common ;
using Tortara.Framework.Common.Forms ;
using Tortara.Framework.ExceptionManagement;

using Xceed.Grid;

namespace Solsalio.Client
{
  public partial class MediCalBilling: MethCenteredSDIChildDoc, ISolsalioForm
  {
    /// <summary>
    /// Members take values from 0 in the order listed, so colid is 0 and colcounty_code_id is 1;
    /// inserting or reordering a member shifts every later value.
    /// </summary>
    private enum gridColumns { colid, 
      colcounty_code_id, colservice_mode_id, colprovider_code_id, colprovider_name, colprogram_code_id, 
      colservice_function_code,colclaim_id, colpatient_id, 
      colpatient_name, colpatient_last_name, colpatient_first_initial, colpatient_cid, colpatient_ssn, colpatient_birthdate, colpatient_gender_id, colpatient_race_id, 
      colservice_year, colservice_month_id, colfirst_day, collast_day, coldischarge_reason_id, colunits_of_service, 
      coldollars_claimed, colGoodCause, colduplicate_override, colcounselor_indicator, coldsm_diagnostic_code_id, colchange_ctr, colfull_name, coldisplay_id, 
      colgender_desc }
    private enum mode { noneMode, addMode, editMode, addTempMode, editTempMode, tempMode};


    #region Event Handlers

    private void grdMain_DataRowsChanged(object sender, EventArgs e)
    {
      string strProcName = "grdMain_DataRowsChanged";
      try
      {
        // Row changes made while isLoading is set leave the totals untouched.
        if (!this.isLoading)
        {
          calcTotalDollarsClaimed(); 
          calcTotalUnitsService(); 
        }
      }
      catch (TortaraException neEx)
      {
        // This handler is the top of the call chain, so it adds its name and shows the error here
        // rather than rethrowing it.
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        Error.Show(neEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, SQLex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
      }
    }
    #endregion


    #region Methods

    private void calcTotalUnitsService()
    {
      string strProcName = "calcTotalUnitsService";
      try
      {
        // An empty grid shows a blank label rather than 0.
        if (grdMain.DataRows.Count > 0)
        {
          int intTotalUnitsService = 0;
          foreach (Xceed.Grid.DataRow row in grdMain.DataRows)
          {
            // Each row's cell is converted and added, so cells of 3, 5 and 2 give a label of "8".
            // A null value converts to 0, while DBNull throws InvalidCastException, which is
            // wrapped below.
            intTotalUnitsService += Convert.ToInt32(((CellRow)row).Cells["units_of_service"].Value);
          }
          this.lblTotalUnitsVal.Text = intTotalUnitsService.ToString() ;
        }
        else
          this.lblTotalUnitsVal.Text = "";
      }

      catch (TortaraException neEx)
      {
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        // The rethrow carries this method's name up to the calling handler, which shows the error.
        throw neEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, SQLex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, ex);
      }
    }



    private void calcTotalDollarsClaimed()
    {
      string strProcName = "calcTotalDollarsClaimed";
      try
      {
        if (grdMain.DataRows.Count > 0)
        {
          // The sum is kept as a double and formatted as currency only once, after the loop, so
          // rows of 10.50 and 4.25 show 14.75 in the framework's currency format.
          double dblTotalDollars = 0;
          foreach (Xceed.Grid.DataRow row in grdMain.DataRows)
          {
            dblTotalDollars += Convert.ToDouble(((CellRow)row).Cells["dollars_claimed"].Value);
          }
          this.lblTotalDollarsVal.Text = Tortara.Framework.Common.CommonMethods.FormatCurrencyString(dblTotalDollars);
        }
        else
          this.lblTotalDollarsVal.Text = "";

      }

      catch (TortaraException neEx)
      {
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        throw neEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, SQLex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, ex);
      }
    }

    private void clearDetails()
    {
      const string strProcName = "clearDetails";

      try
      {
        // While any grid row remains, the method changes nothing.
        if (grdMain.DataRows.Count == 0)
        {
          // Clear the controls
            this.txtClaimId.Text = "";
            this.txtPatientId.Text = "";
            // The day spinners go back to 1 and the units spinner to 0, not to blank.
            this.updDaysService1.Value = 1;
            this.updDaysService2.Value = 1;
            this.txtCounselorId.Text = "";
            this.cboDiagnosticCode.SelectedIndex = -1;
            this.txtDollarsClaimed.Text = "";
            this.cboDischarge.SelectedIndex = -1;
            this.cboServiceFunction.SelectedIndex = -1;
            this.updUnitsService.Value = 0;
            this.txtDuplicate.Text = "";
            this.txtGoodCause.Text = "";
            this.txtCID.Text = "";
            this.cboGender.SelectedIndex = -1;
            this.cboRace.SelectedIndex = -1;
            // The grid is empty at this point, so both totals recompute to blank labels.
            this.calcTotalDollarsClaimed();
            this.calcTotalUnitsService();
        }
      }

      catch (TortaraException neEx)
      {
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        throw neEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, SQLex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, ex);
      }
    }

    private void resetLabelColor()
    {
      const string strProcName = "resetLabelColor";

      try
      {
        // Every label in pnlDetails is set back to black, and the invalid-patient warning is
        // hidden.
        Tortara.Framework.Common.Forms.CommonMethods.RestoreLabels(this.pnlDetails, Color.Black);
        this.lblInvalidPatient.Visible = false;
      }

      catch (TortaraException neEx)
      {
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        throw neEx;
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, SQLex);
      }
      catch (Exception ex)
      {
        throw new TortaraException("", CLASS_NAME, strProcName, ex);
      }
    }
    #endregion

    private void lblclaim_id_Click(object sender, EventArgs e)
    {

    }

    private void txtCID_Leave(object sender, EventArgs e)
    {
      const string strProcName = "txtCID_Leave";

      try
      {
        // The text is written only outside loading and viewing/generating, so filling the control
        // from data or viewing a record does not write back into the dataset. An out-of-range
        // currentRowNumber throws from the Rows indexer and is shown by the catch below.
        if (this.isLoading == false && this.isViewingOrGenerating == false)
        {
          this.dsMain.Tables[0].Rows[this.currentRowNumber]["patient_cid"] = this.txtCID.Text;
        }

      }
      catch (TortaraException neEx)
      {
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        Error.Show(neEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, SQLex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
      }
    }

    private void cboGender_SelectedValueChanged(object sender, EventArgs e)
    {
      const string strProcName = "cboGender_SelectedValueChanged";

      try
      {
        // The row-count check keeps a selection change on an empty table from indexing a row that
        // does not exist.
        if (this.isLoading == false && this.isViewingOrGenerating == false && this.dsMain.Tables[0].Rows.Count > 0)
        {
            // A null SelectedValue converts to 0, so clearing the selection stores 0 as the gender
            // id.
            this.dsMain.Tables[0].Rows[this.currentRowNumber]["patient_gender_id"] = Convert.ToInt32(this.cboGender.SelectedValue);
        }
      }
      catch (TortaraException neEx)
      {
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        Error.Show(neEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, SQLex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
      }

    }

    private void cboRace_SelectedValueChanged(object sender, EventArgs e)
    {
      const string strProcName = "cboRace_SelectedValueChanged";

      try
      {
        if (this.isLoading == false && this.isViewingOrGenerating == false && this.dsMain.Tables[0].Rows.Count > 0)
        {
          // As with gender, a null selection is stored as race id 0.
          this.dsMain.Tables[0].Rows[this.currentRowNumber]["patient_race_id"] = Convert.ToInt32(this.cboRace.SelectedValue);
        }
      }
      catch (TortaraException neEx)
      {
        neEx.CallStack.Push(CLASS_NAME, strProcName);
        Error.Show(neEx);
      }
      catch (Microsoft.Data.SqlClient.SqlException SQLex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, SQLex));
      }
      catch (Exception ex)
      {
        Error.Show(new TortaraException("", CLASS_NAME, strProcName, ex));
      }
    }
  }
}
