/*
 * Gathers static WinForms helpers that forms share. They open a modal biometric identify dialog,
 * check whether the signed-in user is linked to outside accounts, fill combo boxes and list
 * controls from stored procedures through RemoteDataAccessServiceWrapper, size drop-downs, lock
 * control trees, highlight labels of empty required fields, grow nested panels by factors, load
 * and save photos through Imaging, and open a target in the default browser. The fill methods
 * block on the remote call, may add blank or "(All)" rows to the returned DataTable, set the view
 * sort, bind the table and then call GetDropDownWidth, which reads the bound source, so binding
 * must come first. RestoreLabels and ResetLabel share the static requiredFieldIsNull flag:
 * RestoreLabels clears it and ResetLabel only ever raises it. Methods with a catch block hand
 * every failure on to the caller as a TortaraException that carries a pushed call-stack entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Data.SqlClient;
using Tortara.Framework.App.Resource;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.ExceptionManagement.Forms;
using Tortara.Framework.Remote.Shared.Enumerators;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Shared.UtilClasses;
using CommonEnumerators = Tortara.Framework.WebAPI.Shared.CommonEnumerators;

namespace Tortara.Framework.Common.Forms
{
    /// <summary>
    /// A static class, so all of its state lives in static fields: the CLASS_NAME label and the
    /// requiredFieldIsNull flag at the end. Both are shared by every caller on every form in the
    /// process.
    /// </summary>
    public static class CommonMethods
    {
        #region Constants
        /// <summary>
        /// This is the class label written into call-stack entries by the methods that name
        /// CLASS_NAME. Several fill overloads pass the literal "Common" instead, so trace entries
        /// from those overloads read "Common" rather than this value.
        /// </summary>
        private static string CLASS_NAME = "CommonMethods";
        #endregion  end constants

        #region BioIdenify
        /// <summary>
        /// Shows the biometric processing form in identify mode and returns the bio_id the form
        /// holds once the user closes it. Each of the two recognised biometric types opens the same
        /// dialog with the same arguments. For any other type no dialog appears and the empty
        /// string set below is returned.
        /// </summary>
        public static string BioIdentify(RollTypes rollType, CommonEnumerators.BiometricTypes BiometricType, string server, bool AppendMachineName, string PollingDirectory, int PollingInterval, string BiometricServerName, string BiometricSpecFilePath, string BiometricClientApplicationName, bool AuditBiometricTransactions, string BiometricAuditPath)
        {
            string METHOD_NAME = "BioIdentify";

            try
            {
                string bio_id = "";

                if (BiometricType == CommonEnumerators.BiometricTypes.enuDigitalPersona)
                {
                    BiometricProcessingForm testCapture = new BiometricProcessingForm(CommonEnumerators.BiometricActionType.enuIdentify, AppendMachineName, PollingDirectory, PollingInterval, BiometricServerName, BiometricSpecFilePath, BiometricClientApplicationName, null, AuditBiometricTransactions, BiometricAuditPath);
                    // ShowDialog is modal, so the calling UI thread waits here until the user
                    // closes the form. The form's result can only be read after that point.
                    testCapture.ShowDialog();

                    // Whatever the form left in bio_id is returned unchanged. This method does not
                    // inspect the value, so the caller decides what an empty result means.
                    bio_id = testCapture.bio_id;
                }
                else if (BiometricType == CommonEnumerators.BiometricTypes.enuNitgen)
                {
                    BiometricProcessingForm testCapture = new BiometricProcessingForm(CommonEnumerators.BiometricActionType.enuIdentify, AppendMachineName, PollingDirectory, PollingInterval, BiometricServerName, BiometricSpecFilePath, BiometricClientApplicationName, null, AuditBiometricTransactions, BiometricAuditPath);
                    testCapture.ShowDialog();

                    bio_id = testCapture.bio_id;
                }

                return bio_id;
            }
            catch (TortaraException expt)
            {
                // A TortaraException already carrying a call stack gets this frame pushed and is
                // rethrown. SQL and other errors are wrapped in a new TortaraException, so
                // callers only ever see that one type.
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Wrapper that identifies with RollTypes.Client and forwards every other argument
        /// unchanged to BioIdentify. A TortaraException raised in BioIdentify gets this method's
        /// frame pushed on top of BioIdentify's own, so the call stack lists both methods.
        /// </summary>
        public static string BioIdentifyClient(CommonEnumerators.BiometricTypes BiometricType, string server, bool AppendMachineName, string PollingDirectory, int PollingInterval, string BiometricServerName, string BiometricSpecFilePath, string BiometricClientApplicationName, bool AuditBiometricTransactions, string BiometricAuditPath)
        {
            string METHOD_NAME = "BioIdentifyClient";

            try
            {
                return BioIdentify(RollTypes.Client, BiometricType, server, AppendMachineName, PollingDirectory, PollingInterval, BiometricServerName, BiometricSpecFilePath, BiometricClientApplicationName, AuditBiometricTransactions, BiometricAuditPath);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Same as BioIdentifyClient, except that RollTypes.User is passed. The returned string
        /// comes straight from the dialog's bio_id.
        /// </summary>
        public static string BioIdentifyUser(CommonEnumerators.BiometricTypes BiometricType, string server, bool AppendMachineName, string PollingDirectory, int PollingInterval, string BiometricServerName, string BiometricSpecFilePath, string BiometricClientApplicationName, bool AuditBiometricTransactions, string BiometricAuditPath)
        {
            string METHOD_NAME = "BioIdentifyUser";

            try
            {
                return BioIdentify(RollTypes.User, BiometricType, server, AppendMachineName, PollingDirectory, PollingInterval, BiometricServerName, BiometricSpecFilePath, BiometricClientApplicationName, AuditBiometricTransactions, BiometricAuditPath);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion  end BioIdentify

        #region CheckDrFirstUserMapped
        ///<summary>
        ///Check that user has mapped DrFirst and solsalio accounts
        ///</summary>
        public static bool CheckDrFirstUserMapped(string remoteServer, int UserID, int applicationID, bool displayWarning = false)
        {
            const string METHOD_NAME = "";

            try
            {
                // The user counts as linked when GetApplicationUserID returns a non-empty string
                // for them. This check passes the literal 3 as the application argument.
                if (Tortara.Framework.Common.CommonMethods.GetApplicationUserID(remoteServer, UserID, 3).Length > 0)
                {
                    return true;
                }
                else
                {
                    // With displayWarning false, which is the default, the method stays silent and
                    // the caller decides how to react to false. With true, a modal message box
                    // blocks until the user dismisses it, and only then is false returned.
                    if (displayWarning)
                    {
                        MessageBox.Show("The currently logged in user has not had their DrFirst user id" + Environment.NewLine +
                                "linked to their solsalio user. Please use the Application Sync screen" + Environment.NewLine +
                                "under the Administrative menu to link the accounts.", "DrFirst user id not linked");
                    }
                    return false;
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion CheckDrFirstUserMapped

        #region CheckOpenPMUserMapped
        ///<summary>
        ///Check that user has mapped OpenPM and solsalio accounts
        ///</summary>
        public static bool CheckOpenPMUserMapped(string remoteServer, int UserID, int applicationID, bool displayWarning = false)
        {
            const string METHOD_NAME = "CheckOpenPMUserMapped";

            try
            {
                // Same rule as the DrFirst check, but the caller's applicationID is passed
                // through. An empty ID string therefore means not linked for whichever application
                // is asked about.
                if (Tortara.Framework.Common.CommonMethods.GetApplicationUserID(remoteServer, UserID, applicationID).Length > 0)
                {
                    return true;
                }
                else
                {
                    if (displayWarning)
                    {
                        MessageBox.Show("The currently logged in user has not had their OpenPM User ID" + Environment.NewLine +
                                "linked to their Solsalio user. Please use the Application Sync screen" + Environment.NewLine +
                                "under the Administrative menu to link the accounts.", "OpenPM User ID not linked");
                    }
                        return false;
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion CheckOpenPMUserMapped

        #region Fill*Combo
        public static void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName, NStandardCombo boundControl)
        {
            const string METHOD_NAME = "FillBoundCombo()";

            try
            {
                FillBoundCombo(remoteServer, valueColumn, displayColumn, tableName, boundControl, null);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }

        public static void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName, NStandardCombo boundControl, string searchCriteria)
        {
            const string METHOD_NAME = "FillBoundCombo()";

            try
            {
                FillBoundCombo(remoteServer, valueColumn, displayColumn, tableName, boundControl, searchCriteria, false, false);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }


        public static void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName, NStandardCombo boundControl, string searchCriteria, bool includeNullOption)
        {
            const string METHOD_NAME = "FillBoundCombo()";

            try
            {
                // This forwards with a blank row only, no "(All)".
                FillBoundCombo(remoteServer, valueColumn, displayColumn, tableName, boundControl, searchCriteria, false, includeNullOption);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Core table-based fill. It sends the column names, table name and criteria to
        /// common_combo_retrieve_p, waits for the result, appends any requested extra rows to the
        /// first returned table, sorts that table's default view by the display column, binds the
        /// table and sizes the drop-down. The extra rows fill column 0 and column 1 by position, so
        /// the procedure's result must have the value column first and the display column second,
        /// and column 0 must accept DBNull.
        /// </summary>
        public static void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName,
            NStandardCombo boundControl, string searchCriteria, bool includeAllOption,
            bool includeNullOption)
        {
            const string METHOD_NAME = "FillBoundCombo()";

            var arrayParameters = new ArrayList();
            DataSet dataSet = null;

            try
            {
                // The column names and the table name are declared VarChar with size 100, and the
                // criteria with size 1000. All four are input parameters built by
                // CreateParamObject.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@value_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, valueColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@display_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, displayColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@table_name",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, tableName));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@search_criteria",
                    SqlDbType.VarChar, 1000, "", ParameterDirection.Input, searchCriteria));

                // Task.Run moves the remote call onto a thread-pool thread, away from the UI
                // thread's synchronization context, and the next line blocks until it finishes.
                // Any await inside the call therefore resumes on the pool and does not need the UI
                // thread that is waiting here.
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_combo_retrieve_p", false, arrayParameters));

                // Task.Result rethrows any failure from the task inside an AggregateException. A
                // TortaraException or SqlException raised during the remote call therefore reaches
                // the general Exception handler below and is wrapped again, not the
                // TortaraException branch.
                dataSet = CMTask.Result;

                // The blank choice is appended at the end of the table. Its place in the list
                // comes from the view sort set below, where an empty display text orders ahead of
                // any non-empty text.
                if (includeNullOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = "";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                // The "(All)" row also carries DBNull as its value, so a bound SelectedValue is
                // DBNull for both extra rows. Only their display text tells them apart.
                if (includeAllOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();
                    dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = "(All)";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                // The sort is applied to the DefaultView, not to the rows. Binding a DataTable to
                // a list control goes through its DefaultView, so the list shows this order.
                // Setting the sort before DataSource means the items appear already in order.
                dataSet.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                // DisplayMember and ValueMember are set before DataSource. GetDropDownWidth runs
                // after it because that method measures the items of the current DataSource and
                // would fail on a null one.
                boundControl.DataSource = dataSet.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        public static void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName,
            NStandardCombo boundControl, string searchCriteria, bool includeAllOption,
            bool includeNullOption, string sortByColumn)
        {
            const string METHOD_NAME = "FillBoundCombo()";

            var arrayParameters = new ArrayList();
            DataSet dataSet = null;

            try
            {
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@value_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, valueColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@display_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, displayColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@table_name",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, tableName));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@search_criteria",
                    SqlDbType.VarChar, 1000, "", ParameterDirection.Input, searchCriteria));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@sort_by",
                    SqlDbType.VarChar, 50, "", ParameterDirection.Input, sortByColumn));

                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_combo_retrieve_p", false, arrayParameters));

                dataSet = CMTask.Result;

                if (includeNullOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = " ";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                if (includeAllOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();
                    dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = "(All)";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                // Example: sortByColumn "seq" gives the view sort "seq ASC". Both null and "" fall
                // back to the display column, for instance "description ASC". The chosen name must
                // exist in the returned table, or setting Sort throws, and the caller receives a
                // TortaraException.
                if (sortByColumn == "" || sortByColumn == null)
                    dataSet.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                else
                {
                    dataSet.Tables[0].DefaultView.Sort = sortByColumn + " ASC";
                }

                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = dataSet.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        public static void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName,
            NStandardCombo boundControl, string searchCriteria, bool includeAllOption,
            bool includeNullOption, string sortByColumn, int insertAllNullAt)
        {
            const string METHOD_NAME = "FillBoundCombo()";

            var arrayParameters = new ArrayList();
            DataSet dataSet = null;

            try
            {
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@value_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, valueColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@display_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, displayColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@table_name",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, tableName));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@search_criteria",
                    SqlDbType.VarChar, 1000, "", ParameterDirection.Input, searchCriteria));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@sort_by",
                    SqlDbType.VarChar, 50, "", ParameterDirection.Input, sortByColumn));

                // The same blocking Task.Run pattern as the overloads above, written as a single
                // expression. Failures from the call arrive as an AggregateException in the same
                // way.
                dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_combo_retrieve_p", false, arrayParameters)).Result;

                if (includeNullOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = " ";

                    dataRow.EndEdit();

                    // Rows.InsertAt puts the row at that index and shifts the later rows down. An
                    // index beyond the row count adds the row at the end instead.
                    dataSet.Tables[0].Rows.InsertAt(dataRow, insertAllNullAt);
                }

                if (includeAllOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();
                    dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = "(All)";

                    dataRow.EndEdit();

                    // Both extra rows go to the same index, and the "(All)" row is inserted
                    // second, so it lands above the blank row. Example with insertAllNullAt 0 and
                    // both flags true: row 0 is "(All)", row 1 is the blank row, and the returned
                    // rows start at index 2.
                    dataSet.Tables[0].Rows.InsertAt(dataRow, insertAllNullAt);
                }

                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = dataSet.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Fills the combo from any stored procedure called without parameters. It adds no extra
        /// rows and sets no sort, so the procedure's row order is the list order.
        /// </summary>
        public static void FillBoundCombo(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn)
        {
            DataSet ds = null;
            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false));

                ds = CMTask.Result;

                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = ds.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// ToolStripComboBox overload that binds through the inner ComboBox. It has no drop-down
        /// width step, because GetDropDownWidth accepts only an NStandardCombo.
        /// </summary>
        public static void FillBoundCombo(ToolStripComboBox boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn, bool includenull)
        {
            DataSet ds = null;
            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false));

                ds = CMTask.Result;

                boundControl.ComboBox.DisplayMember = displayColumn;
                boundControl.ComboBox.ValueMember = valueColumn;
                boundControl.ComboBox.DataSource = ds.Tables[0];
                // The blank row is added after the table is bound. A bound view reflects rows
                // added to its table, and no sort is set here, so the blank row appears at the end
                // of the list.
                if (includenull)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr.BeginEdit();
                    dr[0] = DBNull.Value;
                    dr[1] = "";
                    dr.EndEdit();
                    ds.Tables[0].Rows.Add(dr);
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        public static DataTable FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string filterColumn, string tableName,
            NStandardCombo boundControl, string searchCriteria, bool includeAllOption,
            bool includeNullOption)
        {
            const string METHOD_NAME = "FillBoundCombo()";

            var arrayParameters = new ArrayList();
            DataSet dataSet = null;

            try
            {
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@value_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, valueColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@display_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, displayColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@filter_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, filterColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@table_name",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, tableName));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@search_criteria",
                    SqlDbType.VarChar, 1000, "", ParameterDirection.Input, searchCriteria));

                dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_combo_retrieve_with_filter_p", false, arrayParameters)).Result;

                if (includeNullOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = "";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                if (includeAllOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();
                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = "(All)";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                dataSet.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = dataSet.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);

                // The returned reference is the bound table itself. Rows the caller adds or
                // removes appear in the combo, but the drop-down width is not recalculated.
                return dataSet.Tables[0];
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        ///<summary>
        ///This procedure fills the combo box and also passes parameters to the combo box.
        ///</summary>
        ///<param name="boundControl"></param>
        ///<param name="remoteServer"></param>
        ///<param name="selectProcedure"></param>
        ///<param name="displayColumn"></param>
        ///<param name="valueColumn"></param>
        ///<param name="inludeAll"></param>
        ///<param name="includeNull"></param>
        ///<param name="sortAlphabetically"></param>
        ///<param name="parameters"></param>
        ///<list>
        ///<listheader>
        ///<title>FillBoundCombo(o,s,s,s,s,b,b,b,oo)</title>
        ///<description>Fill a bound control from a stored procedure. Parameters can be specified. The list can be sorted alphabeticall and with optional 'null' or '(All)' field at the top.</description>
        ///</listheader>
        ///<item>
        ///<term>Passing parameters to the Procedure</term>
        ///<description>Any number of additional parameters to be passed to the server.  Each will be put in the order passed.  The CreateParamObjectt is used to create the parameters prior to the call.  If you are constructing a listed parameter from an array then use the notation "new object[] { }" to being and end your parameter list.</description>
        ///</item>
        ///</list>
        ///<example>
        ///<code lang="VB">
        ///FillBoundCombo(mBoundControl, utilBase.RemoteServer, "procedure_name", "description_column", "id_column", True, True, True, arrayListParametrs)
        ///</code>
        ///<code lang="C#">
        ///FillBoundCombo(m_boundControl,utilBase.RemoteServer,"procedure_name", "description_column", "id_column", true, true, true, arrayListParameters)
        ///</code>
        ///</example>
        public static void FillBoundCombo(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn,
            bool inludeAll, bool includeNull, bool sortAlphabetically, params object[] parameters)
        {
            const string METHOD_NAME = "FillBoundCombo(13)";

            try
            {
                DataSet ds = null;

                // When a caller passes no trailing arguments, parameters is an empty array rather
                // than null, and that array is what GetData receives.
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false, parameters));

                ds = CMTask.Result;

                if (includeNull)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr.BeginEdit();
                    dr[0] = DBNull.Value;
                    dr[1] = "";
                    dr.EndEdit();
                    ds.Tables[0].Rows.Add(dr);
                }

                if (inludeAll)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr.BeginEdit();
                    dr[0] = DBNull.Value;
                    dr[1] = "(All)";
                    dr.EndEdit();

                    ds.Tables[0].Rows.Add(dr);
                }

                // Adding "(All)" forces the display-column sort even when sortAlphabetically is
                // false, so the appended rows do not stay at the bottom. With both flags false the
                // procedure's order is kept, and a blank row stays last.
                if (sortAlphabetically || inludeAll)
                {
                    ds.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                }


                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = ds.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        ///<summary>
        ///This procedure fills the combo box from a stored procedure.
        ///</summary>
        ///<param name="boundControl"></param>
        ///<param name="remoteServer"></param>
        ///<param name="selectProcedure"></param>
        ///<param name="displayColumn"></param>
        ///<param name="valueColumn"></param>
        ///<param name="includenull"></param>
        ///<list>
        ///<listheader>
        ///<title>FillBoundCombo(o,s,s,s,s,b)</title>
        ///<description>Fill a bound control from a stored procedure.</description>
        ///</listheader>
        ///</list>
        ///<example>
        ///<code lang="VB">
        ///FillBoundCombo(mBoundControl, utilBase.RemoteServer, "procedure_name", "description_column", "id_column", True)
        ///</code>
        ///<code lang="C#">
        ///FillBoundCombo(m_boundControl,utilBase.RemoteServer,"procedure_name", "description_column", "id_column", true)
        ///</code>
        ///</example>
        public static void FillBoundCombo(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn,
            bool includenull)
        {
            // This parameterless-procedure fill always sorts the view by the display column. The
            // optional blank row is added after binding, and its empty text places it ahead of
            // every non-empty entry in the sorted list.
            DataSet ds = null;
            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false));

                ds = CMTask.Result;

                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = ds.Tables[0];
                if (includenull)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr.BeginEdit();
                    dr[0] = DBNull.Value;
                    dr[1] = "";
                    dr.EndEdit();
                    ds.Tables[0].Rows.Add(dr);
                }

                ds.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// ToolStripComboBox version of the sort_by fill. It sends the same five parameters, uses
        /// the same single-space blank row and chooses the sort column by the same rule, but skips
        /// the drop-down width step.
        /// </summary>
        public static void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName, ToolStripComboBox boundControl, string searchCriteria, bool includeAllOption, bool includeNullOption, string sortByColumn)
        {
            string METHOD_NAME = "FillBoundCombo()";

            var arrayParameters = new ArrayList();
            DataSet dataSet = null;

            try
            {
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@value_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, valueColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@display_column",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, displayColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@table_name",
                    SqlDbType.VarChar, 100, "", ParameterDirection.Input, tableName));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@search_criteria", SqlDbType.VarChar, 1000, "", ParameterDirection.Input, searchCriteria));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@sort_by", SqlDbType.VarChar, 50, "", ParameterDirection.Input, sortByColumn));

                dataSet = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_combo_retrieve_p", false, arrayParameters)).Result;

                if (includeNullOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = " ";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                if (includeAllOption)
                {
                    DataRow dataRow = dataSet.Tables[0].NewRow();
                    dataRow = dataSet.Tables[0].NewRow();

                    dataRow.BeginEdit();

                    dataRow[0] = DBNull.Value;
                    dataRow[1] = "(All)";

                    dataRow.EndEdit();

                    dataSet.Tables[0].Rows.Add(dataRow);
                }

                if (sortByColumn == "" || sortByColumn == null)
                    dataSet.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                else
                {
                    dataSet.Tables[0].DefaultView.Sort = sortByColumn + " ASC";
                }
                boundControl.ComboBox.DisplayMember = displayColumn;
                boundControl.ComboBox.ValueMember = valueColumn;
                boundControl.ComboBox.DataSource = dataSet.Tables[0];
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Stored-procedure fill with an optional "(All)" row. The trailing parameters go to
        /// GetData as one array.
        /// </summary>
        public static void FillBoundCombo(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn, bool bInludeAll, bool bSortAlphabetically, params object[] parameters)
        {
            DataSet ds = null;

            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false, parameters));

                ds = CMTask.Result;

                if (bInludeAll)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr = ds.Tables[0].NewRow();
                    dr.BeginEdit();
                    dr[0] = DBNull.Value;
                    dr[1] = "(All)";
                    dr.EndEdit();

                    ds.Tables[0].Rows.Add(dr);
                    ds.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                }
                // Taking the two flags case by case: with bInludeAll true, the sort is already set
                // inside the branch above; with bInludeAll false, this condition is true. Every
                // combination therefore ends with the view sorted ascending by the display column.
                if (bSortAlphabetically || !bInludeAll)
                {
                    ds.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                }
                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = ds.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Fill that can sort in either direction. No extra rows are added, and nothing is sorted
        /// when bSortAlphabetically is false.
        /// </summary>
        public static void FillBoundCombo(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn, bool bSortAlphabetically, int sortDirection, params object[] parameters)
        {
            DataSet ds = null;

            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false, parameters));

                ds = CMTask.Result;

                if (bSortAlphabetically)
                {

                    // sortDirection 2 sorts descending; 1 or any other value sorts ascending.
                    // Example with a display column "name": (true, 2) gives "name DESC", (true, 0)
                    // gives "name ASC", and (false, 2) sets no sort.
                    if (sortDirection == 1)
                        ds.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                    else if (sortDirection == 2)
                        ds.Tables[0].DefaultView.Sort = displayColumn + " DESC";
                    else
                    {
                        ds.Tables[0].DefaultView.Sort = displayColumn + " ASC";
                    }

                }
                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = ds.Tables[0];
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        ///<summary>
        ///This procedure fills the combo box and also passes parameters to the combo box.
        ///</summary>
        /// <param name="boundControl"></param>
        ///<param name="remoteServer"></param>
        ///<param name="selectProcedure"></param>
        ///<param name="displayColumn"></param>
        /// <param name="valueColumn"></param>
        /// <param name="parameters"></param>
        /// <list>
        ///	<listheader>
        ///		<title>FillBoundCombo(o,s,s,s,s,o)</title>
        ///		<description>Fill a bound control from a stored procedure. Parameters can be specified.</description>
        ///	</listheader>
        ///	<item>
        ///		<term>Passing parameters to the Procedure</term>
        ///		<description>Any number of additional parameters to be passed to the server.  Each will be put in the order passed.  The CreateParamObjectt is used to create the parameters prior to the call.  If you are constructing a listed parameter from an array then use the notation "new object[] { }" to being and end your parameter list.</description>
        ///	</item>
        /// </list>
        /// <example>
        ///<code lang="VB">
        /// FillBoundCombo(mBoundControl, utilBase.RemoteServer, "procedure_name", "description_column", "id_column", new object[] {"m","f"})
        ///</code>
        ///<code lang="C#">
        ///FillBoundCombo(m_boundControl,utilBase.RemoteServer,"procedure_name", "description_column", "id_column", new object[] {"m","f"})
        ///</code>
        /// </example>
        public static void FillBoundCombo(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn, object[] parameters)
        {
            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                // Overload resolution sends this call to the seven-argument overload with true in
                // its bInludeAll slot. A list filled through this overload therefore always gets
                // an "(All)" row and is sorted by the display column.
                FillBoundCombo(boundControl, remoteServer, selectProcedure, displayColumn, valueColumn, true, parameters);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        ///<summary>
        ///This procedure fills the combo box and also passes parameters to the combo box.
        ///</summary>
        /// <param name="boundControl"></param>
        ///<param name="remoteServer"></param>
        ///<param name="selectProcedure"></param>
        ///<param name="displayColumn"></param>
        /// <param name="valueColumn"></param>
        /// <param name="bInludeAll"></param>
        /// <param name="parameters"></param>
        /// <list>
        ///	<listheader>
        ///		<title>FillBoundCombo(o,s,s,s,s,b,o)</title>
        ///		<description>Fill a bound control from a stored procedure. Parameters can be specified.</description>
        ///	</listheader>
        ///	<item>
        ///		<term>Passing parameters to the Procedure</term>
        ///		<description>Any number of additional parameters to be passed to the server.  Each will be put in the order passed.  The CreateParamObjectt is used to create the parameters prior to the call.  If you are constructing a listed parameter from an array then use the notation "new object[] { }" to being and end your parameter list.</description>
        ///	</item>
        /// </list>
        /// <example>
        ///<code lang="VB">
        /// FillBoundCombo(mBoundControl, utilBase.RemoteServer, "procedure_name", "description_column", "id_column", false, new object[] {"m","f"})
        ///</code>
        ///<code lang="C#">
        ///FillBoundCombo(m_boundControl,utilBase.RemoteServer,"procedure_name", "description_column", "id_column", false, new object[] {"m","f"})
        ///</code>
        /// </example>
        public static void FillBoundCombo(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn, bool bInludeAll, object[] parameters)
        {
            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                // This call resolves to the eight-argument fill (bInludeAll, bSortAlphabetically,
                // params), with sorting requested as true.
                FillBoundCombo(boundControl, remoteServer, selectProcedure, displayColumn, valueColumn, bInludeAll, true, parameters);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Unlike the other fills, this one sets no view sort, so rows keep the procedure's order.
        /// The optional blank row is inserted at index 0, at the top, rather than appended.
        /// </summary>
        public static void FillBoundComboNoSorting(NStandardCombo boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn,
            bool includenull)
        {
            DataSet ds = null;
            string METHOD_NAME = "FillBoundCombo(1)";

            try
            {
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false));

                ds = CMTask.Result;

                boundControl.DisplayMember = displayColumn;
                boundControl.ValueMember = valueColumn;
                boundControl.DataSource = ds.Tables[0];
                if (includenull)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    dr.BeginEdit();
                    dr[0] = DBNull.Value;
                    dr[1] = "";
                    dr.EndEdit();
                    ds.Tables[0].Rows.InsertAt(dr, 0);
                    // Selecting index 0 makes the blank row the starting choice, so SelectedValue
                    // starts as DBNull. Without includenull, the combo keeps whatever selection
                    // binding gave it.
                    boundControl.SelectedIndex = 0;
                }
                boundControl.DropDownWidth = GetDropDownWidth(boundControl);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        public static void FillBoundListControl(ListControl boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn)
        {
            const string METHOD_NAME = "FillBoundListControl()";
            try
            {
                // The null literal reaches the params parameter as a null array, not as an array
                // holding one null. That null is what GetData receives as its argument list.
                FillBoundListControl(boundControl, remoteServer, selectProcedure, displayColumn, valueColumn, null);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }

        /// <summary>
        /// Generic version for any ListControl, such as a combo box or a list box. It adds no extra
        /// rows, sets no sort and does not change the drop-down width.
        /// </summary>
        public static void FillBoundListControl(ListControl boundControl, string remoteServer, string selectProcedure, string displayColumn, string valueColumn, params object[] arguments)
        {
            DataSet ds = null;

            string METHOD_NAME = "FillBoundListControl()";
            try
            {
                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData(selectProcedure, false, arguments));

                ds = CMTask.Result;

                // Here DataSource is set before DisplayMember and ValueMember, the reverse of the
                // combo fills. The ToString calls throw on a null column name, and the caller then
                // receives a TortaraException.
                boundControl.DataSource = ds.Tables[0];
                boundControl.DisplayMember = displayColumn.ToString();
                boundControl.ValueMember = valueColumn.ToString();
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        ///<summary>
        ///Fills a bound list control from a table through the common combo procedure.
        /// displayColumn and valueColumn are supported.
        ///</summary>
        ///<param name="remoteServer">The remote server to connect to.</param>
        ///<param name="valueColumn">The column to use as the controls value.</param>
        ///<param name="displayColumn">The column to display.</param>
        ///<param name="tableName">The table to select the data from.</param>
        /// <param name="boundControl"></param>
        /// <list>
        ///	<listheader>
        ///		<title>FillBoundListControl(s,s,s,s,o)</title>
        ///		<description>Fill a bound control from a stored procedure.</description>
        ///	</listheader>
        ///</list>
        /// <example>
        ///<code lang="VB">
        /// FillBoundListControl(utilBase.remoteServer, "statusID", "status", "tlkpStatus", mStatusControl)
        ///</code>
        ///<code lang="C#">
        /// FillBoundListControl(utilBase.remoteServer, "statusID", "status", "tlkpStatus", m_statusControl)
        ///</code>
        /// </example>
        public static void FillBoundListControl(string remoteServer, string valueColumn, string displayColumn, string tableName, ListControl boundControl)
        {
            const string METHOD_NAME = "FillBoundListControl()";

            try
            {
                // Null search criteria is forwarded and reaches the procedure as the
                // @search_criteria value.
                FillBoundListControl(remoteServer, valueColumn, displayColumn, tableName, boundControl, null);
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        ///<summary>
        ///Fills a bound list control from a table through the common combo procedure.
        /// displayColumn, valueColumn and a search criteria are supported.
        ///</summary>
        ///<param name="remoteServer">The remote server to connect to.</param>
        ///<param name="valueColumn">The column to use as the controls value.</param>
        ///<param name="displayColumn">The column to display.</param>
        ///<param name="tableName">The table to select the data from.</param>
        /// <param name="boundControl"></param>
        ///<param name="searchCriteria">The criteria to use in the where clause of the resulting select</param>
        /// <list>
        ///	<listheader>
        ///		<title>FillBoundListControl(s,s,s,s,o,s)</title>
        ///		<description>Fill a bound control from a stored procedure.</description>
        ///	</listheader>
        ///</list>
        /// <example>
        ///<code lang="VB">
        /// FillBoundListControl(utilBase.remoteServer, "statusID", "status", "tlkpStatus", mStatusControl, "status <> deleted")
        ///</code>
        ///<code lang="C#">
        /// FillBoundListControl(utilBase.remoteServer, "statusID", "status", "tlkpStatus", m_statusControl, "status <> deleted")
        ///</code>
        /// </example>
        public static void FillBoundListControl(string remoteServer, string valueColumn, string displayColumn, string tableName, ListControl boundControl, string searchCriteria)
        {
            string METHOD_NAME = "FillBoundListControl()";
            ArrayList arrayParameters = new ArrayList();
            System.Data.DataSet ds = null;

            try
            {
                // Sends the same four parameters to the same procedure as the table-based
                // FillBoundCombo. The list control gets no extra rows, no sort and no width
                // change.
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@value_column", SqlDbType.VarChar, 100, "", ParameterDirection.Input, valueColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@display_column", SqlDbType.VarChar, 100, "", ParameterDirection.Input, displayColumn));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@table_name", SqlDbType.VarChar, 100, "", ParameterDirection.Input, tableName));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@search_criteria", SqlDbType.VarChar, 1000, "", ParameterDirection.Input, searchCriteria));

                var CMTask = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("common_combo_retrieve_p", false, arrayParameters));

                ds = CMTask.Result;

                boundControl.DataSource = ds.Tables[0];
                boundControl.DisplayMember = displayColumn.ToString();
                boundControl.ValueMember = valueColumn.ToString();
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push("Common", METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", "Common", METHOD_NAME, expt);
            }
        }

        ///<summary>
        ///Procedure to control filling a site combo box 
        ///</summary>
        ///<param name="cboSiteFilter"></param>
        ///<param name="currentLocation"></param>
        ///<param name="SiteList"></param>
        ///<param name="siteID"></param>        
        public static void FillSiteCombo(NStandardCombo cboSiteFilter, int currentLocation, SiteList SiteList, int siteID)
        {
            string METHOD_NAME = "FillSiteCombo";
            try
            {
                // SiteList fills the combo itself from UserActiveSites and the current location.
                // The value selection and the enabled state are then set here.
                SiteList.FillBoundCombo(cboSiteFilter, currentLocation, (SiteList.UserActiveSites));
                // Setting SelectedValue after the fill selects the row whose value member equals
                // siteID.
                cboSiteFilter.SelectedValue = siteID;

                // With one site or none there is nothing to choose, so the combo is disabled; two
                // or more items enable it. Example: three active sites leave it enabled, and a
                // single site disables it with that site showing.
                if (cboSiteFilter.Items.Count > 1)
                    cboSiteFilter.Enabled = true;
                else
                    cboSiteFilter.Enabled = false;
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion  end Fill*

        #region GetDropdownWidth
        /// <summary>
        /// Computes a drop-down width that fits the longest display text. Each item's text has
        /// trailing spaces trimmed and is measured in the combo's font; the widest value gets 10
        /// pixels added and is rounded. The result is capped at the width of the screen working
        /// area showing the combo and raised to at least the combo's own width. Only a DataTable, a
        /// CodeTableItemCollection or a List&lt;ComboItem&gt; is measured, the last two only when
        /// DisplayMember is "Description"; any other source ends with at least the combo width.
        /// </summary>
        public static int GetDropDownWidth(NStandardCombo comboControl)
        {
            const string METHOD_NAME= "GetDropDownWidth";

            try
            {
                // The Graphics object is created from the combo itself, so MeasureString measures
                // against that control.
                Graphics g = comboControl.CreateGraphics();
                var _width = 0F;
                SizeF size;

                // The type tests use exact types, so a class derived from DataTable or from these
                // collections falls through to no measuring. A null DataSource throws at GetType,
                // and the error leaves wrapped in a TortaraException.
                if (comboControl.DataSource.GetType() == typeof(DataTable) && ((DataTable)comboControl.DataSource).Rows.Count > 0)
                {
                    //Using a datatable object to provide data for the datasource
                    foreach (DataRow row in ((DataTable)comboControl.DataSource).Rows)
                    {
                        // The loop keeps only the largest width seen. TrimEnd means padded values
                        // are measured by their visible text, so "Active    " counts as "Active".
                        // The DataTable branch reads row[DisplayMember], so DisplayMember must
                        // name a column of that table.
                        _width = Math.Max(_width,
                            (size = g.MeasureString(row[comboControl.DisplayMember].ToString().TrimEnd(), comboControl.Font)).Width);
                    }
                }
                else if (comboControl.DataSource.GetType() == typeof(CodeTableItemCollection) && ((CodeTableItemCollection)comboControl.DataSource).Count > 0
        && comboControl.DisplayMember == "Description")
                {
                    //Using a CodeTableItemCollection object to provide data for the datasource
                    foreach (CodeTableItem item in ((CodeTableItemCollection)comboControl.DataSource))
                    {
                        _width = Math.Max(_width,
                             (size = g.MeasureString(item.Description.TrimEnd(), comboControl.Font)).Width);
                    }
                }
                else if (comboControl.DataSource.GetType() == typeof(List<ComboItem>) && ((List<ComboItem>)comboControl.DataSource).Count > 0
&& comboControl.DisplayMember == "Description")
                {
                    //Using a List<ComboItem> object to provide data for the datasource
                    foreach (ComboItem item in ((List<ComboItem>)comboControl.DataSource))
                    {
                        _width = Math.Max(_width,
    (size = g.MeasureString(item.Description.TrimEnd(), comboControl.Font)).Width);
                    }
                }
                _width += 10; // don't know why, but this seems to be helpful when adding scrolling
                // Example: a widest text of 183.4 px becomes 193.4 and then rounds to 193.
                // decimal.Round rounds half to even by default, so 192.5 becomes 192 and 193.5
                // becomes 194.
                int dropDownWidth = (int)decimal.Round(Convert.ToDecimal(_width), 0);
                // Example: on a 1920-px working area, a 2500-px result is cut to 1920. The working
                // area belongs to the screen that shows the combo, so with several monitors the
                // limit is that monitor's width.
                if (dropDownWidth > Screen.GetWorkingArea(comboControl).Width)
                {
                    dropDownWidth = Screen.GetWorkingArea(comboControl).Width;
                }
                // Example: a 193-px result for a combo 250 px wide is raised to 250, so the list
                // never opens narrower than the box.
                if (dropDownWidth < comboControl.Width)
                {
                    dropDownWidth = comboControl.Width;
                }
                g.Dispose();

                return dropDownWidth;
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion

        #region GetUserSiteID
        /// <summary>
        /// Reads appObject.SiteList.UserActiveSites, which is enumerated by the LINQ Count() call.
        /// A null appObject or SiteList fails on that first read, and the caller receives a
        /// TortaraException.
        /// </summary>
        public static int GetUserSiteID(App appObject)
        {
            const string METHOD_NAME = "GetUserSiteID";

            try
            {
                // With more than one active site, the current location is used. With exactly one,
                // that site's ID is returned. With none, indexing [0] fails and surfaces as a
                // TortaraException.
                if ((appObject.SiteList.UserActiveSites).Count() > 1)
                {
                    return appObject.SiteList.UserActiveSites.CurrentLocation.ID;
                }
                else
                {
                    return Convert.ToInt32((appObject.SiteList.UserActiveSites)[0].ID);
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion

        #region LaunchDefaultBrowserWithURLOrFilePath
        ///<summary>
        ///Given a url or local file path, launch the default browser that the user has selected.  Right now
        ///we do not support launching files with Stack or default to Internet Explorer
        /// </summary>
        /// <param name="urlOrFilePath"></param>
        public static void LaunchDefaultBrowserWithURLOrFilePath(string urlOrFilePath)
        {
            string METHOD_NAME = "LaunchDefaultBrowserWithURLOrFilePath";

            try
            {
                // The default browser's executable name comes from two helpers in
                // Tortara.Framework.Common.CommonMethods. The switch below compares a lower-cased
                // copy of that name, so letter case does not matter.
                string programName = Tortara.Framework.Common.CommonMethods.GetBrowserSimpleName(Tortara.Framework.Common.CommonMethods.GetSystemDefaultBrowser());
                System.Diagnostics.Process proc = new System.Diagnostics.Process();

                proc.StartInfo.FileName = programName;

                // The target is wrapped in double quotes so that a path with spaces stays a single
                // argument. Each embedded quote becomes %22, so it cannot end that argument early,
                // and null is treated as empty. Example: C:\My Docs\a"b.htm becomes "C:\My
                // Docs\a%22b.htm".
                string quotedTarget = "\"" + (urlOrFilePath ?? "").Replace("\"", "%22") + "\"";

                bool validPath = true;
                // Only four executable names are recognised, and the lower-cased name must match
                // one exactly. A name returned with a directory or a different file name falls to
                // the default case.
                switch (programName.ToLower())
                {
                    case ("msedge.exe"):
                        //Microsoft Edge was not loaded our document and gave a command line error so I had to use -new-window instead of --new-window
                        proc.StartInfo.Arguments = "-new-window " + quotedTarget;
                        break;
                    case ("chrome.exe"):
                        proc.StartInfo.Arguments = "-new-window " + quotedTarget;
                        break;
                    case ("iexplore.exe"):
                        proc.StartInfo.Arguments = "-new " + quotedTarget;
                        break;
                    case ("firefox.exe"):
                        proc.StartInfo.Arguments = "-new-window " + quotedTarget;
                        break;
                    // For an unrecognised browser nothing is started. A modal message box names
                    // the supported browsers, and the method then returns normally without
                    // throwing.
                    default:
                        validPath = false;
                        break;
                }

                if (validPath)
                    proc.Start();
                else
                    MessageBox.Show("We are unable to recognize your default browser. Supported browsers are MSEdge, Internet Explorer 10+, Chrome, Firefox.", "Unknown Browser Detected");
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion end LauchDefaultBrowserWithURLOrFilePath

        #region LoadPhoto
        ///<summary>
        ///Procedure to load a photo.
        ///</summary>
        ///<param name="keyId">The key id of the photo</param>
        ///<param name="format">The format of the image to be loaded.</param>
        ///<param name="type">Where the image is stored on the server.</param>
        ///<param name="remoteServer">The remote server.</param>
        /// <param name="overrideLocalFolderPreference">Allows for the calling form to specify in code where the image should be saved on the client.</param>
        public static Image LoadPhoto(string keyId, Remote.Shared.Enumerators.ImageFormat format, Remote.Shared.Enumerators.ImageTypes type, string remoteServer, string clientID, string instanceID, bool overrideLocalFolderPreference)
        {
            // Returns the image Imaging.LoadImage finds for keyId. When it finds none the
            // "NoPhoto" resource is returned, and when keyId is empty the "NoPatient" resource is
            // returned. A Photos folder beside this assembly is passed to Imaging as the local
            // location.
            const string methodName = "LoadPhoto";

            try
            {
                // Only the empty string counts as having no key. A null keyId is not equal to "",
                // so it goes on to Imaging.LoadImage.
                if (keyId != "")
                {
                    string localPath = "";
                    // CodeBase is a file: URI for the assembly. Taking its directory leaves the
                    // file: scheme and separators ahead of the drive, and the TrimStart below
                    // removes them.
                    localPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                    localPath += ("\\Photos\\");
                    // TrimStart with a char array strips every leading character that is in the
                    // set f, i, l, e, colon and backslash, rather than one literal prefix.
                    // Example: "file:\C:\App\Photos\" becomes "C:\App\Photos\"; trimming stops at
                    // the capital C, which is not in the set.
                    localPath = localPath.TrimStart("file:\\".ToCharArray());

                    // The Photos folder is created only when overrideLocalFolderPreference is
                    // false. With the override set, the path is passed to Imaging without making
                    // sure it exists.
                    if ((!overrideLocalFolderPreference) && (!Directory.Exists(localPath)))
                    {
                        Directory.CreateDirectory(localPath);
                    }

                    // Imaging.LoadImage receives the key, format, type, server, local path,
                    // override flag and client and instance IDs. This method only decides what to
                    // return when the result is null.
                    Image returnImage = Imaging.LoadImage(keyId, format, type, remoteServer, localPath, overrideLocalFolderPreference, clientID, instanceID);
                    if (returnImage != null)
                    {
                        return returnImage;
                    }
                    else
                    {
                        // A null result is replaced with the "NoPhoto" placeholder, so this branch
                        // hands back the resource image rather than null.
                        returnImage = ResourceManagment.GetImage("NoPhoto");
                        return returnImage;
                    }
                }
                else
                {
                    return ResourceManagment.GetImage("NoPatient");
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, methodName);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
        }

        /// <summary>
        /// Same as the overload above, except that dteLastModified is also passed to
        /// Imaging.LoadImage.
        /// </summary>
        public static Image LoadPhoto(string keyId, Remote.Shared.Enumerators.ImageFormat format, Remote.Shared.Enumerators.ImageTypes type, string remoteServer, DateTime dteLastModified, string clientID, string instanceID, bool overrideLocalFolderPreference)
        {
            const string methodName = "LoadPhoto";

            try
            {
                if (keyId != "")
                {
                    string localPath = "";
                    localPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                    localPath += ("\\Photos\\");
                    localPath = localPath.TrimStart("file:\\".ToCharArray());

                    if ((!overrideLocalFolderPreference) && (!Directory.Exists(localPath)))
                    {
                        Directory.CreateDirectory(localPath);
                    }

                    Image returnImage = Imaging.LoadImage(keyId, format, type, remoteServer, localPath, overrideLocalFolderPreference, dteLastModified, clientID, instanceID);
                    if (returnImage != null)
                    {
                        return returnImage;
                    }
                    else
                    {
                        returnImage = ResourceManagment.GetImage("NoPhoto");
                        return returnImage;
                    }
                }
                else
                {
                    return ResourceManagment.GetImage("NoPatient");
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, methodName);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
        }
        #endregion  end LoadPhoto

        #region LockControl
        ///<summary>
        ///Lock a single control, going into panels and group boxes.
        ///</summary>
        ///<param name="control">The control on the form to lock</param>
        ///<param name="lockControls">Do you want to lock the controls (true) or unlock the controls (false)</param>
        public static void LockControl(Control control, bool lockControls)
        {
            // Locks or unlocks a single control according to its type. Containers in the panel and
            // group-box branches have their children handled by LockControls. Buttons and check
            // boxes are only enabled or disabled, while text boxes, calendars, checked list boxes
            // and numeric up-downs are also tinted. Type tests with is also match derived types,
            // so a control that fits several branches takes the first one.
            const string METHOD_NAME= "LockControl()";

            Color color;

            if (lockControls)
            {
                // Locked fields get the background colour with RGB 234, 231, 240. Unlocking sets
                // plain white, not whatever back colour the control had before.
                color = Color.FromArgb(234, 231, 240);
            }
            else
            {
                color = Color.White;
            }

            try
            {
                // Labels are never locked or recoloured, so captions keep their normal look on a
                // locked form.
                if (!(control is NLabel))
                {
                    // Resize panels, tab controls and tab pages fall into empty branches here, so
                    // passing one of them to LockControl leaves it and its children unchanged.
                    // LockControls, by contrast, recurses into all three.
                    if (control is NResizePanel)
                    {
                    }
                    else if (control is NPanel || control is NNicePanel)
                    {
                        // The container itself is not disabled; LockControls walks its children
                        // instead. The container therefore stays enabled while each child takes
                        // the lock state.
                        LockControls(control, lockControls);
                    }
                    else if (control is NButton)
                    {
                        control.Enabled = !lockControls;
                    }
                    else if (control is NCheckBox)
                    {
                        control.Enabled = !lockControls;
                    }
                    else if (control is NGroupBox)
                    {
                        LockControls(control, lockControls);
                    }
                    else if (control is NTabControl)
                    {
                    }
                    else if (control is TabPage)
                    {
                    }
                    else if (control is Tortara.Framework.Controls.TextBoxBase)
                    {
                        if (color != System.Drawing.Color.Transparent)
                            control.BackColor = color;
                        control.Enabled = !lockControls;
                    }
                    else if (control is NJanusCalendar)
                    {
                        if (color != System.Drawing.Color.Transparent)
                            control.BackColor = color;
                        control.Enabled = !lockControls;
                    }
                    else if (control is NCheckedListBox)
                    {
                        if (color != System.Drawing.Color.Transparent)
                            control.BackColor = color;
                        control.Enabled = !lockControls;
                    }
                    else if (control is NNumericUpDown)
                    {
                        if (color != System.Drawing.Color.Transparent)
                            control.BackColor = color;
                        control.Enabled = !lockControls;
                    }
                    else
                    {
                        control.Enabled = !lockControls;
                    }

                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }

        }
        #endregion

        #region LockControls
        ///<summary>
        ///Lock the controls on a parent container.
        ///</summary>
        ///<param name="containerControl">The parent container on the form.</param>
        ///<param name="lockControls">Do you want to lock the controls (true) or unlock the controls (false)</param>
        public static void LockControls(Control containerControl, bool lockControls)
        {
            // Applies the lock state to every direct child of containerControl. It recurses into
            // resize panels, panels, nice panels, tab controls, tab pages and group boxes, so one
            // call covers a whole section of a form. Labels are skipped at every level.
            string METHOD_NAME= "LockControls";

            var color = new Color();
            NStandardCombo cboControl = null;
            NJanusCalendar dtpControl = null;

            if (lockControls)
            {
                color = Color.FromArgb(234, 231, 240);
            }
            else
            {
                color = Color.White;
            }
            try
            {
                // Each level sees only its direct children; deeper controls are reached through
                // the recursive calls in the container branches.
                foreach (Control control in containerControl.Controls)
                {
                    if (!(control is NLabel))
                    {
                        if (control is NResizePanel)
                        {
                            LockControls(control, lockControls);
                        }
                        else if (control is NPanel || control is NNicePanel)
                        {
                            LockControls(control, lockControls);
                        }
                        else if (control is NTabControl)
                        {
                            LockControls(control, lockControls);
                        }
                        else if (control is TabPage)
                        {
                            LockControls(control, lockControls);
                        }
                        else if (control is NButton)
                        {
                            control.Enabled = !lockControls;
                        }
                        else if (control is NCheckBox)
                        {
                            control.Enabled = !lockControls;
                        }
                        else if (control is NGroupBox)
                        {
                            LockControls(control, lockControls);
                        }
                        else if (control is NStandardCombo)
                        {
                            // Combos are disabled and tinted like text boxes, through a typed
                            // reference to the combo.
                            cboControl = (NStandardCombo)control;
                            cboControl.Enabled = !lockControls;
                            if (color != System.Drawing.Color.Transparent)
                                cboControl.BackColor = color;
                        }
                        else if (control is NTabControl)
                        {
                            LockControls(control, lockControls);
                        }
                        else if (control is TabPage)
                        {
                            LockControls(control, lockControls);
                        }
                        else if (control is Tortara.Framework.Controls.TextBoxBase)
                        {
                            control.Enabled = !lockControls;
                            if (color != System.Drawing.Color.Transparent)
                                control.BackColor = color;
                        }
                        else if (control is NJanusCalendar)
                        {
                            // Calendars are made ReadOnly instead of disabled, so they stay
                            // enabled. Locking greys their text to RGB 172, 168, 153, and
                            // unlocking sets it back to black.
                            dtpControl = (NJanusCalendar)control;
                            dtpControl.ReadOnly = lockControls;
                            if (color != System.Drawing.Color.Transparent)
                                dtpControl.BackColor = color;

                            if (lockControls)
                            {
                                ((Control)dtpControl).ForeColor = Color.FromArgb(172, 168, 153);
                            }
                            else
                            {
                                ((Control)dtpControl).ForeColor = System.Drawing.Color.Black;
                            }
                        }
                        else if (control is NCheckedListBox)
                        {
                            control.Enabled = !lockControls;
                            if (color != System.Drawing.Color.Transparent)
                                control.BackColor = color;
                        }
                        else if (control is NNumericUpDown)
                        {
                            control.Enabled = !lockControls;
                            if (color != System.Drawing.Color.Transparent)
                                control.BackColor = color;
                        }
                        else
                        {
                            // Any control type not listed above, such as a plain WinForms control,
                            // is only enabled or disabled, without a colour change.
                            control.Enabled = !lockControls;
                        }
                    }
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion  end LockControls

        #region ResetLabel
        /// <summary>
        /// Walks the whole child tree of control. For each required input that is empty, it sets
        /// that input's AssociatedLabel fore colour to color, or a group box's own fore colour, and
        /// raises the shared requiredFieldIsNull flag, which is then returned. Only RestoreLabels
        /// clears the flag, so a validation pass should start with RestoreLabels; otherwise a true
        /// value left by an earlier pass is returned even when every field is now filled.
        /// </summary>
        public static bool ResetLabel(Control control, Color color)
        {
            string methodName = "ResetLabel()";

            try
            {
                if (control.HasChildren)
                {
                    foreach (Control childControl in control.Controls)
                    {
                        if (childControl is Tortara.Framework.Controls.TextBoxBase)
                        {
                            Tortara.Framework.Controls.TextBoxBase nText = (Tortara.Framework.Controls.TextBoxBase)childControl;
                            // A text box counts as empty only when its Text is exactly "" and it
                            // is visible. Whitespace such as " " counts as filled, and hidden
                            // required boxes are ignored.
                            if (nText.Required && childControl.Text == "" && childControl.Visible)
                            {
                                requiredFieldIsNull = true;
                                // Each required control here must have an AssociatedLabel. A null
                                // label throws, and the error is wrapped in a TortaraException.
                                nText.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NStandardCombo)
                        {
                            NStandardCombo combo = (NStandardCombo)childControl;
                            // A combo counts as empty when nothing is selected, that is when
                            // SelectedIndex is -1. Visibility is not checked. The blank DBNull row
                            // added by the fill methods is a real row, so choosing it gives an
                            // index of 0 or more and passes this test.
                            if (combo.Required && combo.SelectedIndex < 0)
                            {
                                requiredFieldIsNull = true;
                                combo.AssociatedLabel.ForeColor = color;
                            }
                        }

                        if (childControl is NJanusCalendar)
                        {
                            NJanusCalendar dt = (NJanusCalendar)childControl;
                            if (dt.Required && dt.Text.Length == 0 && dt.Visible)
                            {
                                requiredFieldIsNull = true;
                                dt.AssociatedLabel.ForeColor = color;
                            }
                        }

                        if (childControl is NTimeControl)
                        {
                            NTimeControl time = (NTimeControl)childControl;
                            // Time controls are tested on their Time string length, without a
                            // visibility check; calendars above are skipped when hidden.
                            if (time.Required && time.Time.Length == 0)
                            {
                                requiredFieldIsNull = true;
                                time.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is Tortara.Framework.Controls.NXceedDatePicker)
                        {
                            Tortara.Framework.Controls.NXceedDatePicker dt = (Tortara.Framework.Controls.NXceedDatePicker)childControl;
                            // The Xceed picker is tested on the raw text of its text box area,
                            // also without a visibility check.
                            if (dt.Required && dt.TextBoxArea.RawText == "")
                            {
                                requiredFieldIsNull = true;
                                dt.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NListBox)
                        {
                            NListBox nList = (NListBox)childControl;
                            // A list box needs at least one selected item, and a checked list box
                            // below needs at least one checked item.
                            if (nList.Required && nList.SelectedItems.Count == 0)
                            {
                                requiredFieldIsNull = true;
                                nList.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NCheckedListBox)
                        {
                            NCheckedListBox nList = (NCheckedListBox)childControl;
                            if (nList.Required && nList.CheckedItems.Count == 0)
                            {
                                requiredFieldIsNull = true;
                                nList.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NGroupBox)
                        {
                            NGroupBox box = (NGroupBox)childControl;
                            // isNull starts true and stays true only while no direct NRadioButton
                            // child is checked. A required group box with no radio buttons at all
                            // is therefore also treated as empty.
                            bool isNull = true;
                            foreach (Control subControl in childControl.Controls)
                            {
                                if (subControl is NRadioButton)
                                {
                                    NRadioButton rBtn = (NRadioButton)subControl;
                                    isNull = isNull && !rBtn.Checked;
                                }
                            }
                            // A group box has no associated label, so its own ForeColor is
                            // changed. That colours its caption, and child controls that have no
                            // ForeColor of their own inherit it too.
                            if (box.Required & isNull)
                            {
                                requiredFieldIsNull = true;
                                box.ForeColor = color;
                            }
                        }

                        // The recursive call returns the shared flag itself, so assigning it back
                        // keeps whatever any level set; once true, it stays true for the rest of
                        // the walk. Every child is visited, including group boxes already checked
                        // above, so required fields are found at any depth.
                        requiredFieldIsNull = ResetLabel(childControl, color);
                    }
                }
                return requiredFieldIsNull;
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, methodName);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
        }
        #endregion

        #region ResizeChild
        /// <summary>
        /// Grows the NPanel and NGroupBox children of a user control from its current size. Each
        /// growable child gets WidthFactor times (width minus FixedWidth) and HeightFactor times
        /// (height minus FixedHeight); children that are not Fill-docked are sized in the first
        /// pass and Fill-docked ones in the second. Containers that hold further panels or group
        /// boxes are then handed to ResizePanel or ResizeGroupBox. Exact type tests leave
        /// subclasses untouched, and with no catch block the method's own errors reach the caller
        /// unwrapped.
        /// </summary>
        public static void ResizeChild(System.Windows.Forms.UserControl userControl, double FixedHeight, double FixedWidth)
        {
            foreach (Control control in userControl.Controls)
            {
                if (control.GetType() == typeof(NPanel))
                {
                    NPanel tmpPanel = (NPanel)control;
                    if (tmpPanel.Parent.Equals(userControl))
                    {
                        if (tmpPanel.CanGrowHorizontally && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            // Example: WidthFactor 0.5 on a user control 801 px wide with
                            // FixedWidth 100 gives 0.5 × 701 = 350.5. Convert.ToInt32 rounds half
                            // to even, so the panel becomes 350 px; at 803 px the result is 351.5,
                            // which becomes 352.
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((userControl.Width) - (FixedWidth)));
                        }
                        if (tmpPanel.CanGrowVertically && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((userControl.Height) - (FixedHeight)));
                        }
                    }
                }
                else if (control.GetType() == typeof(NGroupBox))
                {
                    NGroupBox tmpGroupBox = (NGroupBox)control;
                    if (tmpGroupBox.Parent.Equals(userControl))
                    {
                        if (tmpGroupBox.CanGrowHorizontally && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((userControl.Width) - (FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((userControl.Height) - (FixedHeight)));
                        }
                    }
                }
            }

            // This second pass uses the same formula but only for Fill-docked children, so they
            // are sized after all their siblings that are not docked that way.
            foreach (Control control in userControl.Controls)
            {
                if (control.GetType() == typeof(NPanel))
                {
                    NPanel tmpPanel = (NPanel)control;
                    if (tmpPanel.Parent.Equals(userControl))
                    {
                        if (tmpPanel.CanGrowHorizontally && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((userControl.Width) - (FixedWidth)));
                        }
                        if (tmpPanel.CanGrowVertically && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((userControl.Height) - (FixedHeight)));
                        }
                    }
                }
                else if (control.GetType() == typeof(NGroupBox))
                {
                    NGroupBox tmpGroupBox = (NGroupBox)control;
                    if (tmpGroupBox.Parent.Equals(userControl))
                    {
                        if (tmpGroupBox.CanGrowHorizontally && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((userControl.Width) - (FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((userControl.Height) - (FixedHeight)));
                        }
                    }
                }
            }

            // Third pass: a child panel or group box that contains an NPanel or NGroupBox is
            // resized from the inside, using its own size and Fixed values. The call runs once for
            // each such grandchild, so a container holding two of them is processed twice with the
            // same container size.
            foreach (Control control in userControl.Controls)
            {
                if (control.GetType() == typeof(NPanel))
                {
                    NPanel tmpPanel = (NPanel)control;
                    foreach (Control childControl in tmpPanel.Controls)
                    {
                        if (typeof(NPanel) == childControl.GetType() || typeof(NGroupBox) == childControl.GetType())
                        {
                            // tmpPanel is an NPanel, so this call uses the NPanel overload of
                            // ResizePanel, not the NResizePanel one.
                            ResizePanel(tmpPanel);
                        }
                    }
                }
                else if (control.GetType() == typeof(NGroupBox))
                {
                    NGroupBox tmpGroupBox = (NGroupBox)control;
                    foreach (Control childControl in tmpGroupBox.Controls)
                    {
                        if (typeof(NGroupBox) == childControl.GetType() || typeof(NPanel) == childControl.GetType())
                        {
                            // ResizeGroupBox sizes only NGroupBox and NResizePanel children. An
                            // NPanel inside a group box can trigger this call but is not itself
                            // resized by it.
                            ResizeGroupBox(tmpGroupBox);
                        }
                    }
                }
            }
        }
        #endregion

        #region ResizeGroupBox
        /// <summary>
        /// Applies the same factor rule inside a group box, using the box's own FixedWidth and
        /// FixedHeight. NGroupBox and NResizePanel children are sized in two passes, those not
        /// Fill-docked first and Fill-docked ones second. The third pass recurses into any of them
        /// that contain a group box or resize panel.
        /// </summary>
        private static void ResizeGroupBox(NGroupBox pGroupBox)
        {
            string METHOD_NAME = "ResizeGroupBox()";

            int sliverWidth = 0;

            try
            {
                foreach (Control control in pGroupBox.Controls)
                {
                    if (typeof(NGroupBox) == control.GetType())
                    {
                        NGroupBox tmpGroupBox = (NGroupBox)control;
                        if (tmpGroupBox.CanGrowHorizontally && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((pGroupBox.Width) - (pGroupBox.FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((pGroupBox.Height) - (pGroupBox.FixedHeight)));
                        }
                    }
                    else if (typeof(NResizePanel) == control.GetType())
                    {
                        NResizePanel tmpPanel = (NResizePanel)control;
                        if (tmpPanel.CanGrowHorizontally && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            // Example: a box 600 px wide with FixedWidth 40 and a panel
                            // WidthFactor of 0.25 gives 0.25 × 560 = 140 px.
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((pGroupBox.Width) - (pGroupBox.FixedWidth) - sliverWidth));
                        }
                        if (tmpPanel.CanGrowVertically && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((pGroupBox.Height) - (pGroupBox.FixedHeight) - sliverWidth));
                        }
                    }
                }
                foreach (Control control in pGroupBox.Controls)
                {
                    if (typeof(NGroupBox) == control.GetType())
                    {
                        NGroupBox tmpGroupBox = (NGroupBox)control;
                        if (tmpGroupBox.CanGrowHorizontally && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((pGroupBox.Width) - (pGroupBox.FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((pGroupBox.Height) - (pGroupBox.FixedHeight)));
                        }
                    }
                    else if (typeof(NResizePanel) == control.GetType())
                    {
                        NResizePanel tmpPanel = (NResizePanel)control;
                        if (tmpPanel.CanGrowHorizontally && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((pGroupBox.Width) - (pGroupBox.FixedWidth) - sliverWidth));
                        }
                        if (tmpPanel.CanGrowVertically && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((pGroupBox.Height) - (pGroupBox.FixedHeight) - sliverWidth));
                        }
                    }
                }
                foreach (Control control in pGroupBox.Controls)
                {
                    if (typeof(NGroupBox) == control.GetType())
                    {
                        foreach (Control childControl in control.Controls)
                        {
                            if (typeof(NGroupBox) == childControl.GetType() || typeof(NResizePanel) == childControl.GetType())
                            {
                                // Recursion stops at containers with no nested group box or resize
                                // panel. Each level computes from its own size, so inner sizes
                                // depend on the outer sizes set just before.
                                ResizeGroupBox((NGroupBox)control);
                            }
                        }
                    }
                    else if (typeof(NResizePanel) == control.GetType())
                    {
                        foreach (Control childControl in control.Controls)
                        {
                            if (typeof(NGroupBox) == childControl.GetType() || typeof(NResizePanel) == childControl.GetType())
                            {
                                ResizePanel((NResizePanel)control);
                            }
                        }
                    }
                }

            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion

        #region ResizePanel
        /// <summary>
        /// Factor-based sizing inside a resize panel for NResizePanel and NGroupBox children. It
        /// uses the same three passes as ResizeGroupBox, and the two methods call each other when
        /// the two kinds are nested.
        /// </summary>
        private static void ResizePanel(NResizePanel pPanel)
        {
            string METHOD_NAME = "ResizePanel()";
            try
            {
                foreach (Control control in pPanel.Controls)
                {
                    if (typeof(NResizePanel) == control.GetType())
                    {
                        NResizePanel tmpPanel = (NResizePanel)control;
                        if (tmpPanel.CanGrowHorizontally && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpPanel.CanGrowVertically && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                    else if (typeof(NGroupBox) == control.GetType())
                    {
                        NGroupBox tmpGroupBox = (NGroupBox)control;
                        if (tmpGroupBox.CanGrowHorizontally && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                }
                foreach (Control control in pPanel.Controls)
                {
                    if (typeof(NResizePanel) == control.GetType())
                    {
                        NResizePanel tmpPanel = (NResizePanel)control;
                        if (tmpPanel.CanGrowHorizontally && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpPanel.CanGrowVertically && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                    else if (typeof(NGroupBox) == control.GetType())
                    {
                        NGroupBox tmpGroupBox = (NGroupBox)control;
                        if (tmpGroupBox.CanGrowHorizontally && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                }
                foreach (Control control in pPanel.Controls)
                {
                    if (typeof(NResizePanel) == control.GetType())
                    {
                        foreach (Control childControl in control.Controls)
                        {
                            if (typeof(NResizePanel) == childControl.GetType() || typeof(NGroupBox) == childControl.GetType())
                            {
                                ResizePanel((NResizePanel)control);
                            }
                        }
                    }
                    else if (typeof(NGroupBox) == control.GetType())
                    {
                        foreach (Control childControl in control.Controls)
                        {
                            if (typeof(NResizePanel) == childControl.GetType() || typeof(NGroupBox) == childControl.GetType())
                            {
                                ResizeGroupBox((NGroupBox)control);
                            }
                        }
                    }
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }

        ///<summary>
        ///This private procedure resizes the specified panel.
        ///</summary>
        ///<param name="pPanel"></param>
        private static void ResizePanel(NPanel pPanel)
        {
            // This overload sizes NPanel and NGroupBox children using the panel's FixedWidth and
            // FixedHeight. A child whose exact type is NResizePanel is neither sized nor descended
            // into here.
            string METHOD_NAME = "ResizePanel()";
            try
            {
                foreach (Control control in pPanel.Controls)
                {
                    if (typeof(NPanel) == control.GetType())
                    {
                        NPanel tmpPanel = (NPanel)control;
                        if (tmpPanel.CanGrowHorizontally && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpPanel.CanGrowVertically && !tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                    else if (typeof(NGroupBox) == control.GetType())
                    {
                        NGroupBox tmpGroupBox = (NGroupBox)control;
                        if (tmpGroupBox.CanGrowHorizontally && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && !tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                }
                foreach (Control control in pPanel.Controls)
                {
                    if (typeof(NPanel) == control.GetType())
                    {
                        NPanel tmpPanel = (NPanel)control;
                        if (tmpPanel.CanGrowHorizontally && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Width = Convert.ToInt32(tmpPanel.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpPanel.CanGrowVertically && tmpPanel.Dock.Equals(DockStyle.Fill))
                        {
                            tmpPanel.Height = Convert.ToInt32(tmpPanel.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                    else if (typeof(NGroupBox) == control.GetType())
                    {
                        NGroupBox tmpGroupBox = (NGroupBox)control;
                        if (tmpGroupBox.CanGrowHorizontally && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Width = Convert.ToInt32(tmpGroupBox.WidthFactor * ((pPanel.Width) - (pPanel.FixedWidth)));
                        }
                        if (tmpGroupBox.CanGrowVertically && tmpGroupBox.Dock.Equals(DockStyle.Fill))
                        {
                            tmpGroupBox.Height = Convert.ToInt32(tmpGroupBox.HeightFactor * ((pPanel.Height) - (pPanel.FixedHeight)));
                        }
                    }
                }
                // An NGroupBox found here goes to ResizeGroupBox, which then looks only for
                // NGroupBox and NResizePanel children.
                foreach (Control control in pPanel.Controls)
                {
                    if (typeof(NPanel) == control.GetType())
                    {
                        foreach (Control childControl in control.Controls)
                        {
                            if (typeof(NPanel) == childControl.GetType() || typeof(NGroupBox) == childControl.GetType())
                            {
                                ResizePanel((NPanel)control);
                            }
                        }
                    }
                    else if (typeof(NGroupBox) == control.GetType())
                    {
                        foreach (Control childControl in control.Controls)
                        {
                            if (typeof(NPanel) == childControl.GetType() || typeof(NGroupBox) == childControl.GetType())
                            {
                                ResizeGroupBox((NGroupBox)control);
                            }
                        }
                    }
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion
        #region RestoreLabels
        /// <summary>
        /// RestoreLabels with Color.Empty, so the labels take their parent's colour again.
        /// </summary>
        public static void RestoreLabels(Control control)
        {
            RestoreLabels(control, Color.Empty);
        }
        /// <summary>
        /// Sets the label of every required input in the tree, and the fore colour of every
        /// required group box, to color, whether or not the field is filled. It also clears
        /// requiredFieldIsNull. Unlike ResetLabel, controls with no AssociatedLabel are skipped
        /// instead of causing a failure.
        /// </summary>
        public static void RestoreLabels(Control control, Color color)
        {
            string methodName = "RestoreLabels()";

            try
            {
                // Clearing the flag here lets a following ResetLabel report only the fields that
                // are empty now. Each recursive call clears it again, which changes nothing,
                // because this method never sets it true.
                requiredFieldIsNull = false;

                if (control.HasChildren)
                {
                    foreach (Control childControl in control.Controls)
                    {
                        if (childControl is Tortara.Framework.Controls.TextBoxBase)
                        {
                            Tortara.Framework.Controls.TextBoxBase nText = (Tortara.Framework.Controls.TextBoxBase)childControl;
                            if (nText.Required && nText.AssociatedLabel != null)
                            {
                                nText.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NStandardCombo)
                        {
                            NStandardCombo combo = (NStandardCombo)childControl;
                            if (combo.Required && combo.AssociatedLabel != null)
                            {
                                combo.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NJanusCalendar)
                        {
                            NJanusCalendar dt = (NJanusCalendar)childControl;
                            if (dt.Required && dt.AssociatedLabel != null)
                            {
                                dt.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NTimeControl)
                        {
                            NTimeControl time = (NTimeControl)childControl;
                            if (time.Required && time.AssociatedLabel != null)
                            {
                                time.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is Tortara.Framework.Controls.NXceedDatePicker)
                        {
                            Tortara.Framework.Controls.NXceedDatePicker dt = (Tortara.Framework.Controls.NXceedDatePicker)childControl;
                            if (dt.Required && dt.AssociatedLabel != null)
                            {
                                dt.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NListBox)
                        {
                            NListBox nList = (NListBox)childControl;
                            if (nList.Required && nList.AssociatedLabel != null)
                            {
                                nList.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NCheckedListBox)
                        {
                            NCheckedListBox nList = (NCheckedListBox)childControl;
                            if (nList.Required && nList.AssociatedLabel != null)
                            {
                                nList.AssociatedLabel.ForeColor = color;
                            }
                        }
                        if (childControl is NGroupBox)
                        {
                            NGroupBox box = (NGroupBox)childControl;
                            if (box.Required)
                            {
                                box.ForeColor = color;
                            }
                        }

                        // Recursion reaches every child, so labels deep inside panels and tab
                        // pages are restored too.
                        RestoreLabels(childControl, color);
                    }
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, methodName);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
        }
        #endregion

        #region SavePhoto
        ///<summary>
        ///Procedure for resizing and saving the image.
        ///</summary>
        ///<param name="image">The image in the picture box that needs to be resized and saved.</param>
        ///<param name="keyId">The key id of the photo</param>
        ///<param name="format">The format of the image to be saved.</param>
        ///<param name="type">Where the image should be saved on the server.</param>
        ///<param name="remoteServer">The remote server.</param>
        public static void SavePhoto(Image image, string keyId, Remote.Shared.Enumerators.ImageFormat format, Remote.Shared.Enumerators.ImageTypes type, string remoteServer, string clientID, string instanceID)
        {
            // Saves image through Imaging.SaveImage, together with the local Photos folder beside
            // this assembly. A false result is shown to the user in a modal message box rather
            // than thrown, and the method returns normally either way.
            const string methodName = "SavePhoto";

            try
            {
                string localPath = "";
                localPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
                // Here the trim happens before "\Photos\" is appended, the reverse of LoadPhoto,
                // but the resulting path is the same. Unlike LoadPhoto, this method never creates
                // the folder.
                localPath = localPath.TrimStart("file:\\".ToCharArray());
                localPath += ("\\Photos\\");

                // The image is passed with a Size of 400 by 300 alongside the key, format, type,
                // server, path and the client and instance IDs.
                if (!Imaging.SaveImage(image, keyId, format, type, remoteServer, localPath, new Size(400, 300), false, clientID, instanceID))
                {
                    MessageBox.Show("There was an error saving the Image", "Image Error");
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, methodName);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, methodName, expt);
            }
        }
        #endregion

        #region SetButtonSecurity
        ///<summary>
        ///Recursively go through all the buttons on the parent control
        ///</summary>
        ///<param name="parentControl">The control to set the buttons on.</param>
        ///<param name="securityID">The security ID to pass into the button.</param>
        public static void SetButtonSecurity(Control parentControl, string securityID)
        {
            // A walk starts only when securityID is non-empty, and only controls whose exact type
            // is NResizePanel are descended into. An empty securityID returns at once, while a
            // null one fails on Length and reaches the caller as a TortaraException.
            string METHOD_NAME = "SetButtonSecurity()";

            try
            {
                if (securityID.Length > 0)
                {
                    foreach (Control control in parentControl.Controls)
                    {
                        if (control.GetType() != typeof(NButton))
                        {
                            // Need to go deeper
                            if (control.GetType() == typeof(NResizePanel))
                            {
                                SetButtonSecurity(control, securityID);
                            }
                        }
                    }
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion
        #region UnbindControls
        ///<summary>
        ///Unbind all controls and clear appropriate data buffers on a parent container's controls
        ///</summary>
        ///<param name="parentControl">the parent container containing the controls to be unbound</param>
        public static void UnbindControls(Control parentControl)
        {
            // Clears data bindings across the whole tree. The parent's own bindings are cleared
            // first; each child with no children is cleared directly, and a child with children of
            // its own is cleared at the start of its recursive call. Data sources and values are
            // not touched.
            string METHOD_NAME = "UnbindControls()";

            try
            {
                parentControl.DataBindings.Clear();
                foreach(Control cntlChild in parentControl.Controls)
                {
                    if (cntlChild.Controls.Count > 0)
                    {
                        UnbindControls(cntlChild);
                    }
                    else
                    {
                        cntlChild.DataBindings.Clear();
                    }
                }
            }
            catch (TortaraException expt)
            {
                expt.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw expt;
            }
            catch (SqlException expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
            catch (Exception expt)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, expt);
            }
        }
        #endregion
        #region Private Data Members
        /// <summary>
        /// Shared by every form and thread in the process. RestoreLabels sets it false, ResetLabel
        /// sets it true for each empty required field it finds, and ResetLabel returns it as the
        /// validation result.
        /// </summary>
        static bool requiredFieldIsNull = false;
        #endregion
    }
}
