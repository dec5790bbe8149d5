/*
 * Loads and shows the selected patient's details on the daily activities form: patient info,
 * dosing schedule, balances, photo and the pending orders grid all come from remote data calls
 * made on the UI thread. The mbRefresh flags are the shared state that ties the methods together.
 * RowChange sets every flag when the patient changes, and each loader clears its own flag once it
 * has finished, so a tab reloads only after a row change. CheckForFlags fetches the patient's
 * flags and scheduled event items, may add a birthday flag through AddTempFlag, and opens the flag
 * messages dialog. Binding_Format and Binding_Parse convert the balance bindings between decimal
 * values and currency text.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Data.SqlClient;
using System.Drawing;
using System.Threading.Tasks;
using Tortara.Framework.Common;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using static Tortara.Framework.WebAPI.Core.Shared.Structures;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Flags;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Notifications.Scheduler;
using Solsalio.Common;
using System.Resources;
using Xceed.Grid;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Enumerators = Tortara.Framework.Remote.Shared.Enumerators;

namespace Solsalio.Client
{
    public partial class DailyActivities : MethCenteredSDIChildDoc, ISolsalioForm
    {
        #region Methods
        #region Initialization Methods


        #region InitPendingOrdersGrid
        /// <summary>
        /// Fills grdPendingOrders for mlPatientId, but only when mbRefreshPendingOrders is set.
        /// Otherwise it returns at once and the grid keeps its previous rows.
        /// </summary>
        private void InitPendingOrdersGrid()
        {
            string functionName = "InitPendingOrdersGrid";

            try
            {
                if (mbRefreshPendingOrders)
                {
                    // arrayParameters is a field that the loaders here share, so it is cleared
                    // first to stop parameters from an earlier call going to this procedure.
                    arrayParameters.Clear();
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));
                    this.Cursor = Cursors.WaitCursor;
                    // Task.Run(...).Result blocks the UI thread until the data arrives. A failure
                    // inside the task comes back wrapped in an AggregateException, so it is
                    // handled by the general Exception catch.
                    DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("daily_activities_retrieve_orders_p", true, arrayParameters)).Result;

                    // The array is sized by gridPendingOrdersColumnsCount, and the loop below uses
                    // each index as a grid column index, so the bound table must have at least
                    // that many columns.
                    columnInfo = new ColumnInfo[gridPendingOrdersColumnsCount];

                    // Only columns 4, 6, 7 and 9 are made visible, at display positions 2, 3, 4
                    // and 6. Every other entry that is set here is hidden.
                    columnInfo[0].columnVisible = false;
                    columnInfo[1].columnVisible = false;
                    columnInfo[2].columnVisible = false;
                    columnInfo[3].columnVisible = false;
                    columnInfo[4].columnDisplayIndex = 2;
                    columnInfo[4].columnLabel = "Order Type";
                    columnInfo[4].columnVisible = true;
                    columnInfo[5].columnVisible = false;
                    columnInfo[6].columnDisplayIndex = 3;
                    columnInfo[6].columnLabel = "Status";
                    columnInfo[6].columnVisible = true;
                    columnInfo[7].columnDisplayIndex = 4;
                    columnInfo[7].columnLabel = "Begins On";
                    columnInfo[7].columnVisible = true;
                    columnInfo[8].columnVisible = false;
                    columnInfo[10].columnVisible = false;

                    columnInfo[9].columnDisplayIndex = 6;
                    columnInfo[9].columnLabel = "Reasons for Order";
                    columnInfo[9].columnVisible = true;

                    // The rebind and the per-column settings happen between BeginInit and EndInit,
                    // so the grid applies them together.
                    grdPendingOrders.BeginInit();
                    grdPendingOrders.DataBindings.Clear();
                    grdPendingOrders.AllowCellNavigation = false;
                    grdPendingOrders.DataSource = ds.Tables[0];

                    // Applies visibility, title and display position to each column in index
                    // order.
                    for (int iterator = 0; iterator < columnInfo.Length; iterator++)
                    {
                        grdPendingOrders.Columns[iterator].Visible = columnInfo[iterator].columnVisible;
                        grdPendingOrders.Columns[iterator].Title = columnInfo[iterator].columnLabel;
                        grdPendingOrders.Columns[iterator].VisibleIndex = columnInfo[iterator].columnDisplayIndex;
                    }
                    grdPendingOrders.EndInit();
                    // Sizes the columns from the same columnInfo array after EndInit, once the
                    // grid has its final layout.
                    Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(columnInfo, grdPendingOrders, 9);
                    // The flag is cleared only after a successful load. If any step throws, it
                    // stays set and the next call tries again.
                    mbRefreshPendingOrders = false;
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                // An existing TortaraException gets this method added to its call stack and is
                // rethrown. Any other exception is wrapped with the class and function name.
                objTortaraException.CallStack.Push(CLASS_NAME, functionName);
                throw objTortaraException;
            }
            catch (SqlException objSqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objSqlException);
            }
            catch (Exception objException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objException);
            }
            finally
            {
                // Runs on every path, including the early exit when no refresh is pending, so the
                // wait cursor is always reset.
                this.Cursor = Cursors.Default;
            }
        }
        #endregion InitPendingOrdersGrid

        #region GetPatientInfo

        /// <summary>
        /// Binds the summary controls to the patient's data. It reads tables 0, 1, 2, 4 and 5 of
        /// one result set, plus some columns from the current row of grdPatients.
        /// </summary>
        private void GetPatientInfo()
        {
            string functionName = "GetPatientInfo";

            try
            {
                DataSet ds;

                // With no patient selected and a refresh pending, the controls are emptied and
                // nothing is fetched.
                if (mlPatientId == 0 && mbRefreshPatientInfo)
                {
                    imgPhoto.Image = null;
                    ClearData();
                }
                else
                {
                    // Setting the flag here means the load below runs every time this branch is
                    // taken, even when no refresh was requested.
                    mbRefreshPatientInfo = true;

                    if (mbRefreshPatientInfo)
                    {
                        DateTime nextAnnualDate;
                        ds = new DataSet();

                        arrayParameters.Clear();
                        arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, mlPatientId));
                        this.Cursor = Cursors.WaitCursor;

                        // Table 0 holds the intake, readmission, dosage, phase and return date
                        // values. Tables 1, 2, 4 and 5 are used further down for the schedule, the
                        // last dose, balances and payer, and the pending orders count.
                        ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("daily_activities_retrieve_patient_info_p", false, arrayParameters)).Result;
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            //intake dosage
                            dteIntakeDate.DataBindings.Clear();
                            // Formatting is on, with the culture's short date pattern, and the
                            // update mode is Never. The control shows the date only, and edits are
                            // not written back to the table.
                            dteIntakeDate.DataBindings.Add("Text", ds.Tables[0], "intake_date", true, DataSourceUpdateMode.Never, null,
                                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                            txtIntakeDose.DataBindings.Clear();
                            txtIntakeDose.DataBindings.Add("Text", ds.Tables[0], "intake_dosage");

                            //latest readmission
                            dteLatestReadmitDate.DataBindings.Clear();
                            dteLatestReadmitDate.DataBindings.Add("Text", ds.Tables[0], "latest_return_date", true, DataSourceUpdateMode.Never, null,
                                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                            dteTimeInTreatment.DataBindings.Clear();
                            dteTimeInTreatment.DataBindings.Add("Text", ds.Tables[0], "time_in_treatment_date", true, DataSourceUpdateMode.Never, null,
                                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);

                            txtCurrentDose.DataBindings.Clear();
                            txtCurrentDose.DataBindings.Add("Text", ds.Tables[0], "current_dosage");

                            txtMaxDose.DataBindings.Clear();
                            txtMaxDose.DataBindings.Add("Text", ds.Tables[0], "max_dose");

                            int currentPhase = 0;
                            // A null phase_Type_id turns into an empty string, so the conversion
                            // is skipped. In that case txtCurrentPhase keeps whatever text it had
                            // before.
                            if (ds.Tables[0].Rows[0]["phase_Type_id"].ToString().Length > 0)
                            {
                                currentPhase = Convert.ToInt32(ds.Tables[0].Rows[0]["phase_Type_id"].ToString());
                                txtCurrentPhase.Text = ctCodeTables.GetCodeDescFromID(currentPhase, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctPhaseTypes);
                            }
                        }
                        else
                        {
                            // With no table 0 row, each binding is removed before its text is
                            // blanked, so no stale binding can refill the control.
                            dteIntakeDate.DataBindings.Clear();
                            dteIntakeDate.Text = "";
                            txtIntakeDose.DataBindings.Clear();
                            txtIntakeDose.Text = "";
                            dteLatestReadmitDate.DataBindings.Clear();
                            dteLatestReadmitDate.Text = "";
                            dteTimeInTreatment.DataBindings.Clear();
                            dteTimeInTreatment.Text = "";
                            txtCurrentDose.DataBindings.Clear();
                            txtCurrentDose.Text = "";
                            txtMaxDose.DataBindings.Clear();
                            txtMaxDose.Text = "";
                            txtCurrentPhase.Text = "";
                            dteNextPhysicalDate.Text = "";
                        }


                        // When table 2 is empty, the last-dose controls are not touched and keep
                        // their earlier bindings.
                        if (ds.Tables[2].Rows.Count > 0)
                        {

                            dteLastDoseDate.DataBindings.Clear();
                            dteLastDoseDate.DataBindings.Add("Text", ds.Tables[2], "dose_date", true, DataSourceUpdateMode.Never, null,
                                System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
                            txtLastDoseAmount.DataBindings.Clear();
                            txtLastDoseAmount.DataBindings.Add("Text", ds.Tables[2], "dose_amount");
                            txtLastDoseTakeout.DataBindings.Clear();
                            txtLastDoseTakeout.DataBindings.Add("Text", ds.Tables[2], "total_takeouts");
                        }


                        if (ds.Tables[5].Rows.Count > 0)
                        {
                            txtNoOfPendingOrders.DataBindings.Clear();
                            txtNoOfPendingOrders.DataBindings.Add("Text", ds.Tables[5], "pending_orders_count");
                        }

                        txtNoOfFlags.DataBindings.Clear();
                        // Bound to the patient grid's data source rather than this result set, so
                        // the count follows the grid's current row.
                        txtNoOfFlags.DataBindings.Add("Text", grdPatients.DataSource, "flag_count");


                        // The binding is cleared before the branch so that the Text assignments
                        // below are not overwritten by an old binding.
                        txtDosingScheduleType.DataBindings.Clear();
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            int id = Convert.ToInt32(ds.Tables[1].Rows[0]["schedule_type_id"]);
                            // codeType is set on the shared code table object before the lookup.
                            // The phase lookup above uses ctCodeTables instead.
                            MainSDIForm.appObject.CodeTables.codeType = (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDosingScheduleTypes;
                            txtDosingScheduleType.Text = MainSDIForm.appObject.CodeTables.GetCodeDescFromID(id, (int)Solsalio.Common.MethEnumerators.CodeTableTypes.ctDosingScheduleTypes);
                            // The schedule type id chooses how the day checkboxes are filled. Ids
                            // 339 and 340 copy the seven day flags from table 1. Id 341 derives a
                            // single day from table 0. Any other id leaves the boxes as they are.
                            switch (id)
                            {
                                case 339:
                                    grpDosingSchedule.Text = "Patient's Weekly Dosing Schedule";
                                    chkSunday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_sunday"]);
                                    chkMonday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_monday"]);
                                    chkTuesday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_tuesday"]);
                                    chkWednesday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_wednesday"]);
                                    chkThursday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_thursday"]);
                                    chkFriday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_friday"]);
                                    chkSaturday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_saturday"]);
                                    break;
                                case 340:
                                    grpDosingSchedule.Text = "Patient's Scheduled Bi-Weekly Dosing Day";
                                    chkSunday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_sunday"]);
                                    chkMonday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_monday"]);
                                    chkTuesday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_tuesday"]);
                                    chkWednesday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_wednesday"]);
                                    chkThursday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_thursday"]);
                                    chkFriday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_friday"]);
                                    chkSaturday.Checked = Convert.ToBoolean(ds.Tables[1].Rows[0]["dd_saturday"]);
                                    break;
                                case 341:
                                    grpDosingSchedule.Text = "Patient's Next Scheduled Dosing Day";
                                    if (ds.Tables[0].Rows.Count > 0)
                                    {

                                        // Only the weekday of return_date is ticked. For example,
                                        // a return date that falls on a Thursday checks
                                        // chkThursday alone. A null return_date makes
                                        // Convert.ToDateTime throw, and the outer catch wraps that
                                        // exception.
                                        DayOfWeek aDayOfWeek = Convert.ToDateTime(ds.Tables[0].Rows[0]["return_date"]).DayOfWeek;
                                        chkSunday.Checked = aDayOfWeek == DayOfWeek.Sunday;
                                        chkMonday.Checked = aDayOfWeek == DayOfWeek.Monday;
                                        chkTuesday.Checked = aDayOfWeek == DayOfWeek.Tuesday;
                                        chkWednesday.Checked = aDayOfWeek == DayOfWeek.Wednesday;
                                        chkThursday.Checked = aDayOfWeek == DayOfWeek.Thursday;
                                        chkFriday.Checked = aDayOfWeek == DayOfWeek.Friday;
                                        chkSaturday.Checked = aDayOfWeek == DayOfWeek.Saturday;
                                    }
                                    else
                                    {
                                        chkSunday.Checked = false;
                                        chkMonday.Checked = false;
                                        chkTuesday.Checked = false;
                                        chkWednesday.Checked = false;
                                        chkThursday.Checked = false;
                                        chkFriday.Checked = false;
                                        chkSaturday.Checked = false;
                                    }
                                    break;
                                default:
                                    break;
                            }

                        }
                        else
                        {
                            txtDosingScheduleType.Text = "";
                        }


                        dteNextReviewDate.DataBindings.Clear();
                        // Like the flag count, the next review date comes from the current row of
                        // grdPatients.
                        dteNextReviewDate.DataBindings.Add("Text", grdPatients.DataSource, "next_review", true, DataSourceUpdateMode.Never, null,
                            System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);

                        // The next physical date is based on the latest readmission date when one
                        // is shown, and on the intake date otherwise. The text that the binding
                        // produced is parsed back with the current culture, which matches the
                        // short date pattern used to format it. When neither date is shown, the
                        // control is not changed here.
                        if (dteLatestReadmitDate.Text.Length > 0)
                        {
                            nextAnnualDate = Convert.ToDateTime(dteLatestReadmitDate.Text);
                            dteNextPhysicalDate.Text = Solsalio.Common.Common.CalculateNextAnnualDate(nextAnnualDate).ToShortDateString();
                        }
                        else if (dteIntakeDate.Text.Length > 0)
                        {
                            nextAnnualDate = Convert.ToDateTime(dteIntakeDate.Text);
                            dteNextPhysicalDate.Text = Solsalio.Common.Common.CalculateNextAnnualDate(nextAnnualDate).ToShortDateString();
                        }

                        dteReturnDate.DataBindings.Clear();
                        dteReturnDate.DataBindings.Add("Text", ds.Tables[0], "return_date", true, DataSourceUpdateMode.Never, null,
                            System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);

                        // Makes a separate server call on every load to count the absent days.
                        txtAbsentDays.Text = Solsalio.Common.Common.NumberAbsentDays(MainSDIForm.Server, (long)mlPatientId).ToString();

                        dteLastUrinalysisDate.DataBindings.Clear();
                        dteLastUrinalysisDate.DataBindings.Add("Text", grdPatients.DataSource, "last_ua_test", true, DataSourceUpdateMode.Never, null,
                            System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);

                        txtCurrentPatientBalance.DataBindings.Clear();
                        // The Format handler shows the decimal balance as currency, and the Parse
                        // handler turns the text back into a decimal.
                        Binding bindingCurPatBalance = new Binding("Text", ds.Tables[4], "current_balance");
                        bindingCurPatBalance.Parse += new ConvertEventHandler(Binding_Parse);
                        bindingCurPatBalance.Format += new ConvertEventHandler(Binding_Format);
                        txtCurrentPatientBalance.DataBindings.Add(bindingCurPatBalance);

                        txtCurrentInsuranceBalance.DataBindings.Clear();
                        Binding bindingCurInsBalance = new Binding("Text", ds.Tables[4], "current_ins_balance");
                        bindingCurInsBalance.Parse += new ConvertEventHandler(Binding_Parse);
                        bindingCurInsBalance.Format += new ConvertEventHandler(Binding_Format);
                        txtCurrentInsuranceBalance.DataBindings.Add(bindingCurInsBalance);


                        lblCurrentPayerVal.DataBindings.Clear();
                        Binding objBindingCurrentPayerOBAC = null;
                        // Boolean preference 396 chooses which table 4 column the payer label
                        // shows.
                        if (MainSDIForm.appObject.Preferences.GetBoolPreference(396))
                        {
                            objBindingCurrentPayerOBAC = new Binding("Text", ds.Tables[4], "payer_name");
                        }
                        else
                        {
                            objBindingCurrentPayerOBAC = new Binding("Text", ds.Tables[4], "provider_code_description");
                        }
                        lblCurrentPayerVal.DataBindings.Add(objBindingCurrentPayerOBAC);


                        // For schedule type 341, the checkboxes keep the single day set in the
                        // switch and get no bindings. For every other case they are bound to table
                        // 1. The check on the row count short-circuits, so Rows[0] is never read
                        // when table 1 is empty.
                        bool bindWeekdays = ds.Tables[1].Rows.Count == 0 || Convert.ToInt32(ds.Tables[1].Rows[0]["schedule_type_id"]) != 341;
                        chkSunday.DataBindings.Clear();
                        if (bindWeekdays) chkSunday.DataBindings.Add("Checked", ds.Tables[1], "dd_sunday");

                        chkMonday.DataBindings.Clear();
                        if (bindWeekdays) chkMonday.DataBindings.Add("Checked", ds.Tables[1], "dd_monday");

                        chkTuesday.DataBindings.Clear();
                        if (bindWeekdays) chkTuesday.DataBindings.Add("Checked", ds.Tables[1], "dd_tuesday");

                        chkWednesday.DataBindings.Clear();
                        if (bindWeekdays) chkWednesday.DataBindings.Add("Checked", ds.Tables[1], "dd_wednesday");

                        chkThursday.DataBindings.Clear();
                        if (bindWeekdays) chkThursday.DataBindings.Add("Checked", ds.Tables[1], "dd_thursday");

                        chkFriday.DataBindings.Clear();
                        if (bindWeekdays) chkFriday.DataBindings.Add("Checked", ds.Tables[1], "dd_friday");

                        chkSaturday.DataBindings.Clear();
                        if (bindWeekdays) chkSaturday.DataBindings.Add("Checked", ds.Tables[1], "dd_saturday");

                        imgPhoto.Image = null;

                        // The photo is looked up by MainSDIForm.CurrentPatientID, not mlPatientId,
                        // using the client and instance preferences and the photos-folder override
                        // preference.
                        imgPhoto.Image = Tortara.Framework.Common.Forms.CommonMethods.LoadPhoto((MainSDIForm.CurrentPatientID).ToString(),
                                             Tortara.Framework.Remote.Shared.Enumerators.ImageFormat.JPG,
                                             Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.Patient
                                             , MainSDIForm.Server
                                             , MainSDIForm.appObject.Preferences.GetPreference("ClientID")
                                             , MainSDIForm.appObject.Preferences.GetPreference("InstanceID")
                                             , MainSDIForm.appObject.Preferences.GetBoolPreference("OverridePhotosFolder"));
                    }
                }
                // Reached after either branch, so a finished load, or a clear, removes the pending
                // refresh.
                mbRefreshPatientInfo = false;
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                objTortaraException.CallStack.Push(CLASS_NAME, functionName);
                throw objTortaraException;
            }
            catch (SqlException objSqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objSqlException);
            }
            catch (Exception objException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objException);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #endregion GetPatientInfo
        #endregion

        /// <summary>
        /// Formats a bound value as currency text in the current culture. For example, 12.5 shows
        /// as "$12.50" under en-US.
        /// </summary>
        private void Binding_Format(object sender, ConvertEventArgs e)
        {
            string functionName = "Binding_Format";

            try
            {
                // The method converts only to string type.
                if (e.DesiredType != typeof(string)) return;
                // The decimal cast throws when the value is DBNull or another type. The catch
                // shows the error and leaves e.Value as it was.
                e.Value = ((decimal)e.Value).ToString("c");
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                objTortaraException.CallStack.Push(CLASS_NAME, functionName);
                Tortara.Framework.Common.Error.Show(objTortaraException);
            }
            catch (SqlException objSqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objSqlException));
            }
            catch (Exception objException)
            {
                // This handler and Binding_Parse show errors in a dialog instead of throwing them,
                // so a bad value does not break the binding.
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objException));
            }
        }

        /// <summary>
        /// Reverses Binding_Format when a value is written back. NumberStyles.Currency with a null
        /// provider accepts the current culture's currency symbol and separators.
        /// </summary>
        private void Binding_Parse(object sender, ConvertEventArgs e)
        {
            string functionName = "Binding_Parse";

            try
            {
                // The method converts back to decimal type only. 
                if (e.DesiredType != typeof(decimal)) return;

                //Remove currency character format.
                e.Value = decimal.Parse(e.Value.ToString(), System.Globalization.NumberStyles.Currency, null);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                objTortaraException.CallStack.Push(CLASS_NAME, functionName);
                Tortara.Framework.Common.Error.Show(objTortaraException);
            }
            catch (SqlException objSqlException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objSqlException));
            }
            catch (Exception objException)
            {
                Tortara.Framework.Common.Error.Show(new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objException));
            }
        }



		#region Action Methods

		/// <summary>
		/// Runs when the selected patient changes. It marks every detail area as needing a reload,
		/// then refreshes only the tab that is showing, through SwitchTabs.
		/// </summary>
		private void RowChange()
		{
            string functionName = "RowChange";

			try
			{
				mbRefreshPatientInfo = true;
				mbRefreshDrugScreenResults = true;
				mbRefreshCurrentFlags = true;
				mbRefreshPendingOrders = true;
				mbRefreshTxPlanGoals = true;
				mbRefreshDosingHistory = true;
				mbRefreshScheduledEvents = true;
				// Paging goes back to the first page so the new patient's lists do not open
				// partway through.
				currentPage  = 1;
				
				// Passes the Name of the tab control at SelectedIndex. This relies on
				// tabDetails.Controls being in the same order as the tabs.
				SwitchTabs((string)tabDetails.Controls[tabDetails.SelectedIndex].Name);
			}
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                objTortaraException.CallStack.Push(CLASS_NAME, functionName);
                throw objTortaraException;
            }
            catch (SqlException objSqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objSqlException);
            }
            catch (Exception objException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objException);
            }
		}

        /// <summary>
        /// Does its work only while the first tab is selected. It loads the patient record, the
        /// pending and active flags, and the scheduled event items, then shows them all in one
        /// dialog.
        /// </summary>
        private void CheckForFlags()
        {
            string functionName = "CheckForFlags";
            try
            {
                if (tabDetails.SelectedIndex == 0)
                {
                    this.Cursor = Cursors.WaitCursor;

                    // These three calls run one after another, each blocking the UI thread.
                    // FlagsCollection is loaded here, and AddTempFlag needs it to be loaded first.
                    patientInfo = Task.Run(() => PatientInfoServiceWrapper.GetPatient(MainSDIForm.Server, MainSDIForm.CurrentPatientID)).Result;
                    // Sends the statuses as a comma-separated list of the Pending and Active enum
                    // values, and passes today's date.
                    FlagsCollection = Task.Run(() => FlagsServiceWrapper.GetFlags(mlPatientId, false, ((int)Enumerators.FlagStatus.Pending).ToString() + "," + ((int)Enumerators.FlagStatus.Active).ToString(), DateTime.Today)).Result;
                    var schedEventItems = Task.Run(() => SchedEventItemInfoServiceWrapper.GetFlags(MainSDIForm.CurrentPatientID, MainSDIForm.CurrentDate, 4)).Result;

                    #region Happy Birthday Message
                    // Month and day are compared with the server's system date, not the local
                    // clock. For example, a birth date of 14 March matches when the server date is
                    // 14 March of any year. The preference must also be on.
                    if (Convert.ToDateTime(patientInfo.BirthDate).Month == Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).Month)
                    {
                        if (Convert.ToDateTime(patientInfo.BirthDate).Day == Tortara.Framework.Common.CommonMethods.GetSystemDate(MainSDIForm.Server).Day &&
                            MainSDIForm.appObject.Preferences.GetBoolPreference("PatientDailyActivitiesBirthdayFlag"))
                        {
                            AddTempFlag("Happy Birthday! Today is the patient's birthday.", 3);

                        }
                    }
                    #endregion
                    if (FlagsCollection.Count > 0 || schedEventItems.Count > 0)
                    {

                        // The dialog opens when either collection has items. The patient id, the
                        // flags and the event items are passed in that order as its arguments.
                        MainSDIForm.ShowDialogDoc
                        ("Solsalio.Client.FlagMessages", "Flag Messages",
                        0, false, 0, 0,
                        new object[] { MainSDIForm.CurrentPatientID.ToString(), FlagsCollection,schedEventItems });
                    }
                }
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                objTortaraException.CallStack.Push(CLASS_NAME, functionName);
                throw objTortaraException;
            }
            catch (SqlException objSqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objSqlException);
            }
            catch (Exception objException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objException);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Adds a flag to FlagsCollection for the current patient using the given message and
        /// severity. It only adds to the already loaded collection, so CheckForFlags must have
        /// filled it first.
        /// </summary>
        private void AddTempFlag(string sMsg, int iFlagSeverity)
        {
            string functionName = "AddTempFlag()";
            try
            {
                // The flag uses id 0, the PatientProfile checkpoint, and MainSDIForm.CurrentDate
                // for all four date arguments. The message is passed in two argument positions.
                Flag tempFlag = new Flag(0, MainSDIForm.CurrentPatientID, iFlagSeverity, sMsg, 0, 
                                        MainSDIForm.CurrentDate, MainSDIForm.CurrentDate, 
                                        MainSDIForm.CurrentDate, MainSDIForm.CurrentDate, 
                                        0, (int)Enumerators.FlagCheckpoint.PatientProfile, "ALL", sMsg, false, true, "SYSTEM FLAG", "SYSTEM FLAG", 0);
                FlagsCollection.AddTemporaryFlag(tempFlag);
            }
            catch (Tortara.Framework.ExceptionManagement.TortaraException objTortaraException)
            {
                objTortaraException.CallStack.Push(CLASS_NAME, functionName);
                throw objTortaraException;
            }
            catch (SqlException objSqlException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objSqlException);
            }
            catch (Exception objException)
            {
                throw new Tortara.Framework.ExceptionManagement.TortaraException("", CLASS_NAME, functionName, objException);
            }
        }
        #endregion Action Methods
        #endregion Methods
    }
}
