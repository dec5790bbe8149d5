/*
 * Edits stored report preferences in a grid-and-detail form built on BaseEditForm. Display builds
 * seventeen column mappings in InitForm, which link result columns to grid settings, detail
 * controls and save parameters. It then fills the sort-order combo, retrieves rows with a
 * show-inactive flag and a system-user flag, binds the category list, and moves the current
 * position so that cm_PositionChanged runs. Each position change reloads the per-report sort
 * choices through fillLists and then comboDefaults, which share the row and sorts fields. Saving
 * goes through the base form and then asks the server to rebuild its report preference cache.
 * Helpers wrap errors in TortaraException and rethrow them, while event handlers show them to the
 * user.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Newtonsoft.Json.Linq;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Keyoti.RapidSpell;
using Microsoft.Data.SqlClient;

namespace Tortara.Framework.Report
{
    // Both Common namespaces are imported; FillBoundCombo is Tortara.Framework.Common.Forms'.
    using CommonMethods = Tortara.Framework.Common.Forms.CommonMethods;
    public partial class ReportPreferences : Tortara.Framework.Forms.BaseEditForm
    {
        /// <summary>
        /// The controls come from InitializeComponent; the column mappings come from InitForm,
        /// which Display calls after the form is shown.
        /// </summary>
        public ReportPreferences():base()
        {
            InitializeComponent();
        }

        protected override void InitForm() {
            // sSubName and CLASS_NAME name the frame that is pushed onto a TortaraException's call
            // stack, or passed when wrapping another exception, so the report shows where the
            // failure passed through.
            string sSubName = "InitForm";
            try {
                // With soft deletes on, the view-deleted box is relabelled for inactive reports,
                // and its state becomes the first retrieve parameter in Display and
                // chkViewDeleted_CheckedChanged.
                HasSoftDeletes = true;
                chkViewDeleted.Text = "Show Inactive Reports";
                this.groupByRow1.Visible = false;
                commandObjects.cmdSelectProc = "report_retrieve_for_preferences_p";
                commandObjects.cmdUpdateProc = "report_preferences_save_p";
                // This count must equal the entries set below, indices 0 to 16. They follow the
                // same order as the gridColumns enum, so columnInfo[i] describes result column i,
                // and fillLists and comboDefaults read row.ItemArray by these same positions.
                gridColumnCount = 17;
                columnInfo = new Tortara.Framework.WebAPI.Core.Shared.Structures.ColumnInfo[gridColumnCount];

                // Each slot is filled in place, field by field. columnSaveIndex is always one
                // above the array index, from 1 for site_id to 17 for schedulable, which gives
                // every column a distinct save position.
                columnInfo[0].columnDBName = "site_id";
                columnInfo[0].columnPrimaryKey = false;
                columnInfo[0].columnDisplayIndex = 1;
                columnInfo[0].columnDisplayWidth = 0;
                columnInfo[0].columnDisplayWidthPercent = 0;
                columnInfo[0].columnLabel = "Site Id";
                columnInfo[0].columnVisible = false;
                columnInfo[0].bindableControl = null;
                columnInfo[0].bindableProperty = "";
                columnInfo[0].bindableDBParameter = "@site_id";
                columnInfo[0].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[0].parameterSize = 4;
                columnInfo[0].parameterType = SqlDbType.Int;
                columnInfo[0].columnSaveIndex = 1;
                columnInfo[0].columnDeleteIndex = 1;

                // report_id is the only column marked as primary key. Like site_id, it is hidden
                // and has no bound control, so no detail field edits it.
                columnInfo[1].columnDBName = "report_id";
                columnInfo[1].columnPrimaryKey = true;
                columnInfo[1].columnDisplayIndex = 2;
                columnInfo[1].columnDisplayWidth = 0;
                columnInfo[1].columnDisplayWidthPercent = 0;
                columnInfo[1].columnLabel = "Report Id";
                columnInfo[1].columnVisible = false;
                columnInfo[1].bindableControl = null;
                columnInfo[1].bindableProperty = "";
                columnInfo[1].bindableDBParameter = "@report_id";
                columnInfo[1].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[1].parameterSize = 0;
                columnInfo[1].parameterType = SqlDbType.Int;
                columnInfo[1].columnSaveIndex = 2;
                columnInfo[1].columnDeleteIndex = 2;

                columnInfo[2].columnDBName = "report_title";
                columnInfo[2].columnPrimaryKey = false;
                columnInfo[2].columnDisplayIndex = 3;
                columnInfo[2].columnDisplayWidth = 0;
                columnInfo[2].columnDisplayWidthPercent = 0;
                columnInfo[2].columnLabel = "Report Title";
                // Only title and description are visible in the grid. The description alone has a
                // width, 400 with 100 percent; every other column has width 0.
                columnInfo[2].columnVisible = true;
                columnInfo[2].bindableControl = nSTBReportTitle;
                columnInfo[2].bindableProperty = "Text";
                columnInfo[2].bindableDBParameter = "@report_title";
                columnInfo[2].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[2].parameterSize = 500;
                columnInfo[2].parameterType = SqlDbType.VarChar;
                columnInfo[2].columnSaveIndex = 3;
                columnInfo[2].columnDeleteIndex = 3;

                columnInfo[3].columnDBName = "report_description";
                columnInfo[3].columnPrimaryKey = false;
                columnInfo[3].columnDisplayIndex = 4;
                columnInfo[3].columnDisplayWidth = 400;
                columnInfo[3].columnDisplayWidthPercent = 100;
                columnInfo[3].columnLabel = "Report Description";
                columnInfo[3].columnVisible = true;
                columnInfo[3].bindableControl = nSTBReportDesc;
                columnInfo[3].bindableProperty = "Text";
                columnInfo[3].bindableDBParameter = "@report_description";
                columnInfo[3].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[3].parameterSize = 500;
                columnInfo[3].parameterType = SqlDbType.VarChar;
                columnInfo[3].columnSaveIndex = 4;
                columnInfo[3].columnDeleteIndex = 4;

                // parameters_required, security_name, preparation_report and proc_name also have
                // no control. Their values are saved by position but cannot be changed on this
                // screen.
                columnInfo[4].columnDBName = "parameters_required";
                columnInfo[4].columnPrimaryKey = false;
                columnInfo[4].columnDisplayIndex = 5;
                columnInfo[4].columnDisplayWidth = 0;
                columnInfo[4].columnDisplayWidthPercent = 0;
                columnInfo[4].columnLabel = "Parameters Required";
                columnInfo[4].columnVisible = false;
                columnInfo[4].bindableControl = null;
                columnInfo[4].bindableProperty = "";
                columnInfo[4].bindableDBParameter = "@parameters_required";
                columnInfo[4].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[4].parameterSize = 0;
                columnInfo[4].parameterType = SqlDbType.Bit;
                columnInfo[4].columnSaveIndex = 5;
                columnInfo[4].columnDeleteIndex = 5;

                columnInfo[5].columnDBName = "active_report";
                columnInfo[5].columnPrimaryKey = false;
                columnInfo[5].columnDisplayIndex = 6;
                columnInfo[5].columnDisplayWidth = 0;
                columnInfo[5].columnDisplayWidthPercent = 0;
                columnInfo[5].columnLabel = "Active Report";
                columnInfo[5].columnVisible = false;
                columnInfo[5].bindableControl = nCbActive;
                columnInfo[5].bindableProperty = "checked";
                columnInfo[5].bindableDBParameter = "@active_report";
                columnInfo[5].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[5].parameterSize = 0;
                columnInfo[5].parameterType = SqlDbType.Bit;
                columnInfo[5].columnSaveIndex = 6;
                columnInfo[5].columnDeleteIndex = 6;

                columnInfo[6].columnDBName = "security_name";
                columnInfo[6].columnPrimaryKey = false;
                columnInfo[6].columnAutoIncrement = false;
                columnInfo[6].columnDisplayIndex = 7;
                columnInfo[6].columnDisplayWidth = 0;
                columnInfo[6].columnDisplayWidthPercent = 0;
                columnInfo[6].columnLabel = "ID";
                columnInfo[6].columnVisible = false;
                columnInfo[6].bindableControl = null;
                columnInfo[6].bindableProperty = "";
                columnInfo[6].bindableDBParameter = "@security_name";
                columnInfo[6].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[6].parameterSize = 500;
                columnInfo[6].parameterType = SqlDbType.VarChar;
                columnInfo[6].columnSaveIndex = 7;
                columnInfo[6].columnDeleteIndex = 7;

                columnInfo[7].columnDBName = "preparation_report";
                columnInfo[7].columnPrimaryKey = false;
                columnInfo[7].columnAutoIncrement = false;
                columnInfo[7].columnDisplayIndex = 8;
                columnInfo[7].columnDisplayWidth = 0;
                columnInfo[7].columnDisplayWidthPercent = 0;
                columnInfo[7].columnLabel = "Preparation Report";
                columnInfo[7].columnVisible = false;
                columnInfo[7].bindableControl = null;
                columnInfo[7].bindableProperty = "";
                columnInfo[7].bindableDBParameter = "@preparation_report";
                columnInfo[7].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[7].parameterSize = 0;
                columnInfo[7].parameterType = SqlDbType.Bit;
                columnInfo[7].columnSaveIndex = 8;
                columnInfo[7].columnDeleteIndex = 8;
                // preparation_report is the only column with a special type, 1, and a default
                // value, "0".
                columnInfo[7].columnSpecialType = 1;
                columnInfo[7].columnDefaultValue = "0";

                columnInfo[8].columnDBName = "report_assembly_name";
                columnInfo[8].columnPrimaryKey = false;
                columnInfo[8].columnDisplayIndex = 9;
                columnInfo[8].columnDisplayWidth = 0;
                columnInfo[8].columnDisplayWidthPercent = 0;
                columnInfo[8].columnLabel = "Report Assembly";
                columnInfo[8].columnVisible = false;
                columnInfo[8].bindableControl = nSTBReportAssembly;
                columnInfo[8].bindableProperty = "Text";
                columnInfo[8].bindableDBParameter = "@report_assembly_name";
                // report_assembly_name and proc_name are the only Input-direction parameters;
                // every other column is InputOutput.
                columnInfo[8].parameterDirection = ParameterDirection.Input;
                columnInfo[8].parameterSize = 500;
                columnInfo[8].parameterType = SqlDbType.VarChar;
                columnInfo[8].columnSaveIndex = 9;
                columnInfo[8].columnDeleteIndex = 9;

                columnInfo[9].columnDBName = "proc_name";
                columnInfo[9].columnPrimaryKey = false;
                columnInfo[9].columnDisplayIndex = 10;
                columnInfo[9].columnDisplayWidth = 0;
                columnInfo[9].columnDisplayWidthPercent = 0;
                columnInfo[9].columnLabel = "Procedure Name";
                columnInfo[9].columnVisible = false;
                columnInfo[9].bindableControl = null;
                columnInfo[9].bindableProperty = "";
                columnInfo[9].bindableDBParameter = "@proc_name";
                columnInfo[9].parameterDirection = ParameterDirection.Input;
                columnInfo[9].parameterSize = 500;
                columnInfo[9].parameterType = SqlDbType.VarChar;
                columnInfo[9].columnSaveIndex = 10;
                columnInfo[9].columnDeleteIndex = 10;

                columnInfo[10].columnDBName = "default_sort_by_value";
                columnInfo[10].columnPrimaryKey = false;
                columnInfo[10].columnDisplayIndex = 11;
                columnInfo[10].columnDisplayWidth = 0;
                columnInfo[10].columnDisplayWidthPercent = 0;
                columnInfo[10].columnLabel = "Default Sort By Value";
                columnInfo[10].columnVisible = false;
                // The default sort binds through SelectedValue. The items of nSCbSortBy are loaded
                // per report in fillLists, and comboDefaults then looks for the entry whose value
                // matches this column.
                columnInfo[10].bindableControl = nSCbSortBy;
                columnInfo[10].bindableProperty = "SelectedValue";
                columnInfo[10].bindableDBParameter = "@default_sort_by_value";
                columnInfo[10].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[10].parameterSize = 500;
                columnInfo[10].parameterType = SqlDbType.VarChar;
                columnInfo[10].columnSaveIndex = 11;
                columnInfo[10].columnDeleteIndex = 11;

                columnInfo[11].columnDBName = "default_order";
                columnInfo[11].columnPrimaryKey = false;
                columnInfo[11].columnDisplayIndex = 12;
                columnInfo[11].columnDisplayWidth = 0;
                columnInfo[11].columnDisplayWidthPercent = 0;
                columnInfo[11].columnLabel = "Default Order";
                columnInfo[11].columnVisible = false;
                // default_order is an integer bound through SelectedValue of nSCbOrder. The items
                // come from LoadListAndCombos, and ValidateDetails refuses a selection below index
                // 1.
                columnInfo[11].bindableControl = nSCbOrder;
                columnInfo[11].bindableProperty = "SelectedValue";
                columnInfo[11].bindableDBParameter = "@default_order";
                columnInfo[11].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[11].parameterSize = 0;
                columnInfo[11].parameterType = SqlDbType.Int;
                columnInfo[11].columnSaveIndex = 12;
                columnInfo[11].columnDeleteIndex = 12;

                columnInfo[12].columnDBName = "report_categories";
                columnInfo[12].columnPrimaryKey = false;
                columnInfo[12].columnDisplayIndex = 0;
                columnInfo[12].columnDisplayWidth = 0;
                columnInfo[12].columnDisplayWidthPercent = 0;
                columnInfo[12].columnLabel = "Report Categories";
                columnInfo[12].columnVisible = false;
                // Categories travel as the SelectedIndicesList string of the checked list box,
                // which InitializeComponent gives a comma delimiter. Up to 8000 characters go
                // through @SelectedIndicesList, a parameter name that differs from the column
                // name.
                columnInfo[12].bindableControl = nCLBReportCategory;
                columnInfo[12].bindableProperty = "SelectedIndicesList";
                columnInfo[12].bindableDBParameter = "@SelectedIndicesList";
                columnInfo[12].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[12].parameterSize = 8000;
                columnInfo[12].parameterType = SqlDbType.VarChar;
                columnInfo[12].columnSaveIndex = 13;
                columnInfo[12].columnDeleteIndex = 13;

                columnInfo[13].columnDBName = "show_criteria";
                columnInfo[13].columnPrimaryKey = false;
                columnInfo[13].columnDisplayIndex = 0;
                columnInfo[13].columnDisplayWidth = 0;
                columnInfo[13].columnDisplayWidthPercent = 0;
                columnInfo[13].columnLabel = "Show Criteria";
                columnInfo[13].columnVisible = false;
                // This check box and the three after it bind to Checked and save as bits at
                // positions 14 to 17.
                columnInfo[13].bindableControl = chkShowCriteria;
                columnInfo[13].bindableProperty = "Checked";
                columnInfo[13].bindableDBParameter = "@show_criteria";
                columnInfo[13].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[13].parameterSize = 4;
                columnInfo[13].parameterType = SqlDbType.Bit;
                columnInfo[13].columnSaveIndex = 14;
                columnInfo[13].columnDeleteIndex = 14;

                columnInfo[14].columnDBName = "interactive";
                columnInfo[14].columnPrimaryKey = false;
                columnInfo[14].columnDisplayIndex = 0;
                columnInfo[14].columnDisplayWidth = 0;
                columnInfo[14].columnDisplayWidthPercent = 0;
                columnInfo[14].columnLabel = "Interactive";
                columnInfo[14].columnVisible = false;
                columnInfo[14].bindableControl = chkInteractive;
                columnInfo[14].bindableProperty = "Checked";
                columnInfo[14].bindableDBParameter = "@interactive";
                columnInfo[14].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[14].parameterSize = 4;
                columnInfo[14].parameterType = SqlDbType.Bit;
                columnInfo[14].columnSaveIndex = 15;
                columnInfo[14].columnDeleteIndex = 15;

                columnInfo[15].columnDBName = "signable";
                columnInfo[15].columnPrimaryKey = false;
                columnInfo[15].columnDisplayIndex = 0;
                columnInfo[15].columnDisplayWidth = 0;
                columnInfo[15].columnDisplayWidthPercent = 0;
                columnInfo[15].columnLabel = "Signable";
                columnInfo[15].columnVisible = false;
                columnInfo[15].bindableControl = chkSignable;
                columnInfo[15].bindableProperty = "Checked";
                columnInfo[15].bindableDBParameter = "@signable";
                columnInfo[15].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[15].parameterSize = 4;
                columnInfo[15].parameterType = SqlDbType.Bit;
                columnInfo[15].columnSaveIndex = 16;
                columnInfo[15].columnDeleteIndex = 16;

                columnInfo[16].columnDBName = "schedulable";
                columnInfo[16].columnPrimaryKey = false;
                columnInfo[16].columnDisplayIndex = 0;
                columnInfo[16].columnDisplayWidth = 0;
                columnInfo[16].columnDisplayWidthPercent = 0;
                columnInfo[16].columnLabel = "Schedulable";
                columnInfo[16].columnVisible = false;
                columnInfo[16].bindableControl = chkSchedulable;
                columnInfo[16].bindableProperty = "Checked";
                columnInfo[16].bindableDBParameter = "@Schedulable";
                columnInfo[16].parameterDirection = ParameterDirection.InputOutput;
                columnInfo[16].parameterSize = 4;
                columnInfo[16].parameterType = SqlDbType.Bit;
                columnInfo[16].columnSaveIndex = 17;

                // base.InitForm runs only after every columnInfo entry is filled.
                base.InitForm();
            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                throw exp;
            } catch(SqlException sqlexp) {
                throw new TortaraException("", CLASS_NAME, sSubName, sqlexp);
            } catch (System.Exception exp) {
                throw new TortaraException("", CLASS_NAME, sSubName, exp);
            }

        }

        /// <summary>
        /// Re-reads the rows each time the inactive filter is toggled, using the same two flags as
        /// Display: 1 or 0 for showing inactive reports, then 1 or 0 for a system user. Example: a
        /// non-system user who ticks the box retrieves with {1, 0}.
        /// </summary>
        protected override void chkViewDeleted_CheckedChanged(object sender,
            System.EventArgs e) {

            string sSubName = "chkViewDeleted_CheckedChanged";

            try {
                object [] parameters = new object[2];
                if( chkViewDeleted.Checked ) {
                    parameters[0] = 1;
                } else {
                    parameters[0] = 0;
                }
                if( MainSDIForm.appObject.IsSystemUser ) {
                    parameters[1] = 1;
                } else {
                    parameters[1] = 0;
                }
                base.chkViewDeleted_CheckedChanged(sender,e);
                RetrieveData(parameters);
                
            } catch (TortaraException nexp)  {
                nexp.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(nexp);
            } catch(SqlException sqlexp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, sqlexp));
            } catch (System.Exception exp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, exp));
            }

        }

        /// <summary>
        /// After the base edit handling, enables the assembly box only for system users, puts the
        /// current user ID into txtBaseUserID and moves focus to the title.
        /// </summary>
        protected override void btnEdit_Click(System.Object sender, System.EventArgs e)
        {
            string sSubName = "btnEdit_Click";

            try {
                base.btnEdit_Click(sender, e);
                //
                //readonly if not a system user
                //
                if( MainSDIForm.appObject.IsSystemUser ) {
                    nSTBReportAssembly.Enabled = true;
                } else {
                    nSTBReportAssembly.Enabled = false;
                }
                txtBaseUserID.Text = MainSDIForm.appObject.UserID.ToString();
                nSTBReportTitle.Focus();
            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(exp);
            } catch(SqlException sqlexp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, sqlexp));
            } catch (System.Exception exp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, exp));
            }
        }

        /// <summary>
        /// Overrides the base refresh with no action, so a refresh request leaves the loaded rows
        /// and controls as they are.
        /// </summary>
        public override void RefreshScreen()
        {
        }

        /// <summary>
        /// Saves through the base form, then rebuilds the preference cache on the server. The cache
        /// call runs only when base.btnSave_Click returns without throwing, and a failure in either
        /// step is shown rather than rethrown.
        /// </summary>
        protected override void btnSave_Click(object sender, System.EventArgs e)
        {
            string sSubName = "btnSave_Click";

            try {
                base.btnSave_Click(sender, e);
                UpdateReportPreferenceCache();
                
            } catch (TortaraException nexp)  {
                nexp.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(nexp);
            } catch(SqlException sqlexp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, sqlexp));
            } catch (System.Exception exp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, exp));
            }
        }

        /// <summary>
        /// Asks the report preference service on the form's server to reload its cache from the
        /// database, and blocks until it finishes. Task.Run moves the awaited call off the UI
        /// thread, so waiting on Result does not depend on the UI synchronization context. A
        /// failure arrives as an AggregateException and is wrapped by the general catch.
        /// </summary>
        private void UpdateReportPreferenceCache() {
            string sSubName = "UpdateReportPreferenceCache";

            try
            {
                int result = Task.Run(async () =>
                { return await ReportPreferenceServiceWrapper.UpdatePreferenceCacheFromDB(base.SdiParent.Server); }).Result;

            }
            catch (TortaraException exp)
            {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                throw exp;
            }
            catch (SqlException sqlexp)
            {
                throw new TortaraException("", CLASS_NAME, sSubName, sqlexp);
            }
            catch (System.Exception exp)
            {
                throw new TortaraException("", CLASS_NAME, sSubName, exp);
            }
        }

        /// <summary>
        /// Reloads the sort choices for the report in the current row. It stores that row in the
        /// row field and the raw result in sorts, and comboDefaults reads both, so it must run
        /// after them here.
        /// </summary>
        private void fillLists() {
            string sSubName = "fillLists()";

            try {

                row = currentDataRow;
                string obj = row.ItemArray[1].ToString();
                // Index 1 is report_id, matching gridColumns.colReportId. A DBNull there makes
                // Convert.ToInt32 throw InvalidCastException, which the general catch wraps.
                int report_id = System.Convert.ToInt32(row.ItemArray[1]);
                object[] parameters = new object[1];
                parameters[0] = report_id;
    			// The same procedure is called twice with the same report id. This call keeps the
    			// dataset that comboDefaults counts; the FillBoundCombo call fills nSCbSortBy from
    			// its display_column and value_column.
    			sorts = Task.Run(async () =>
    			{ return await RemoteDataAccessServiceWrapper.GetData("report_sorts_retrieve_p", false, parameters); }).Result;
                CommonMethods.FillBoundCombo(nSCbSortBy, base.SdiParent.Server, "report_sorts_retrieve_p", "display_column", "value_column", parameters);
                comboDefaults();

            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                throw exp;
            } catch(SqlException sqlexp) {
                throw new TortaraException("", CLASS_NAME, sSubName, sqlexp);
            } catch (System.Exception exp) {
                throw new TortaraException("", CLASS_NAME, sSubName, exp);
            }
        }

        /// <summary>
        /// Selects the sort entry whose value equals default_sort_by_value at row index 10,
        /// matching colDefaultSortBy. It sets combo indices 1 through the number of sort rows in
        /// turn, compares string forms, and stops at the first match. Example: with three sort rows
        /// and the stored value on item 2, it tries 1, then 2, and stops. Index 0 is never
        /// compared.
        /// </summary>
        private void comboDefaults() {

            string sSubName = "comboDefaults";

            try {

                int countSorts = sorts.Tables[0].Rows.Count;
                int tableID = -1;

                // Reading Tables[1] requires the procedure to return at least two result sets;
                // otherwise the indexer throws and the error is wrapped below.
                int countTables = sorts.Tables[1].Rows.Count;

                for(int i = 1; i <= countSorts; i++) {
                    nSCbSortBy.SelectedIndex = i;
                    // SelectedValue is read straight after each assignment. A null value makes
                    // ToString throw, which ends the method through the general catch.
                    if( nSCbSortBy.SelectedValue.ToString() == row.ItemArray[10].ToString() ) {
                        tableID = i;
                        nSCbSortBy.SelectedIndex = tableID;
                        break;
                    }
                }

                tableID = 0;


                if( Convert.ToString(row.ItemArray[12]) != " " && row.ItemArray[12] != System.DBNull.Value ) {
                    int result = Convert.ToInt32(row.ItemArray[11]);
                }

            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                throw exp;
            } catch(SqlException sqlexp) {
                throw new TortaraException("", CLASS_NAME, sSubName, sqlexp);
            } catch (System.Exception exp) {
                throw new TortaraException("", CLASS_NAME, sSubName, exp);
            }
        }

        /// <summary>
        /// Each time the current row changes, the base position handling runs first, then the sort
        /// combo is reloaded for the newly current report. Errors are shown here rather than
        /// rethrown.
        /// </summary>
        protected override void cm_PositionChanged(object sender, EventArgs e)
        {
            string sSubName = "cm_PositionChanged";

            try {
                base.cm_PositionChanged (sender, e);
                fillLists();

            } catch (TortaraException nexp)  {
                nexp.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(nexp);
            } catch(SqlException sqlexp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, sqlexp));
            } catch (System.Exception exp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, exp));
            }
        }

        /// <summary>
        /// Opens the form and loads it in a fixed order. The form is shown, the column mappings are
        /// built, and the order combo is filled before rows are retrieved. Then the category list
        /// is bound, the grid is set up and the position moved to the first row.
        /// </summary>
        public override void Display(params String[] arguments)
        {
            string sSubName = "Display()";

            try {
                Show();
                InitForm();

                // These are the same two flags as in chkViewDeleted_CheckedChanged: show-inactive
                // first, system user second.
                object[] parameters = new object[2];

                if( chkViewDeleted.Checked ) {
                    parameters[0] = 1;
                } else {
                    parameters[0] = 0;
                }

                if( MainSDIForm.appObject.IsSystemUser ) {
                    parameters[1] = 1;
                } else {
                    parameters[1] = 0;
                }
                LoadListAndCombos();
                base.RetrieveData(parameters);
                ctCodeTables.BindListControl(new System.Data.DataView(), nCLBReportCategory, 39);
                InitGrid();
                // Stepping to 1 and back to 0 leaves the first row current while changing the
                // position. That way cm_PositionChanged, and with it fillLists, runs for that row
                // even if the position was already 0.
                cm.Position = 1;
                cm.Position = 0;
                //
                //readonly if not a system user
                //
                if (!MainSDIForm.appObject.SecurityAccessCollection.IsSystem) {
                    nSTBReportAssembly.Enabled = false;
                }
            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                throw exp;
            } catch(SqlException sqlexp) {
                throw new TortaraException("", CLASS_NAME, sSubName, sqlexp);
            } catch (System.Exception exp) {
                throw new TortaraException("", CLASS_NAME, sSubName, exp);
            }
        }

        /// <summary>
        /// Builds ReportSignaturePreferences for the current report, passing report_id, the
        /// description at row index 3 and the application object. No reference to it is kept here.
        /// </summary>
        private void nBtnSigs_Click(object sender, System.EventArgs e) {
            string sSubName = "nBtnSigs_Click";
            try {
                new ReportSignaturePreferences(Convert.ToInt32(currentDataRow.ItemArray[1]), Convert.ToString(currentDataRow.ItemArray[3]),
                    SdiParent.appObject);
            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(exp);
            } catch(SqlException sqlexp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, sqlexp));
            } catch (System.Exception exp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, exp));
            }
        }

        /// <summary>
        /// Opens the default-parameter editor as a dialog document named by its full type name. It
        /// passes report_id, the title at row index 2 and the application object, in that order.
        /// </summary>
        private void nBtnDefaultParameters_Click(object sender, System.EventArgs e) {
            string sSubName = "nBtnDefaultParameters_Click";
            try {
                object [] parms = new object[3];

                parms[0] = Convert.ToInt32(currentDataRow.ItemArray[1]);
                parms[1] = Convert.ToString(currentDataRow.ItemArray[2]);
                parms[2] = SdiParent.appObject;

                SdiParent.ShowDialogDoc("Tortara.Framework.Report.ReportParameterPreferences", "Default Parameters",
                    0, false, 0, 0, parms);
            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                Error.Show(exp);
            } catch(SqlException sqlexp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, sqlexp));
            } catch (System.Exception exp) {
                Error.Show(new TortaraException("", CLASS_NAME, sSubName, exp));
            }
        }

        /// <summary>
        /// Has no body. InitializeComponent creates btnMargins hidden, so a click reaches this
        /// handler only if the button is made visible.
        /// </summary>
        private void btnMargins_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Fills nSCbOrder from the report_sort_by_order_type_t table using its id and description
        /// columns. Display calls this before retrieving rows.
        /// </summary>
        public void LoadListAndCombos() {
            string sSubName = "LoadListAndCombos()";
            try {
                CommonMethods.FillBoundCombo(MainSDIForm.Server, "id", "description", "report_sort_by_order_type_t", 
                    nSCbOrder, null, false, true);
            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                throw exp;
            } catch(SqlException sqlexp) {
                throw new TortaraException("", CLASS_NAME, sSubName, sqlexp);
            } catch (System.Exception exp) {
                throw new TortaraException("", CLASS_NAME, sSubName, exp);
            }
        }

        /// <summary>
        /// Adds one rule to the base checks: a default order must be chosen, meaning SelectedIndex
        /// of at least 1, so index 0 and -1 fail. On failure the Default Sort / Order label turns
        /// Firebrick. The colour is reset only when every check passes, so if the base check fails
        /// while the order is fine, the label keeps its earlier colour. InitializeComponent sets
        /// AssociatedLabel to lblDefaultSortOrder, and this code relies on that.
        /// </summary>
        protected override bool ValidateDetails() {
            string sSubName = "ValidateDetails";

            try {
                bool valid = base.ValidateDetails();
                if(nSCbOrder.SelectedIndex < 1) {
                    valid = false;
                    nSCbOrder.AssociatedLabel.ForeColor = System.Drawing.Color.Firebrick;
                }
                if( valid ) {
                    nSCbOrder.AssociatedLabel.ForeColor = System.Drawing.Color.Empty;
                }
                return valid;

            } catch (TortaraException exp)  {
                exp.CallStack.Push(CLASS_NAME, sSubName);
                throw exp;
            } catch(SqlException sqlexp) {
                throw new TortaraException("", CLASS_NAME, sSubName, sqlexp);
            } catch (System.Exception exp) {
                throw new TortaraException("", CLASS_NAME, sSubName, exp);
            }
        }
    }
}
