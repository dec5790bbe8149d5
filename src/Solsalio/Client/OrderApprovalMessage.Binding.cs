/*
 * Loads the order approval form's controls from the first table of dsOrderDetail, choosing which
 * controls to fill by the order type in miOrderType. LoadListsAndCombos assigns ctCodeTables from
 * the application object and fills the combo boxes from code tables. It must run before
 * BindControls, because BindControls selects values in those combos and the CUSTOM case looks up a
 * code through ctCodeTables. Some fields are copied once from fixed rows, and others get WinForms
 * data bindings that follow the table's current row. Methods returning to a caller wrap every
 * exception as a TortaraException, while the two event handlers show the error with Error.Show
 * instead of throwing.
 */
using System;
using Tortara.Framework.Common.Forms;


namespace Solsalio.Client
{
    public partial class OrderApprovalMessage : System.Windows.Forms.Form
	{
        /// <summary>
        /// Copies or binds the order detail into the controls for the current order type. Only the
        /// DOSE_CHANGE case reads past row 0, taking up to four rows, one per panel. Values set
        /// through Text, Value or BindableValue are copied once and do not change if the current
        /// row moves. Values added through DataBindings follow the current row of
        /// dsOrderDetail.Tables[0].
        /// </summary>
        private void BindControls()
        {
            // Used only to name this method in the error call stack and in wrapped exceptions.
            string strMethodName = "BindControls";
            try
            {
                LoadTabControl();

                // An order type that matches no case fills no type-specific controls, so only the
                // reason and recommendations bindings after the switch are applied.
                switch (miOrderType)
                {
                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.TITRATE_DOWN:
                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.TITRATE_UP:
                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.CHANGE_DOSE:
                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.CHANGE_FREQUENCY:
                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.CHANGE_TIME:
                        // Direct assignment rather than a binding, so the combo keeps this
                        // order_type_id even if the current row changes. The selectable ids come
                        // from the ctTitrateUpDownOrders list loaded in LoadListsAndCombos.
                        cboTitrateUpDownType.SelectedValue = dsOrderDetail.Tables[0].Rows[0]["order_type_id"];
                        // Convert.ToDateTime throws on a DBNull date, so a missing
                        // next_processing_date ends up as a wrapped TortaraException from this
                        // method.
                        dteTDProcessDate.Value = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[0]["next_processing_date"]);
                        // misc_info holds ten semicolon-separated fields. Fields 0-7 are four
                        // pairs of change-by and stop-at values, field 8 is the mode flag and
                        // field 9 is the interval. A DBNull misc_info turns into an empty string
                        // through ToString, so the else branch runs.
                        string strMiscInfo = "";
                        strMiscInfo = dsOrderDetail.Tables[0].Rows[0]["misc_info"].ToString();
                        if (strMiscInfo.Length > 0)
                        {
                            chkGenerateSchedule.Checked = true;
                            string[] strMiscData = strMiscInfo.Split(';');
                            if (Convert.ToDouble(strMiscData[0]) > 0)
                            {
                                txtChangeBy1.Text = strMiscData[0];
                                txtStopDoseAt1.Text = strMiscData[1];
                            }
                            if (Convert.ToDouble(strMiscData[2]) > 0)
                            {
                                txtChangeBy2.Text = strMiscData[2];
                                txtStopDoseAt2.Text = strMiscData[3];
                            }
                            if (Convert.ToDouble(strMiscData[4]) > 0)
                            {
                                txtChangeBy3.Text = strMiscData[4];
                                txtStopDoseAt3.Text = strMiscData[5];
                            }
                            if (Convert.ToDouble(strMiscData[6]) > 0)
                            {
                                txtChangeBy4.Text = strMiscData[6];
                                txtStopDoseAt4.Text = strMiscData[7];
                            }
                            // Needs all ten fields: a shorter list throws IndexOutOfRangeException
                            // here or in an earlier pair, and the outer catch wraps it. Continuing
                            // the example above, the interval box gets "7".
                            txtFixedInterval.Text = strMiscData[9];
                            // Only the exact text "0" selects fixed amount. Any other value in
                            // field 8, such as "1" or " 0", selects fixed percentage.
                            optFixedAmount.Checked = (strMiscData[8] == "0") ? true : false;
                            // Sets the second option from the first, so exactly one of the two
                            // option buttons ends up checked.
                            optFixedPercentage.Checked = !optFixedAmount.Checked;
                        }
                        else
                        {
                            // Only the checkbox is reset. The change-by, stop-at and interval
                            // boxes keep their earlier text.
                            chkGenerateSchedule.Checked = false;
                        }
                        // Clear comes before Add because WinForms throws when a second binding
                        // targets the same control property. The same pair is bound again after
                        // the switch.
                        txtReason.DataBindings.Clear();
                        txtReason.DataBindings.Add("Text", dsOrderDetail.Tables[0], "reason");
                        txtRecommendations.DataBindings.Clear();
                        txtRecommendations.DataBindings.Add("Text", dsOrderDetail.Tables[0], "recommendations");
                        break;

                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DOSE_CHANGE:
                        // The row count decides how many of the four DC panels are filled, and
                        // each case repeats the previous one plus one more row. Example: three
                        // rows fill DC1 to DC3 and leave DC4 unchanged. Zero rows, or more than
                        // four, match no case and leave every DC panel unchanged.
                        switch (dsOrderDetail.Tables[0].Rows.Count)
                        {
                            case 1:
                                // Copied rather than bound, so each panel stays tied to its own
                                // row index whatever the current position is. A DBNull
                                // processing_date makes Convert.ToDateTime throw, and the outer
                                // catch wraps it.
                                dteDC1ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[0]["processing_date"]);
                                txtDC1NewDose1.Text = dsOrderDetail.Tables[0].Rows[0]["dose1_amount"].ToString();
                                txtDC1NewDose2.Text = dsOrderDetail.Tables[0].Rows[0]["dose2_amount"].ToString();
                                txtDC1NewDose3.Text = dsOrderDetail.Tables[0].Rows[0]["dose3_amount"].ToString();
                                txtDC1NewDose4.Text = dsOrderDetail.Tables[0].Rows[0]["dose4_amount"].ToString();
                                break;
                            case 2:
                                dteDC1ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[0]["processing_date"]);
                                txtDC1NewDose1.Text = dsOrderDetail.Tables[0].Rows[0]["dose1_amount"].ToString();
                                txtDC1NewDose2.Text = dsOrderDetail.Tables[0].Rows[0]["dose2_amount"].ToString();
                                txtDC1NewDose3.Text = dsOrderDetail.Tables[0].Rows[0]["dose3_amount"].ToString();
                                txtDC1NewDose4.Text = dsOrderDetail.Tables[0].Rows[0]["dose4_amount"].ToString();
                                dteDC2ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[1]["processing_date"]);
                                txtDC2NewDose1.Text = dsOrderDetail.Tables[0].Rows[1]["dose1_amount"].ToString();
                                txtDC2NewDose2.Text = dsOrderDetail.Tables[0].Rows[1]["dose2_amount"].ToString();
                                txtDC2NewDose3.Text = dsOrderDetail.Tables[0].Rows[1]["dose3_amount"].ToString();
                                txtDC2NewDose4.Text = dsOrderDetail.Tables[0].Rows[1]["dose4_amount"].ToString();
                                break;
                            case 3:
                                dteDC1ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[0]["processing_date"]);
                                txtDC1NewDose1.Text = dsOrderDetail.Tables[0].Rows[0]["dose1_amount"].ToString();
                                txtDC1NewDose2.Text = dsOrderDetail.Tables[0].Rows[0]["dose2_amount"].ToString();
                                txtDC1NewDose3.Text = dsOrderDetail.Tables[0].Rows[0]["dose3_amount"].ToString();
                                txtDC1NewDose4.Text = dsOrderDetail.Tables[0].Rows[0]["dose4_amount"].ToString();
                                dteDC2ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[1]["processing_date"]);
                                txtDC2NewDose1.Text = dsOrderDetail.Tables[0].Rows[1]["dose1_amount"].ToString();
                                txtDC2NewDose2.Text = dsOrderDetail.Tables[0].Rows[1]["dose2_amount"].ToString();
                                txtDC2NewDose3.Text = dsOrderDetail.Tables[0].Rows[1]["dose3_amount"].ToString();
                                txtDC2NewDose4.Text = dsOrderDetail.Tables[0].Rows[1]["dose4_amount"].ToString();
                                dteDC3ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[2]["processing_date"]);
                                txtDC3NewDose1.Text = dsOrderDetail.Tables[0].Rows[2]["dose1_amount"].ToString();
                                txtDC3NewDose2.Text = dsOrderDetail.Tables[0].Rows[2]["dose2_amount"].ToString();
                                txtDC3NewDose3.Text = dsOrderDetail.Tables[0].Rows[2]["dose3_amount"].ToString();
                                txtDC3NewDose4.Text = dsOrderDetail.Tables[0].Rows[2]["dose4_amount"].ToString();
                                break;
                            case 4:
                                dteDC1ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[0]["processing_date"]);
                                txtDC1NewDose1.Text = dsOrderDetail.Tables[0].Rows[0]["dose1_amount"].ToString();
                                txtDC1NewDose2.Text = dsOrderDetail.Tables[0].Rows[0]["dose2_amount"].ToString();
                                txtDC1NewDose3.Text = dsOrderDetail.Tables[0].Rows[0]["dose3_amount"].ToString();
                                txtDC1NewDose4.Text = dsOrderDetail.Tables[0].Rows[0]["dose4_amount"].ToString();
                                dteDC2ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[1]["processing_date"]);
                                txtDC2NewDose1.Text = dsOrderDetail.Tables[0].Rows[1]["dose1_amount"].ToString();
                                txtDC2NewDose2.Text = dsOrderDetail.Tables[0].Rows[1]["dose2_amount"].ToString();
                                txtDC2NewDose3.Text = dsOrderDetail.Tables[0].Rows[1]["dose3_amount"].ToString();
                                txtDC2NewDose4.Text = dsOrderDetail.Tables[0].Rows[1]["dose4_amount"].ToString();
                                dteDC3ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[2]["processing_date"]);
                                txtDC3NewDose1.Text = dsOrderDetail.Tables[0].Rows[2]["dose1_amount"].ToString();
                                txtDC3NewDose2.Text = dsOrderDetail.Tables[0].Rows[2]["dose2_amount"].ToString();
                                txtDC3NewDose3.Text = dsOrderDetail.Tables[0].Rows[2]["dose3_amount"].ToString();
                                txtDC3NewDose4.Text = dsOrderDetail.Tables[0].Rows[2]["dose4_amount"].ToString();
                                dteDC4ProcessDate.BindableValue = Convert.ToDateTime(dsOrderDetail.Tables[0].Rows[3]["processing_date"]);
                                txtDC4NewDose1.Text = dsOrderDetail.Tables[0].Rows[3]["dose1_amount"].ToString();
                                txtDC4NewDose2.Text = dsOrderDetail.Tables[0].Rows[3]["dose2_amount"].ToString();
                                txtDC4NewDose3.Text = dsOrderDetail.Tables[0].Rows[3]["dose3_amount"].ToString();
                                txtDC4NewDose4.Text = dsOrderDetail.Tables[0].Rows[3]["dose4_amount"].ToString();
                                break;
                        }
                        // The entry doses are bound, not copied, so they show the current row's
                        // values, unlike the per-row DC panels above.
                        txt1.DataBindings.Clear();
                        txt1.DataBindings.Add("Text", dsOrderDetail.Tables[0], "entry_dose1_amount");
                        txt2.DataBindings.Clear();
                        txt2.DataBindings.Add("Text", dsOrderDetail.Tables[0], "entry_dose2_amount");
                        txt3.DataBindings.Clear();
                        txt3.DataBindings.Add("Text", dsOrderDetail.Tables[0], "entry_dose3_amount");
                        txt4.DataBindings.Clear();
                        txt4.DataBindings.Add("Text", dsOrderDetail.Tables[0], "entry_dose4_amount");
                        txtReason.DataBindings.Clear();
                        txtReason.DataBindings.Add("Text", dsOrderDetail.Tables[0], "reason");
                        txtRecommendations.DataBindings.Clear();
                        txtRecommendations.DataBindings.Add("Text", dsOrderDetail.Tables[0], "recommendations");
                        // Runs only for DOSE_CHANGE, after the DC panels and the entry bindings
                        // have been set.
                        CheckDoseChangeIsToday();
                        break;

                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.CUSTOM:
                        dteCustomProcessDate.DataBindings.Clear();
                        // Binds to the control's BindableValue property, which is also used
                        // elsewhere to take row values directly.
                        dteCustomProcessDate.DataBindings.Add("BindableValue", dsOrderDetail.Tables[0], "next_processing_date");
                        dteCustomExpiryDate.DataBindings.Clear();
                        // For CUSTOM orders the expiry date is bound to misc_info, the same column
                        // that holds the semicolon list for the titration types.
                        dteCustomExpiryDate.DataBindings.Add("BindableValue", dsOrderDetail.Tables[0], "misc_info");
                        txtSummary.DataBindings.Clear();
                        txtSummary.DataBindings.Add("Text", dsOrderDetail.Tables[0], "reason");
                        // The same code type is passed again to GetCodeIDFromDesc below.
                        ctCodeTables.codeType = 34;
                        string strSelectString = "";
                        // Relies on the reason text already being in txtSummary from the binding
                        // just added. Empty text skips the lookup.
                        if (txtSummary.Text.Length > 0)
                        {
                            // Any failure in the lookup is swallowed, so strSelectString stays
                            // empty and the first preselected order is chosen instead.
                            try
                            {
                                int intCodeId = ctCodeTables.GetCodeIDFromDesc(txtSummary.Text, 34);
                                strSelectString = intCodeId.ToString();
                            }
                            catch (Exception)
                            {
                            }
                        }
                        if (strSelectString.Length > 0)
                        {
                            // The id goes through its string form and back. The string's length
                            // doubles as the "lookup succeeded" flag.
                            cboPreselectedOrders.SelectedValue = int.Parse(strSelectString);
                        }
                        else
                        {
                            // Runs for an empty summary or a failed lookup. If the combo has no
                            // items, this throws and the outer catch wraps the error.
                            cboPreselectedOrders.SelectedIndex = 0;
                        }
                        chkDisplayDaily.DataBindings.Clear();
                        // The Binding object is kept so a Format handler can be attached. Checked
                        // needs a bool, and FormatHandler turns a DBNull display_daily into false
                        // before it reaches the checkbox.
                        System.Windows.Forms.Binding bndDisplayDaily = chkDisplayDaily.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "display_daily");
                        bndDisplayDaily.Format += new System.Windows.Forms.ConvertEventHandler(FormatHandler);
                        break;

                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DOSE_TYPE_CHANGE:
                        cboNewDrugType.DataBindings.Clear();
                        cboNewDrugType.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "new_drug_type_id");
                        cboNewDoseType.DataBindings.Clear();
                        cboNewDoseType.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "new_dose_type_id");
                        dteDoseTypeProcessDate.DataBindings.Clear();
                        dteDoseTypeProcessDate.DataBindings.Add("BindableValue", dsOrderDetail.Tables[0], "next_processing_date");
                         // Besides the binding, the date is set directly from currentRowView when
                         // that view exists and holds a non-null next_processing_date. Otherwise
                         // only the binding supplies the value.
                         if (currentRowView != null && currentRowView["next_processing_date"] != DBNull.Value)
                            {
                                dteDoseTypeProcessDate.BindableValue = currentRowView["next_processing_date"];
                            }
                        txtCurrentDrugType.DataBindings.Clear();
                        txtCurrentDrugType.DataBindings.Add("Text", dsOrderDetail.Tables[0], "entry_drug_type_desc");
                        txtCurrentDoseType.DataBindings.Clear();
                        txtCurrentDoseType.DataBindings.Add("Text", dsOrderDetail.Tables[0], "entry_dose_type_desc");
                        break;

                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.PHASE_CHANGE:
                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DEFINED_CHANGE:
                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.DEFINED_DAYS_CHANGE:
                        // The three types share one panel. Each control is bound, so all of them
                        // follow the current row.
                        dtePhaseChangeProcessDate.DataBindings.Clear();
                        dtePhaseChangeProcessDate.DataBindings.Add("BindableValue", dsOrderDetail.Tables[0], "next_processing_date");
                        txtDoseFrequency.DataBindings.Clear();
                        txtDoseFrequency.DataBindings.Add("Text", dsOrderDetail.Tables[0], "xx_days");
                        txtCurrentPhase.DataBindings.Clear();
                        txtCurrentPhase.DataBindings.Add("Text", dsOrderDetail.Tables[0], "entry_phase_type_desc");
                        cboPhaseType.DataBindings.Clear();
                        cboPhaseType.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "new_phase_type_id");
                        cboScheduleType.DataBindings.Clear();
                        cboScheduleType.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "schedule_type_id");
                        // The seven weekday combos are filled from the ctDrugTypes list, so each
                        // bound id must be one of those drug types to show a selection.
                        cboSunday.DataBindings.Clear();
                        cboSunday.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "sunday_drug_type_id");
                        cboMonday.DataBindings.Clear();
                        cboMonday.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "monday_drug_type_id");
                        cboTuesday.DataBindings.Clear();
                        cboTuesday.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "tuesday_drug_type_id");
                        cboWednesday.DataBindings.Clear();
                        cboWednesday.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "wednesday_drug_type_id");
                        cboThursday.DataBindings.Clear();
                        cboThursday.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "thursday_drug_type_id");
                        cboFriday.DataBindings.Clear();
                        cboFriday.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "friday_drug_type_id");
                        cboSaturday.DataBindings.Clear();
                        cboSaturday.DataBindings.Add("SelectedValue", dsOrderDetail.Tables[0], "saturday_drug_type_id");
                        // The dd_ columns are bound to Checked with no Format handler, unlike
                        // display_daily in the CUSTOM case.
                        chkSunday.DataBindings.Clear();
                        chkSunday.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "dd_sunday");
                        chkMonday.DataBindings.Clear();
                        chkMonday.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "dd_monday");
                        chkTuesday.DataBindings.Clear();
                        chkTuesday.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "dd_tuesday");
                        chkWednesday.DataBindings.Clear();
                        chkWednesday.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "dd_wednesday");
                        chkThursday.DataBindings.Clear();
                        chkThursday.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "dd_thursday");
                        chkFriday.DataBindings.Clear();
                        chkFriday.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "dd_friday");
                        chkSaturday.DataBindings.Clear();
                        chkSaturday.DataBindings.Add("Checked", dsOrderDetail.Tables[0], "dd_saturday");
                        break;

                    case Tortara.Framework.WebAPI.Pharmacy.Shared.OrderTypes.TAKE_OUTS:
                        dteProcessDate.DataBindings.Clear();
                        dteProcessDate.DataBindings.Add("BindableValue", dsOrderDetail.Tables[0], "next_processing_date");
                        txtTotalTakeouts.DataBindings.Clear();
                        txtTotalTakeouts.DataBindings.Add("Text", dsOrderDetail.Tables[0], "total_takeouts");
                        txtSpecialTakeouts.DataBindings.Clear();
                        txtSpecialTakeouts.DataBindings.Add("Text", dsOrderDetail.Tables[0], "special_takeouts");
                        txtReturnDate.DataBindings.Clear();
                        // Formatting is enabled with DataSourceUpdateMode.Never, so edits in this
                        // box are never written back to scheduled_return_date. A null date shows
                        // as an empty string, and other dates use the current culture's short date
                        // pattern.
                        txtReturnDate.DataBindings.Add("Text", dsOrderDetail.Tables[0], "scheduled_return_date", true, System.Windows.Forms.DataSourceUpdateMode.Never, "", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);
                        txtVerification.DataBindings.Clear();
                        txtVerification.DataBindings.Add("Text", dsOrderDetail.Tables[0], "verification");
                        break;
                }
                // Runs for every order type, including ones that matched no case. This binding
                // replaces any made inside the switch, so these two boxes always end up bound to
                // row data.
                txtReason.DataBindings.Clear();
                txtReason.DataBindings.Add("Text", dsOrderDetail.Tables[0], "reason");
                txtRecommendations.DataBindings.Clear();
                txtRecommendations.DataBindings.Add("Text", dsOrderDetail.Tables[0], "recommendations");

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                // An exception already of the framework type is rethrown after this class and
                // method are added to its call stack, so the stack builds up as it passes back
                // through each caller.
                objTortaraException.CallStack.Push(CLASS_NAME, strMethodName);
                throw objTortaraException;
            }
            catch (Microsoft.Data.SqlClient.SqlException objSqlException)
            {
                // Database and other errors are wrapped so callers only need to handle
                // TortaraException.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objSqlException);
            }
            catch (Exception objException)
            {
                // Anything else is wrapped with this class and method name, so callers receive
                // only TortaraException from this method.
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objException);
            }
        }

        /// <summary>
        /// Fills the code-table combo boxes and stores the shared code tables in ctCodeTables for
        /// later use by BindControls. Each combo gets a new empty item collection together with a
        /// code-table type from CodeTableTypes. The weekday and new-drug-type combos all use the
        /// ctDrugTypes list.
        /// </summary>
        private void LoadListsAndCombos()
        {
            // Unlike the other methods in this file, this name includes the parentheses, and that
            // text appears in the call stack as written.
            string strMethodName = "LoadListsAndCombos()";
            try
            {
                // The cast requires appObject to be a Tortara.Framework.Common.Forms.App. Any
                // other type throws InvalidCastException, which is wrapped below. BindControls'
                // CUSTOM case calls GetCodeIDFromDesc on this same object.
                ctCodeTables = ((Tortara.Framework.Common.Forms.App)MainSDIForm.appObject).CodeTables;
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboPreselectedOrders, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPreselectedOrders);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboPhaseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPhaseTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboScheduleType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDosingScheduleTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboTitrateUpDownType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctTitrateUpDownOrders);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboNewDrugType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboNewDoseType, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDoseTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboSunday, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboMonday, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboTuesday, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboWednesday, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboThursday, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboFriday, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboSaturday, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDrugTypes);
                // The status and order-type combos pass two extra flags, false and true, that the
                // other combos leave out.
                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboStatus, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctOrderStatuses, false, true);

                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboOrder, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctOrderTypes, false, true);

                ctCodeTables.BindComboBox(new Tortara.Framework.Common.CodeTableItemCollection(), cboStatus, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctOrderStatuses, false, true);

                // The initial selections are set only after both lists have been bound, so the
                // value 0 is matched against the loaded items. These two are set through the inner
                // ComboBox property rather than on the control itself.
                cboStatus.ComboBox.SelectedValue = 0;
                cboOrder.ComboBox.SelectedValue = 0;

            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                // Same framework rethrow pattern as in BindControls, with this method's name
                // pushed onto the call stack.
                objTortaraException.CallStack.Push(CLASS_NAME, strMethodName);
                throw objTortaraException;
            }
            catch (Microsoft.Data.SqlClient.SqlException objSqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objSqlException);
            }
            catch (Exception objException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objException);
            }
        }

        /// <summary>
        /// Format handler for the display_daily binding added in the CUSTOM case of BindControls.
        /// It changes only DBNull, into false. Any other value reaches chkDisplayDaily unchanged.
        /// As an event handler it shows errors through Error.Show rather than throwing them back
        /// into the binding machinery.
        /// </summary>
        private void FormatHandler(object sender, System.Windows.Forms.ConvertEventArgs e)
        {
            string strMethodName = "FormatHandler";
            try
            {
                // Compares against DBNull.Value, so a plain null is passed through unchanged.
                if (e.Value == DBNull.Value)
                {
                    e.Value = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                objTortaraException.CallStack.Push(CLASS_NAME, strMethodName);
                // The error is shown to the user and not rethrown, so formatting continues with
                // whatever value e.Value holds.
                Tortara.Framework.Common.Error.Show(objTortaraException);
            }
            catch (Microsoft.Data.SqlClient.SqlException objSqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objSqlException));
            }
            catch (Exception objException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objException));
            }
        }

        /// <summary>
        /// Closes the form. Errors raised while closing are shown to the user, not thrown, since
        /// there is no caller to catch them.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            string strMethodName = "btnClose_Click";
            try
            {
                this.Close();
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                // Adds this handler to the call stack before the error is shown.
                objTortaraException.CallStack.Push(CLASS_NAME, strMethodName);
                Tortara.Framework.Common.Error.Show(objTortaraException);
            }
            catch (Microsoft.Data.SqlClient.SqlException objSqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objSqlException));
            }
            catch (Exception objException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException(string.Empty, CLASS_NAME, strMethodName, objException));
            }
        }
    }
}
