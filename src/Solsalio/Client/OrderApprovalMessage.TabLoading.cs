/*
 * Shows only the detail tab that fits the current order type, resets some of that tab's controls,
 * and colours dose-change groups whose process date is today. LoadTabControl clears the tab
 * control, adds at most one page chosen by miOrderType, then enables the tab control and passes it
 * to CommonMethods.LockControls. CheckDoseChangeIsToday compares up to four process dates with
 * MainSDIForm.CurrentDate, and only on the pending-order processing screen. In both methods a
 * TortaraException gets this method pushed onto its call stack, and any other exception is wrapped
 * in a new TortaraException.
 */
using System;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Pharmacy.Shared;
using Janus.Windows.GridEX;
using Solsalio.Integration;
using Solsalio.Common.Forms;
using Solsalio.Common;
using Solsalio.Integration.Forms;
using Microsoft.Web.WebView2.WinForms;
using Tortara.Framework.Biometrics;
using Tortara.Framework.Remote.Shared;

namespace Solsalio.Client;

public partial class OrderApprovalMessage : Form, IDisposable
{
    private void LoadTabControl()
    {
        const string CURRENT_METHOD = "LoadTabControl";

        try
        {
            // Clearing first means repeated calls never stack pages, so only the page for the
            // current order type is present.
            tabDetails!.TabPages.Clear();
            switch (miOrderType)
            {
                case OrderTypes.CustomOrder:
                    tabDetails!.TabPages.Add(tabCustom);
                    break;
                // These five order types share the titrate/detox page, and its interval-schedule
                // and change-dose groups are disabled for them.
                case OrderTypes.D:
                case OrderTypes.L:
                case OrderTypes.WeanOff:
                case OrderTypes.U:
                case OrderTypes.O:
                    grpIntervalSchedule!.Enabled = grpChangeDoseBy!.Enabled = false;
                    tabDetails!.TabPages.Add(tabTitrateDetox);
                    cboTitrateUpDownType!.SelectedIndex = -1; //NoProofRead flag to indicate blank value has been set
                    break;
                case OrderTypes.DoseChange:
                    tabDetails!.TabPages.Add(tabDoseChange);
                    break;
                case OrderTypes.DoseTypeChange:
                    tabDetails!.TabPages.Add(tabDoseTypeChange);
                    break;
                // For these three order types the schedule-type combo is enabled and made
                // required, and the phase group is enabled, before the phase-change page is added.
                case OrderTypes.DDBR:
                case OrderTypes.DoseReduction:
                case OrderTypes.DoseIncrement:
                    cboScheduleType!.Enabled = true;
                    cboScheduleType.Required = true;
                    grpPhase!.Enabled = true;
                    tabDetails!.TabPages.Add(tabPhaseChange);
                    cboScheduleType!.SelectedIndex = -1; //NoProofRead flag to indicate blank value has been set
                    // The chained assignment sets all seven weekday combos to no selection in one
                    // statement.
                    cboSunday!.SelectedIndex = cboMonday!.SelectedIndex = cboTuesday!.SelectedIndex =
                        cboWednesday!.SelectedIndex = cboThursday!.SelectedIndex = cboFriday!.SelectedIndex =
                            cboSaturday!.SelectedIndex = -1; //NoProofRead flag to indicate blank value has been set
                    break;
                case OrderTypes.SpecialTakeout:
                    tabDetails!.TabPages.Add(tabSpecialTakeouts);
                    // An order type not listed in the switch adds no page, so the tab control is
                    // left empty but is still enabled and locked below.
                    break;
            }

            tabDetails.Enabled = true;
            // LockControls runs after the switch on the whole tab control, so it covers whichever
            // page was added.
            CommonMethods.LockControls(tabDetails!, true);
        }
        catch (TortaraException exc)
        {
            // The exception is rethrown with this method recorded on its call stack rather than
            // wrapped a second time.
            exc.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw exc;
        }
        catch (SqlException exc)
        {
            // SqlException and every other exception are wrapped the same way, with an empty
            // message and this class and method names.
            throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, exc);
        }
        catch (Exception exc)
        {
            throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, exc);
        }
    }

    private void CheckDoseChangeIsToday()
    {
        const string CURRENT_METHOD = "CheckDoseChangeIsToday()";

        try
        {
            // Only the date parts are compared, so a process value that carries a time of day
            // still matches when its day equals the current day.
            var currentDate = MainSDIForm.CurrentDate!.Date;
            // In any other screen mode the group colours are left unchanged.
            if (miOrderMode == MethEnumerators.OrderScreenTypes.ProcessPendingOrders)
            {
                // A DBNull process date skips its group, which keeps whatever colour it had
                // before.
                if (dteDC1ProcessDate!.BindableValue != DBNull.Value)
                {
                    // Firebrick marks a dose change due today and black marks any other date;
                    // slots 2 to 4 repeat this check with their own controls.
                    if (Convert.ToDateTime(dteDC1ProcessDate!.BindableValue).Date == currentDate)
                        grpDoseChange1!.ForeColor = Color.Firebrick;
                    else
                        grpDoseChange1!.ForeColor = Color.Black;
                }

                if (dteDC2ProcessDate!.BindableValue != DBNull.Value)
                {
                    if (Convert.ToDateTime(dteDC2ProcessDate!.BindableValue).Date == currentDate)
                        grpDoseChange2!.ForeColor = Color.Firebrick;
                    else
                        grpDoseChange2!.ForeColor = Color.Black;
                }

                if (dteDC3ProcessDate!.BindableValue != DBNull.Value)
                {
                    if (Convert.ToDateTime(dteDC3ProcessDate!.BindableValue).Date == currentDate)
                        grpDoseChange3!.ForeColor = Color.Firebrick;
                    else
                        grpDoseChange3!.ForeColor = Color.Black;
                }

                if (dteDC4ProcessDate!.BindableValue != DBNull.Value)
                {
                    if (Convert.ToDateTime(dteDC4ProcessDate!.BindableValue).Date == currentDate)
                        grpDoseChange4!.ForeColor = Color.Firebrick;
                    else
                        grpDoseChange4!.ForeColor = Color.Black;
                }
            }
        }
        catch (TortaraException exc)
        {
            exc.CallStack.Push(CLASS_NAME, CURRENT_METHOD);
            throw exc;
        }
        catch (SqlException exc)
        {
            throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, exc);
        }
        catch (Exception exc)
        {
            throw new TortaraException("", CLASS_NAME, CURRENT_METHOD, exc);
        }
    }
}
