/*
 * Switches the titrate/detox form between fixed-schedule and custom-schedule editing when the
 * schedule-type combo box selection changes. It reads shared form state (bIsLoading,
 * iTitrateDetoxValue, MainSDIForm.CurrentPatientID) to decide which window it is in. It maps the
 * selected value through CheckTitrateType, then enables one schedule group, disables the other,
 * and sets the radio buttons and the delete button to match. All exceptions are reported through
 * Error.Show and none are rethrown.
 */
using System;
using System.ComponentModel;
using Microsoft.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.AspNetCore.Http.Connections;
using Solsalio.Client.Pump;
using Solsalio.Common;
using Solsalio.Common.Forms;
using Solsalio.Controls;
using Solsalio.Integration;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.Controls.NBarcode;
using Tortara.Framework.Controls.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Xceed.Grid;
using Xceed.SmartUI.Export;
using Janus.Windows.GridEX.EditControls;

namespace Solsalio.Client
{
    public partial class TitrateDetox : MethCenteredSDIChildDoc, ISolsalioForm
    {
        /*************************************************************************
           *	Function Name:TitrateUpDownSelectedIndexChange
           *	Return Value: None
           *	Parameters:   None
           *	Description:  Perform necessary action based on change in the
           *                combobox selection
           ************************************************************************/

        private void TitrateUpDownSelectedIndexChange()
        {
            // Passed with CLASS_NAME into each error record built in the catch blocks.
            string FUNCTION_NAME = "TitrateUpDownSelectedIndexChange()";
            try
            {
                // Nothing happens while bIsLoading is set, so selection changes made while the
                // form fills its controls leave the schedule controls untouched.
                if (!bIsLoading)
                {
                    // The patient window needs a selection, a patient ID above zero and one of
                    // three statuses. A zero patient ID with these statuses goes to the
                    // LockControls branch unless the status is the template one.
                    if (cboTitrateUpDownType.SelectedIndex > -1 && MainSDIForm.CurrentPatientID > 0
                        && (iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuFinancialDetox || iTitrateDetoxValue == (int)TitrateDetoxStatus.enuReverseFinancialDetox)) //TitrateWindow
                    {
                        // SelectedValue is converted through its string form, so a non-numeric
                        // value throws and is reported by the generic catch.
                        int iTempTitrateType = CheckTitrateType(Convert.ToInt32(cboTitrateUpDownType.SelectedValue.ToString()));

                        if (iTempTitrateType == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuTitrateUp || iTempTitrateType == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuTitrateDown)
                        {
                            // In fixed mode the fixed group is enabled and the custom group
                            // disabled, and the custom radio button is unchecked and disabled so
                            // the user cannot switch back by hand.
                            grpFixedSchedule.Enabled = true;
                            grpCustomSchedule.Enabled = false;

                            radFixedSchedule.Checked = true;
                            radFixedSchedule.Enabled = true;
                            radCustomSchedule.Checked = false;
                            radCustomSchedule.Enabled = false;

                            // Each switch into fixed mode resets the amount option to fixed
                            // amount.
                            radFixedAmount.Checked = true;

                            // The delete button is hidden and disabled in fixed mode.
                            btnDelete.Visible = false;
                            btnDelete.Enabled = false;

                            // Recalculated after the controls are set, so it sees the
                            // fixed-schedule state.
                            CalcTitrateDaysRemaining();


                        }
                        else if (iTempTitrateType == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuCustom)
                        {
                            // Custom mode mirrors the fixed branch with the two groups and radio
                            // buttons swapped.
                            grpCustomSchedule.Enabled = true;
                            grpFixedSchedule.Enabled = false;

                            radCustomSchedule.Checked = true;
                            radCustomSchedule.Enabled = true;
                            radFixedSchedule.Checked = false;
                            radFixedSchedule.Enabled = false;

                            btnDelete.Visible = true;
                            btnDelete.Enabled = false;

                        }
                        else
                        {
                            // Any other type leaves the controls as they were and only shows the
                            // error.
                            MessageBox.Show("There was an error with this schedule type. Please reselect the schedule type to create a new schedule", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }

                    else if (cboTitrateUpDownType.SelectedIndex > -1 && iTitrateDetoxValue == (int)TitrateDetoxStatus.enuTitrateDetoxTemplate) //UpDownWindow
                    {
                        // The template window does not check the patient ID, so templates can be
                        // edited with no patient loaded.
                        int iTempUpDownType = CheckTitrateType(Convert.ToInt32(cboTitrateUpDownType.SelectedValue.ToString()));
                        if (iTempUpDownType == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuTitrateUp || iTempUpDownType == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuTitrateDown)
                        {
                            grpFixedSchedule.Enabled = true;
                            grpCustomSchedule.Enabled = false;

                            radFixedSchedule.Checked = true;
                            radFixedSchedule.Enabled = true;
                            radCustomSchedule.Checked = false;
                            radCustomSchedule.Enabled = false;

                            radFixedAmount.Checked = true;

                            btnDelete.Visible = false;
                            btnDelete.Enabled = false;
                            CalcTitrateDaysRemaining();

                        }
                        else if (iTempUpDownType == (int)Tortara.Framework.WebAPI.Pharmacy.Shared.TitrateDetoxTypes.enuCustom)
                        {
                            grpCustomSchedule.Enabled = true;
                            grpFixedSchedule.Enabled = false;

                            radCustomSchedule.Checked = true;
                            radCustomSchedule.Enabled = true;
                            radFixedSchedule.Checked = false;
                            radFixedSchedule.Enabled = false;

                            btnDelete.Visible = true;
                            // Here delete is enabled as soon as custom mode is chosen.
                            btnDelete.Enabled = true;

                        }
                        else
                        {
                            MessageBox.Show("There was an error with this schedule type. Please reselect the schedule type to create a new schedule", "Titrate/Detox", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        // Reached with no selection, or with no patient in the patient window, or
                        // with a status outside the four handled ones.
                        LockControls(true);
                    }
                }
            }
            catch (TortaraException exc)
            {
                // An existing TortaraException gets this method pushed onto its call stack before
                // display.
                exc.CallStack.Push(CLASS_NAME, FUNCTION_NAME);
                Error.Show(exc);
            }
            catch (SqlException exc)
            {
                // SqlException and other exceptions are wrapped with an empty message and shown
                // the same way.
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, exc));
            }
            catch (Exception exc)
            {
                Error.Show(new TortaraException(string.Empty, CLASS_NAME, FUNCTION_NAME, exc));
            }
        }


    }
}
