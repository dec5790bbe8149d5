/*
 * Static helpers for Windows Forms screens: label warning text for a dispensing rule, photo
 * loading, confirming large dose changes, report preview setup, icon lookups for grid cells, and
 * digital signing, skipping, cancelling and refusing. SignObject signs one item. SignObjects sorts
 * a batch by signature type and hands each group to a SignBatchWith helper, which prompts once and
 * then signs, finalizes and comments on each item. PrepareViewReport and PrepareViewRemoteReport
 * read a report definition, add caller parameters, log telemetry and return a ReportInfo that the
 * View methods open in a print preview. Each method but the constructor ends in the same catch
 * chain, so failures reach callers as a TortaraException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using Solsalio.Common;
using Microsoft.Data.SqlClient;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Remote.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using static Tortara.Framework.Common.Forms.Grid;
using ImageViewer = Tortara.Framework.Common.Forms.Grid.ImageViewer;
using System.Data;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.Inventory.Dispensing_Rules;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Preferences = Tortara.Framework.WebAPI.Core.Shared.Preferences.Preferences;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.Biometrics;
using System.Threading.Tasks;
using static Solsalio.Common.MethEnumerators;
using Tortara.Framework.Report;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.Cryptography;
using Newtonsoft.Json;
using Tortara.Framework.Azure.TelemetryTracking;

namespace Solsalio.Common.Forms
{
    public class Common
    {
        /// <summary>
        /// Used in every catch block, both when pushing onto an existing TortaraException's call
        /// stack and when wrapping any other exception, so error reports name this class.
        /// </summary>
        static string CLASS_NAME = "Common";
        /// <summary>
        /// Row status colours shared with callers as public static fields. They are neither const
        /// nor readonly, so an assignment anywhere changes the colour for every later reader in the
        /// process.
        /// </summary>
        public static Color RowStatusGreen = Color.FromArgb(0, 215, 56);
        public static Color RowStatusRed = Color.FromArgb(255, 45, 45);
        public static Color RowStatusYellow = Color.FromArgb(255, 150, 25);
        public static Color RowStatusBlue = Color.FromArgb(2, 116, 249);

        /// <summary>
        /// Every other member is static and there are no instance fields, so an instance carries no
        /// state of its own.
        /// </summary>
        public Common()
        {

        }

        /// <summary>
        /// Fills the three out strings with special-dosing, multi-dose and warning text for a
        /// label. The dispensing rule's own messages are used whenever the service returns an
        /// object. Only a null result falls back to the three application preferences. Both
        /// branches assign all three out values, so they are set on every normal return.
        /// </summary>
        public static void GetLabelWarningsFromDispensingRuleID(string server, int dispensingRuleID, App appObject, out string specialMsg, out string multiDoseMsg, out string warningMsg)
        {
            string methodName = "GetLabelWarningsFromDispensingRuleID";
            try
            {
                // Task.Run moves the service call to a pool thread, and .Result blocks the calling
                // thread until it finishes. A failure inside the task arrives as an
                // AggregateException. The general catch below wraps it, so it does not reach the
                // TortaraException or SqlException branches directly.
                var labelMessages = Task.Run(() => { return DispensingRuleLabelMessageServiceWrapper.GetWarnings(server, dispensingRuleID); }).Result;
                if (labelMessages != null)
                {
                    // A non-null result is used as it is. A null or empty field inside it is
                    // passed through to the caller and is not replaced by preference text.
                    specialMsg = labelMessages.SpecialDosingInstructions;
                    multiDoseMsg = labelMessages.MultiDoseInstructions;
                    warningMsg = labelMessages.WarningMessage;
                }
                else
                {
                    // Each preference name is matched case-insensitively and must occur at most
                    // once. If a name is absent, SingleOrDefault returns null and reading
                    // PreferenceValue throws. The exception is rethrown as a TortaraException.
                    specialMsg = appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DoseLabelSpecialInst".ToLower()).SingleOrDefault().PreferenceValue;
                    multiDoseMsg = appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DoseLabelMultiDoseInst".ToLower()).SingleOrDefault().PreferenceValue;
                    warningMsg = appObject.Preferences.Where(p => p.PreferenceName.ToLower() == "DoseLabelWarningMsg".ToLower()).SingleOrDefault().PreferenceValue;
                }
            }
            catch (TortaraException ex)
            {
                // An exception that is already a TortaraException gets this class and method
                // pushed onto its call stack and is thrown again. Its call stack therefore gains
                // one entry for each helper it passes through.
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                // SQL and all other failures are wrapped with an empty message. This means callers
                // only ever see a TortaraException from this method.
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Loads a photo file into the given picture box. The folder comes from the PhotosLocation
        /// preference when OverridePhotosFolder is true, otherwise from PhotosFolder, and the file
        /// name is appended directly. A missing file is swallowed and leaves the picture box as it
        /// was. Other I/O failures, such as DirectoryNotFoundException, are not
        /// FileNotFoundException, so they are wrapped in a TortaraException.
        /// </summary>
        [Obsolete("This method is Obsolete, we now load patient photos using the CommonMethods.loadphoto() method")]
        public static void GetPhoto(string remoteServer, string sPictureName, Preferences pPreferences, NPictureBox pimgPhoto)
        {
            string methodName = "GetPhoto";
            try
            {
                string photoLocation = "";
                string localPhoto = "";
                string picture = "";

                // Check to see if system is overrriding using the photo database folder for checked in medicines
                if (pPreferences.GetBoolPreference("OverridePhotosFolder"))
                {
                    //Look For Picture on Server Location
                    photoLocation = pPreferences.GetPreference("PhotosLocation");
                    // The path is built by plain string concatenation, so the folder preference
                    // must end with a path separator. A folder value Photos with name p1.jpg gives
                    // Photosp1.jpg, a single path segment.
                    picture = photoLocation + sPictureName;
                    picture = picture.ToString();

                }
                else
                {
                    //Check Database Folder
                    localPhoto = pPreferences.GetPreference("PhotosFolder");
                    picture = localPhoto + sPictureName;
                    picture = picture.ToString();
                }

                // An empty picture name returns before any file is opened. A null name survives
                // the concatenation above but throws on Length here, and that exception is
                // wrapped.
                if (sPictureName.Length > 0)
                {
                    FileStream oFileStream = new FileStream(picture, FileMode.Open, FileAccess.Read);
                    if (oFileStream != null)
                    {
                        byte[] sBLOB = new byte[oFileStream.Length];

                        // The image is built from the open file stream and assigned straight to
                        // the picture box, replacing whatever it showed before.
                        pimgPhoto.Image = System.Drawing.Image.FromStream(oFileStream);

                        if (sBLOB.Length == 0 & localPhoto.Length > 0)
                        {
                            //Look For Picture on Server Location
                            picture = "";
                            picture = photoLocation + sPictureName;
                            oFileStream = new FileStream(picture, FileMode.Open, FileAccess.Read);

                            if (oFileStream != null)
                            {
                                sBLOB = new byte[oFileStream.Length];
                                pimgPhoto.Image = System.Drawing.Image.FromStream(oFileStream);
                            }
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            catch (FileNotFoundException)
            {

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Asks the user to confirm a dose change larger than the threshold and returns true when
        /// the change may go ahead. Example: threshold 10, initial 50 and final 65 give a
        /// difference of 15, which is above 10, so the box warns of an increase of 15mgs and the
        /// answer decides. A final dose of 58 gives 8 and returns true without asking.
        /// </summary>
        public static bool CheckDoseIncreaseOrDecrease(double preferenceThreshold, double initialDose, double finalDose)
        {
            string methodName = "CheckDoseIncreaseOrDecrease";
            try
            {
                // This is checked before the difference is computed, so a zero threshold never
                // prompts, even for large changes. A negative threshold is handled differently:
                // any difference, including 0, exceeds it and triggers the prompt.
                if (preferenceThreshold == 0) return true;

                double doseDifference = finalDose - initialDose;

                if (Math.Abs(doseDifference) > preferenceThreshold)
                {
                    //show unscheduled dose and dose amount
                    string msgStr = "";
                    // Only a strictly positive difference counts as an increase. A negative
                    // difference, or a zero difference reached through a negative threshold, uses
                    // the decrease wording.
                    if (doseDifference > 0)
                    {
                        msgStr = " increase ";
                    }
                    else
                    {
                        msgStr = " decrease ";
                    }

                    // The amount shown is the absolute difference formatted by double.ToString in
                    // the current culture, so 15 shows as 15 and 2.5 as 2.5. Answering No returns
                    // false, so the caller can abandon the change.
                    if (MessageBox.Show("Warning, this will" + msgStr + "the patients dosage by " + Math.Abs(doseDifference).ToString() + "mgs. This is more than the current threshold preference of " + preferenceThreshold.ToString() + "mgs.\n Do you wish to continue?", "Warning", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }


        /// <summary>
        /// Builds report details with PrepareViewReport and opens them in a print preview document
        /// on the given form. The server comes from sdiForm.appObject, while appObject supplies the
        /// site ID for the global parameter lookup, so both objects must be set.
        /// </summary>
        public static void ViewReport(App appObject, SdiForm sdiForm, int reportID, object[] reportParameters)
        {
            string methodName = "ViewReport";
            // Never changed in this method, so the finally block always writes false to bool
            // preference 289.
            bool tempPrintReport = false;
            try
            {
                //Load Report Parameters
                var reportInfo = PrepareViewReport(sdiForm.appObject.Server, reportID, appObject, reportParameters);

                // The third argument forms the document key from the title and the current time,
                // with no zero padding. At 9:07:03 on day 5 of month 3, the suffix is _5_3_
                // followed by the year and _9_7_3. The ReportInfo travels to the preview as the
                // only element of the object array.
                sdiForm.ShowDoc("Tortara.Framework.Report.PrintPreview", "Report - " + System.Convert.ToString(reportInfo.reportTitle), "Report - " + System.Convert.ToString(reportInfo.reportTitle) + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Hour.ToString() + "_" + System.DateTime.Now.Minute.ToString() + "_" + System.DateTime.Now.Second.ToString(), "0", false, new object[] { reportInfo });

                return;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
            finally
            {
                // This runs after success and on every exception path, so the preference ends up
                // false even when preparation throws.
                sdiForm.appObject.Preferences.SetBoolPreference(289, tempPrintReport);
            }
        }

        /// <summary>
        /// Opens a report prepared by PrepareViewRemoteReport for the given clinic ID and shows it
        /// in the same print preview as ViewReport. The remote URL, path, credentials and database
        /// values stored on the ReportInfo come from the clinic lookup inside that prepare method.
        /// </summary>
        public static void ViewRemoteReport(string remoteReportServerURL, string remoteClinicName, string remoteReportPath, string remoteReportUserID, string remoteReportPassword, string remoteReportDomain, 
                string remoteSqlInstanceName, string remoteDatabaseName, string remoteDatabaseUserName, string remoteDatabasePassword, int remoteClinicID, App appObject, SdiForm sdiForm, int reportID, object[] reportParameters)
        {
            string methodName = "ViewRemoteReport";
            // As in ViewReport, this stays false, so the finally block resets preference 289 to
            // false whatever happens.
            bool tempPrintReport = false;
            try
            {
                //Load Report Parameters
                var reportInfo = PrepareViewRemoteReport(sdiForm.appObject.Server, reportID, remoteClinicID, appObject, reportParameters);

                // The tab title and document key use the title from the definition row, not the
                // clinic name.
                sdiForm.ShowDoc("Tortara.Framework.Report.PrintPreview", "Report - " + System.Convert.ToString(reportInfo.reportTitle), "Report - " + System.Convert.ToString(reportInfo.reportTitle) + "_" + System.DateTime.Now.Day.ToString() + "_" + System.DateTime.Now.Month.ToString() + "_" + System.DateTime.Now.Year.ToString() + "_" + System.DateTime.Now.Hour.ToString() + "_" + System.DateTime.Now.Minute.ToString() + "_" + System.DateTime.Now.Second.ToString(), "0", false, new object[] { reportInfo });

                return;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
            finally
            {
                sdiForm.appObject.Preferences.SetBoolPreference(289, tempPrintReport);
            }
        }

        /// <summary>
        /// Reads a report definition and turns it into a ReportInfo for a remote clinic. The steps
        /// are: read the definition row, build the parameter list, log a telemetry event, then look
        /// up the clinic by remoteClinicID and rewrite the report path, clinic name and database
        /// parameters from that row. The server argument feeds only the global parameter lookup.
        /// The definition and clinic queries go through RemoteDataAccessServiceWrapper without it.
        /// </summary>
        public static ReportInfo PrepareViewRemoteReport(string server, int reportID, int remoteClinicID, App appObject, object[] reportParameters)
        {
            // This is the same name string PrepareViewReport uses, so exceptions from either
            // method are recorded under prepareViewReport.
            string methodName = "prepareViewReport";

            try
            {
                DataSet reportParameterInfo = new DataSet();
                // The stored procedure takes positional arguments: null first, then the report ID,
                // then false. This result replaces the empty DataSet created on the line above.
                reportParameterInfo = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, new object[] { null, reportID, false }); }).Result;

                ReportInfo reportInfo = new ReportInfo();
                // Set to true here, which makes the remoteReport block further down run on every
                // call.
                reportInfo.remoteReport = true;
                reportInfo.reportId = reportID;
                // The definition query must return at least one row. With an empty table, Rows[0]
                // throws and the exception is rethrown as a TortaraException.
                reportInfo.reportType = Convert.ToInt32(reportParameterInfo.Tables[0].Rows[0]["type_id"]);
                reportInfo.reportTitle = Convert.ToString(reportParameterInfo.Tables[0].Rows[0]["report_title"]);
                reportInfo.reportAssemblyName = Convert.ToString(reportParameterInfo.Tables[0].Rows[0]["report_assembly_name"]);
                reportInfo.signable = Convert.ToBoolean(reportParameterInfo.Tables[0].Rows[0]["signable"]);
                reportInfo.localReport = false;
                // Nullable columns fall back to defaults: document subtype 0, an empty
                // description, an empty sort value and sort order 1.
                reportInfo.documentSubtypeId = reportParameterInfo.Tables[0].Rows[0]["document_subtype_id"] == DBNull.Value ? 0 : Convert.ToInt32(reportParameterInfo.Tables[0].Rows[0]["document_subtype_id"]);
                reportInfo.documentSubtypeDescription = reportParameterInfo.Tables[0].Rows[0]["document_subtype_description"] == DBNull.Value ? "" : Convert.ToString(reportParameterInfo.Tables[0].Rows[0]["document_subtype_description"]);
                reportInfo.patientReport = false;
                reportInfo.defaultSortByValue = reportParameterInfo.Tables[0].Rows[0]["default_sort_by_value"] == DBNull.Value ? "" : reportParameterInfo.Tables[0].Rows[0]["default_sort_by_value"].ToString();
                reportInfo.defaultOrder = reportParameterInfo.Tables[0].Rows[0]["default_order"] == DBNull.Value ? 1 : Convert.ToInt32(reportParameterInfo.Tables[0].Rows[0]["default_order"]); // default to ascending

                //generate parameter list

                List<ReportParameterInfo> reportParameterList = ReportRenderingHelperMethods.GetGlobalReportParameters(server, appObject.SiteID, reportID, "", null);

                // Caller values are appended after the global parameters with generated names.
                // Example: {42, "A"} adds dynamicParameter1 = 42 with 0 as the third argument, and
                // dynamicParameter2 = "A" with 1. A null or empty array adds nothing.
                if (reportParameters != null)
                {
                    int iterator = 0;
                    foreach (object item in reportParameters)
                    {
                        reportParameterList.Add(new ReportParameterInfo(string.Format("dynamicParameter{0}", iterator + 1), item, iterator));
                        iterator++;
                    }
                }

                // From here on reportInfo.reportParameters and reportParameterList are the same
                // list object. The edits and removals in the clinic block below change the list
                // the caller receives.
                reportInfo.reportParameters = reportParameterList;

                // Dictionary.Add throws on a duplicate key, but these five keys are fixed and
                // distinct. A null title or assembly name is stored as a null value. Only the
                // event name itself falls back to an empty string.
                var telemetryParameters = new Dictionary<string, string>();
                telemetryParameters.Add("ReportID", reportInfo.reportId.ToString());
                telemetryParameters.Add("ReportType", reportInfo.reportType.ToString());
                telemetryParameters.Add("ReportTitle", reportInfo.reportTitle);
                telemetryParameters.Add("ReportAssemblyName", reportInfo.reportAssemblyName);
                // The whole parameter list, global and dynamic, is serialized with Json.NET into
                // one property, so every parameter value is sent with the telemetry event.
                telemetryParameters.Add("ReportParameters", JsonConvert.SerializeObject(reportInfo.reportParameters));

                // The event is sent before the clinic lookup. The logged assembly name is
                // therefore the definition's original path, and the logged parameters are the list
                // before the clinic name and database values are applied.
                AzureTelemetryTracker.TrackTelemetryEvent(TelemetryTrackingEventType.ReportRan, reportInfo.reportTitle ?? "", telemetryParameters);

                if (reportInfo.remoteReport)
                {
                    object[] parameters = new object[1];

                    // Keeps only the text after the last slash. Example: /Clinical/Daily gives
                    // Daily. A name with no slash gives LastIndexOf -1, so Substring(0) keeps the
                    // whole name.
                    string report = Convert.ToString(reportInfo.reportAssemblyName).Substring(Convert.ToString(reportInfo.reportAssemblyName).LastIndexOf('/') + 1);

                    reportInfo.patientReport = false;
                    parameters[0] = remoteClinicID;

                    DataSet corporateClinicInfo = new DataSet();
                    // A single positional argument: the remote clinic ID placed in the one-element
                    // array above.
                    corporateClinicInfo = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("corporate_clinic_info_retrieve_p", false, parameters); }).Result;

                    // With no clinic row, the ReportInfo keeps the definition's assembly name and
                    // parameter list, and this method does not set remoteCorpReportParams. When
                    // several rows come back, only the first is read.
                    if (corporateClinicInfo.Tables[0].Rows.Count > 0)
                    {
                       
                        reportInfo.remoteCorpReportParams = new RemoteCorprorateReportRunParameters();
                        // These six columns are read with ToString, so a database null becomes an
                        // empty string instead of throwing.
                        reportInfo.remoteCorpReportParams.remoteReportUrl = corporateClinicInfo.Tables[0].Rows[0]["remote_report_url"].ToString();
                        reportInfo.remoteCorpReportParams.remoteClinicName = corporateClinicInfo.Tables[0].Rows[0]["clinic_name"].ToString();
                        reportInfo.remoteCorpReportParams.remoteReportPath = corporateClinicInfo.Tables[0].Rows[0]["remote_report_path"].ToString();
                        reportInfo.remoteCorpReportParams.remoteReportUser = corporateClinicInfo.Tables[0].Rows[0]["remote_report_user"].ToString();
                        reportInfo.remoteCorpReportParams.remoteReportPassword = corporateClinicInfo.Tables[0].Rows[0]["remote_report_password"].ToString();
                        reportInfo.remoteCorpReportParams.remoteReportDomain = corporateClinicInfo.Tables[0].Rows[0]["remote_report_domain"].ToString();
                        // Rebuilds the path under the clinic's report folder. Example:
                        // remote_report_path Reports and the trimmed name Daily give
                        // /Reports/Daily.
                        reportInfo.reportAssemblyName = "/" + reportInfo.remoteCorpReportParams.remoteReportPath + "/" + report;
                        // The four database columns are checked for DBNull explicitly. A missing
                        // value becomes an empty string, which the all-present test further down
                        // treats as absent.
                        if(corporateClinicInfo.Tables[0].Rows[0]["remote_sql_instance_name"] != DBNull.Value)
                        {
                            reportInfo.remoteCorpReportParams.remoteSqlInstanceName = corporateClinicInfo.Tables[0].Rows[0]["remote_sql_instance_name"].ToString();
                        } else
                        {
                            reportInfo.remoteCorpReportParams.remoteSqlInstanceName = "";
                        }
                        if (corporateClinicInfo.Tables[0].Rows[0]["remote_database_name"] != DBNull.Value)
                        {
                            reportInfo.remoteCorpReportParams.remoteDatabaseName = corporateClinicInfo.Tables[0].Rows[0]["remote_database_name"].ToString();
                        } else
                        {
                            reportInfo.remoteCorpReportParams.remoteDatabaseName = "";
                        }
                        if (corporateClinicInfo.Tables[0].Rows[0]["remote_database_user_name"] != DBNull.Value) 
                        {
                            // The user name and password are stored encrypted and are decrypted
                            // with CryptoService.DecryptStringAES before being kept on the
                            // parameters object.
                            reportInfo.remoteCorpReportParams.remoteDatabaseUserName = CryptoService.DecryptStringAES(corporateClinicInfo.Tables[0].Rows[0]["remote_database_user_name"].ToString());
                        } else
                        {
                            reportInfo.remoteCorpReportParams.remoteDatabaseUserName = "";
                        }
                        if (corporateClinicInfo.Tables[0].Rows[0]["remote_database_password"] != DBNull.Value)
                        {
                            reportInfo.remoteCorpReportParams.remoteDatabasePassword = CryptoService.DecryptStringAES(corporateClinicInfo.Tables[0].Rows[0]["remote_database_password"].ToString());
                        } else
                        {
                            reportInfo.remoteCorpReportParams.remoteDatabasePassword = "";
                        }

                        // Writes the clinic name into the fourth parameter by position. This
                        // depends on the global parameter list having at least four entries in a
                        // fixed order. With fewer, the index throws and the exception is wrapped.
                        reportInfo.reportParameters[3].ParameterValue = reportInfo.remoteCorpReportParams.remoteClinicName;

                        // Single requires exactly one parameter with each of these names, compared
                        // case-insensitively. If one is missing or duplicated, it throws, and the
                        // exception is rethrown as a TortaraException.
                        ReportParameterInfo rptDbNameParam = reportInfo.reportParameters.Where(p => p.ParameterName.ToLower() == "rptdbname").Single();
                        ReportParameterInfo rptServerNameParam = reportInfo.reportParameters.Where(p => p.ParameterName.ToLower() == "rptservername").Single();
                        // The report is pointed at the clinic database only when all four values
                        // (database name, password, user name and SQL instance) are non-blank.
                        // Otherwise both parameters are removed, so neither is sent with the
                        // report.
                        if (!String.IsNullOrWhiteSpace(reportInfo.remoteCorpReportParams.remoteDatabaseName) && !String.IsNullOrWhiteSpace(reportInfo.remoteCorpReportParams.remoteDatabasePassword) && !String.IsNullOrWhiteSpace(reportInfo.remoteCorpReportParams.remoteDatabaseUserName) && !String.IsNullOrWhiteSpace(reportInfo.remoteCorpReportParams.remoteSqlInstanceName))
                        {
                            rptDbNameParam.ParameterValue = reportInfo.remoteCorpReportParams.remoteDatabaseName;
                            rptServerNameParam.ParameterValue = reportInfo.remoteCorpReportParams.remoteSqlInstanceName;
                        } else
                        {
                            // List.Remove drops the first matching reference. Single above
                            // guarantees that each of these names occurs exactly once, so each
                            // removal takes out one entry.
                            reportInfo.reportParameters.Remove(rptDbNameParam);
                            reportInfo.reportParameters.Remove(rptServerNameParam);
                        }
                    }
                }

                return reportInfo;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Local counterpart of PrepareViewRemoteReport. It does the same definition read,
        /// parameter list and telemetry event, with no clinic lookup. The returned ReportInfo has
        /// remoteReport true, localReport false and patientReport false.
        /// </summary>
        public static ReportInfo PrepareViewReport(string server, int reportID, App appObject, object[] reportParameters)
        {
            string methodName = "prepareViewReport";

            try
            {
                DataSet reportParameterInfo = new DataSet();
                // Same stored procedure and positional arguments as the remote version. The first
                // table must hold at least one row, or the indexing below throws and the exception
                // is wrapped.
                reportParameterInfo = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("report_definition_retrieve_p", false, new object[] { null, reportID, false }); }).Result;

                ReportInfo reportInfo = new ReportInfo();
                reportInfo.remoteReport = true;
                reportInfo.reportId = reportID;
                // These reads go straight through Convert. A DBNull in type_id or signable throws
                // InvalidCastException, while Convert.ToString turns a DBNull title or assembly
                // name into an empty string.
                reportInfo.reportType = Convert.ToInt32(reportParameterInfo.Tables[0].Rows[0]["type_id"]);
                reportInfo.reportTitle = Convert.ToString(reportParameterInfo.Tables[0].Rows[0]["report_title"]);
                reportInfo.reportAssemblyName = Convert.ToString(reportParameterInfo.Tables[0].Rows[0]["report_assembly_name"]);
                reportInfo.signable = Convert.ToBoolean(reportParameterInfo.Tables[0].Rows[0]["signable"]);
                reportInfo.localReport = false;
                reportInfo.documentSubtypeId = reportParameterInfo.Tables[0].Rows[0]["document_subtype_id"] == DBNull.Value ? 0 : Convert.ToInt32(reportParameterInfo.Tables[0].Rows[0]["document_subtype_id"]);
                reportInfo.documentSubtypeDescription = reportParameterInfo.Tables[0].Rows[0]["document_subtype_description"] == DBNull.Value ? "" : Convert.ToString(reportParameterInfo.Tables[0].Rows[0]["document_subtype_description"]);
                reportInfo.patientReport = false;
                reportInfo.defaultSortByValue = reportParameterInfo.Tables[0].Rows[0]["default_sort_by_value"] == DBNull.Value ? "" : reportParameterInfo.Tables[0].Rows[0]["default_sort_by_value"].ToString();
                reportInfo.defaultOrder = reportParameterInfo.Tables[0].Rows[0]["default_order"] == DBNull.Value ? 1 : Convert.ToInt32(reportParameterInfo.Tables[0].Rows[0]["default_order"]); // default to ascending

                //generate parameter list

                List<ReportParameterInfo> reportParameterList = ReportRenderingHelperMethods.GetGlobalReportParameters(server, appObject.SiteID, reportID, "", null);

                // Dynamic parameters follow the global ones in caller order and are named from
                // dynamicParameter1 upward.
                if (reportParameters != null)
                {
                    int iterator = 0;
                    foreach (object item in reportParameters)
                    {
                        reportParameterList.Add(new ReportParameterInfo(string.Format("dynamicParameter{0}", iterator+1), item, iterator));
                        iterator++;
                    }
                }

                reportInfo.reportParameters = reportParameterList;

                var telemetryParameters = new Dictionary<string, string>();
                telemetryParameters.Add("ReportID", reportInfo.reportId.ToString());
                telemetryParameters.Add("ReportType", reportInfo.reportType.ToString());
                telemetryParameters.Add("ReportTitle", reportInfo.reportTitle);
                telemetryParameters.Add("ReportAssemblyName", reportInfo.reportAssemblyName);
                telemetryParameters.Add("ReportParameters", JsonConvert.SerializeObject(reportInfo.reportParameters));

                // Telemetry is sent on every successful preparation, before any preview opens, so
                // the report is logged as run even if the preview later fails.
                AzureTelemetryTracker.TrackTelemetryEvent(TelemetryTrackingEventType.ReportRan, reportInfo.reportTitle ?? "", telemetryParameters);


                return reportInfo;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        #region Digital Signatures

        /// <summary>
        /// Builds the icon lookup for a grid comment column. A cell value of 0 shows the NoComment
        /// icon and 1 shows the Comment icon, both at 16 by 16 pixels.
        /// </summary>
        public static ImageViewer InitCommentCellViewer()
        {
            string methodName = "InitCommentCellViewer";
            try
            {
                // Both constructor arguments are 0, the same values every other viewer in this
                // class uses.
                ImageViewer orderFlagsImgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);
                orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Comment"), imageSize));

                return orderFlagsImgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Signing-status lookup at 18 by 18 pixels using the WithEdit icon set, with the same
        /// seven integer keys as InitSigningCellViewer: -1 and 0 to 5.
        /// </summary>
        public static ImageViewer InitSigningCellViewerWithEdit()
        {
            string methodName = "InitSigningCellViewerWithEdit";
            try
            {
                ImageViewer orderFlagsImgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(18, 18);
                orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserUnsignedWithEdit"), imageSize));
                orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserSignedWithEdit"), imageSize));
                orderFlagsImgViewer.addImage(2, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersSignedWithEdit"), imageSize));
                orderFlagsImgViewer.addImage(3, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersPartSignedWithEdit"), imageSize));
                orderFlagsImgViewer.addImage(-1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Dash"), imageSize));
                orderFlagsImgViewer.addImage(4, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("DashRedWithEdit"), imageSize));
                orderFlagsImgViewer.addImage(5, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersUnsignedWithEdit"), imageSize));

                return orderFlagsImgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }
        
        /// <summary>
        /// Keys and icons at 16 by 16 pixels: 0 UserUnsigned, 1 UserSigned, 2 UsersSigned, 3
        /// UsersPartSigned, 4 DashRed, 5 UsersUnsigned and -1 Dash. The WithEdit variant mirrors
        /// these keys.
        /// </summary>
        public static ImageViewer InitSigningCellViewer()
        {
            string methodName = "InitSigningCellViewer";
            try
            {
                ImageViewer orderFlagsImgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);
                orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserUnsigned"), imageSize));
                orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UserSigned"), imageSize));
                orderFlagsImgViewer.addImage(2, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersSigned"), imageSize));
                orderFlagsImgViewer.addImage(3, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersPartSigned"), imageSize));
                orderFlagsImgViewer.addImage(-1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("Dash"), imageSize));
                orderFlagsImgViewer.addImage(4, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("DashRed"), imageSize));
                orderFlagsImgViewer.addImage(5, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("UsersUnsigned"), imageSize));

                return orderFlagsImgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Two-state lookup: 0 shows NoComment and 1 shows Report. The two icons come from two
        /// different resource managers, App.Resource.ResourceManagment and
        /// Resource.ResourceManagement.
        /// </summary>
        public static ImageViewer InitLinkedPdfCellViewer()
        {
            string methodName = "InitLinkedPdfCellViewer";

            try
            {
                ImageViewer orderFlagsImgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);
                orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("Report"), imageSize));

                return orderFlagsImgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// With IconsOn true, -1 shows NoComment, 0 shows Overpaid and 1 shows Complete. With
        /// IconsOn false, all three keys show NoComment, so the column looks the same for every
        /// value while the keys stay registered.
        /// </summary>
        public static ImageViewer InitAcceptableUnacceptableDSResultCellViewer(bool IconsOn)
        {
            string methodName = "InitAcceptableUnacceptableDSResultCellViewer";

            try
            {
                ImageViewer orderFlagsImgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);



                if (IconsOn)
                {
                    orderFlagsImgViewer.addImage(-1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                    orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("Overpaid"), imageSize));
                    orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("Complete"), imageSize));
                }
                else
                {
                    orderFlagsImgViewer.addImage(-1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                    orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                    orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                }

                return orderFlagsImgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }
        
        /// <summary>
        /// Keys 0 and 3 both show the blank icon. Only 1 and 2 show the increasing and decreasing
        /// icons.
        /// </summary>
        public static ImageViewer InitOrderIncreasingDecreasingCellViewer()
        {
            string methodName = "InitOrderIncreasingDecreasingCellViewer";

            try
            {
                ImageViewer imgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);
                imgViewer.addImage(0, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("blank"), imageSize));
                imgViewer.addImage(1, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("OrderIncreasing"), imageSize));
                imgViewer.addImage(2, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("OrderDecreasing"), imageSize));
                imgViewer.addImage(3, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("blank"), imageSize));
               
                return imgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }
        #region ASAM Tooltip forms

        /// <summary>
        /// Builds the same lookup as InitLinkedPdfCellViewer: 0 shows NoComment and 1 shows Report.
        /// </summary>
        public static ImageViewer ASAMReportDataCellViewer()
        {
            string methodName = "ASAMReportDataCellViewer";
            try
            {
                ImageViewer orderFlagsImgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);
                orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("Report"), imageSize));

                return orderFlagsImgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Its icons match ASAMReportDataCellViewer, and its methodName string also reads
        /// ASAMReportDataCellViewer, so error call stacks from the two methods look the same.
        /// </summary>
        public static ImageViewer ASAMAssessmentDataCellViewer()
        {
            string methodName = "ASAMReportDataCellViewer";
            try
            {
                ImageViewer orderFlagsImgViewer = new ImageViewer(0, 0);
                Size imageSize = new Size(16, 16);
                orderFlagsImgViewer.addImage(0, new Icon(Tortara.Framework.App.Resource.ResourceManagment.GetIcon("NoComment"), imageSize));
                orderFlagsImgViewer.addImage(1, new Icon(Tortara.Framework.Resource.ResourceManagement.GetIcon("Report"), imageSize));

                return orderFlagsImgViewer;
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        #endregion

        #region Signing Routines

        /// <summary>
        /// Disposes every image in the list, after which they must not be drawn. The list keeps its
        /// disposed entries. A null list or a null entry throws NullReferenceException, which is
        /// wrapped.
        /// </summary>
        public static void DisposePreviousSignatures(List<Image> prevSigImages)
        {
            string methodName = "DisposePreviousSignatures";

            try
            {
                foreach (Image image in prevSigImages)
                {
                    image.Dispose();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Signs a single object, choosing the capture method by piSignatureTypeID: 1 fingerprint,
        /// 2 the user's pre-captured PIN, 3 a drawn signature, 4 a PIN for the chosen signer, and 5
        /// or 6 a password dialog. Any other value does nothing. Results are reported only through
        /// message boxes and nothing is returned, so callers cannot tell from the call whether
        /// signing happened.
        /// </summary>
        public static void SignObject(SdiForm mainSDIForm, int piUserID, int piPatientID,
            int piSignatureTypeID, int piSignedByUserPatient, int piToBeSignedBy,
            int piSigneeTypeID, bool pbSignable, int piSignatureObjectDetailID, int piObjectID,
            DateTime dteDueDate, string psDisplayID, string psDisplayName, int piSignaturePadTypeID, int signatureID)
        {
            string methodName = "SignObject";
            // Stays 0 on the third-party paths, so a third-party signature or PIN is passed on
            // with signer ID 0.
            int iToBeSignedBy = 0;
            string tpName = "";
            PinValidationForm frmPin;
            string promptMessage = "";


            try
            {
                switch (piSignatureTypeID)
                {
                    case 1:
                        // We are doing a fingerprint
                        // Display fingerprint match for
                        if (VerifyByFingerprintVerification(mainSDIForm, piUserID, piPatientID, piSigneeTypeID))
                        {
                            // Fingerprint signing does not call ValidateSigning, so the ownership
                            // and job-role checks of cases 2 to 4 do not apply. The signer passed
                            // is piUserID even when the print checked was the patient's.
                            int retVal = Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, piSignatureObjectDetailID, piObjectID, piSignatureTypeID, piSigneeTypeID, piUserID, dteDueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, signatureID);
                            // Return code 0 means signed and 1 means no signature on file. Any
                            // other code shows no message.
                            if (retVal == 0)
                            {
                                MessageBox.Show("Object was signed successfully.");
                            }
                            if (retVal == 1)
                            {
                                MessageBox.Show("Could not find a signature on file for user.");
                            }
                        }
                        break;
                    case 2:
                        // We are doing a Password
                        if (ValidateSigning(piSignedByUserPatient, piToBeSignedBy, piUserID, piSigneeTypeID, pbSignable))
                        {
                            // The PIN checked belongs to piUserID and uses the pre-captured PIN
                            // type, whatever piSignedByUserPatient holds. When that user has no
                            // PIN, NoPinDefined is true, nothing is shown and no message appears.
                            frmPin = new PinValidationForm(mainSDIForm, (int)SignatureTypes.PreCapturedPin, piUserID);
                            if (!frmPin.NoPinDefined)
                            {
                                // Any result except Cancel goes on to the PinIsValid check.
                                if (frmPin.ShowDialog() != DialogResult.Cancel)
                                {
                                    if (frmPin.PinIsValid)
                                    {
                                        int retVal = Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, piSignatureObjectDetailID, piObjectID, piSignatureTypeID, piSigneeTypeID, piUserID, dteDueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, signatureID);
                                        if (retVal == 0)
                                        {
                                            MessageBox.Show("Object was signed successfully.");
                                        }
                                        if (retVal == 1)
                                        {
                                            MessageBox.Show("Could not find a signature on file for user.");
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("The PIN number you entered is invalid.");
                                    }
                                }
                                frmPin.Dispose();

                            }
                        }
                        break;
                    case 3:
                        // We are doing a paper capture
                        // display the paper capture form so you can enter your name and sign.
                        if (ValidateSigning(piSignedByUserPatient, piToBeSignedBy, piUserID, piSigneeTypeID, pbSignable))
                        {
                            SignatureCapture frmSignCap = new SignatureCapture();
                            // Chooses whose previous signatures to show and whose ID to sign with:
                            // 1 the patient, 2 the current user, 3 a third party whose typed name
                            // is stored with the signature. Previous images are loaded for display
                            // in the capture form and disposed as soon as it returns.
                            switch (piSignedByUserPatient)
                            {
                                case 1: //patient
                                    // The final flag is true when piSigneeTypeID is 1, the same
                                    // value VerifyByFingerprintVerification treats as a patient
                                    // signing.
                                    List<Image> prevSigImages = Solsalio.Common.Common.LoadPreviousSignatureImages(mainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, piPatientID, piSigneeTypeID == 1 ? true : false);
                                    promptMessage = "Please have the patient sign below.";
                                    frmSignCap.Display(mainSDIForm, " ", promptMessage, " ", psDisplayID + " - " + psDisplayName, piSignaturePadTypeID, prevSigImages);
                                    iToBeSignedBy = piPatientID;
                                    DisposePreviousSignatures(prevSigImages);
                                    break;
                                case 2: //user
                                    List<Image> prevSigImagesEmp = Solsalio.Common.Common.LoadPreviousSignatureImages(mainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.EmployeeSignatureImage, piUserID, piSigneeTypeID == 1 ? true : false);
                                    promptMessage = "Please have the user sign below.";
                                    frmSignCap.Display(mainSDIForm, " ", promptMessage, " ", mainSDIForm.appObject.UserDisplayID + " - " + mainSDIForm.appObject.UserName, piSignaturePadTypeID, prevSigImagesEmp);
                                    iToBeSignedBy = piUserID;
                                    DisposePreviousSignatures(prevSigImagesEmp);
                                    break;
                                case 3: //3rd Party
                                    // The typed name is used even if it is empty. Closing the name
                                    // dialog does not stop the capture form from appearing.
                                    BaseTextInputForm frmTPName = new BaseTextInputForm("Third Party User Name", "Name:");
                                    frmTPName.ShowDialog();
                                    tpName = frmTPName.InputValue;
                                    promptMessage = "Please have the user sign below.";
                                    frmSignCap.Display(mainSDIForm, " ", promptMessage, " ", "Third Party - " + tpName, piSignaturePadTypeID);
                                    break;
                            }
                            // A null or empty Signature means nothing was drawn, so no signing
                            // call is made and no message is shown. Only return code 0 produces a
                            // message here.
                            if (frmSignCap.Signature != null && frmSignCap.Signature.Length > 0)
                            {
                                int retVal = Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, piSignatureObjectDetailID, piObjectID, piSignatureTypeID, piSigneeTypeID, iToBeSignedBy, dteDueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, frmSignCap.SignatureImage, signatureID, tpName);
                                if (retVal == 0)
                                {
                                    MessageBox.Show("Object was signed successfully.");
                                }
                            }
                            frmSignCap.Dispose();
                        }
                        break;

                    case 4:
                        //Paper Pin
                        if (ValidateSigning(piSignedByUserPatient, piToBeSignedBy, piUserID, piSigneeTypeID, pbSignable))
                        {

                            // For a third party, iToBeSignedBy stays 0. piSignedByUserPatient is
                            // passed as the PIN form's type, so the form receives that signer type
                            // together with the chosen ID.
                            switch (piSignedByUserPatient)
                            {
                                case 1: //patient
                                    iToBeSignedBy = piPatientID;
                                    break;
                                case 2: //user
                                    iToBeSignedBy = piUserID;
                                    break;
                                case 3: //3rd Party
                                    break;
                            }

                            frmPin = new PinValidationForm(mainSDIForm, piSignedByUserPatient, iToBeSignedBy);
                            if (!frmPin.NoPinDefined)
                            {
                                if (frmPin.ShowDialog() != DialogResult.Cancel)
                                {
                                    if (frmPin.PinIsValid)
                                    {
                                        if (Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, piSignatureObjectDetailID, piObjectID, piSignatureTypeID, piSigneeTypeID, iToBeSignedBy, dteDueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, signatureID) == 0)
                                        {
                                            MessageBox.Show("Object was signed successfully.");
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("The PIN number you entered is invalid.");
                                    }
                                }
                                frmPin.Dispose();

                            }

                        }
                        break;
                    // Case 5 falls through to case 6, so both share the password path.
                    case 5:
                        // We are Faster Password Entry
                    case 6:
                        string fasterPasswordCaption = "Please Enter your Password";
                        bool masked = true;
                        int userID = mainSDIForm.appObject.UserID;
                        string userDisplayID = mainSDIForm.appObject.UserDisplayID;
                        int preMedPwdValidation = 0;
                        string entityType = "Enter password to digitally sign.";
                        string server = mainSDIForm.Server;


                        // The dialog is built for the logged-in user with masked input and
                        // piObjectID as its last argument. The signer passed on is whoever the
                        // dialog validated, read from ValidatedUserID, not piUserID.
                        BaseValidationForm fasterPasswordVal = new BaseValidationForm(fasterPasswordCaption, masked, userID, userDisplayID,
                                    preMedPwdValidation, entityType, server, mainSDIForm.appObject, 1, piObjectID);

                        DialogResult dlgResult = fasterPasswordVal.ShowDialog();
                        Tortara.Framework.Remote.Shared.Enumerators.ValidationResults validationResult = fasterPasswordVal.validationResult;

                        iToBeSignedBy = fasterPasswordVal.ValidatedUserID;

                        // Signing needs both an OK result and a Validated result. A cancelled
                        // dialog also lands in the else branch and shows the invalid password
                        // message.
                        if (dlgResult == DialogResult.OK && validationResult == Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Validated)
                        {
                            int retVal = Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, piSignatureObjectDetailID, piObjectID, piSignatureTypeID, piSigneeTypeID, iToBeSignedBy, dteDueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, signatureID);
                            if (retVal == 0)
                            {
                                MessageBox.Show("Object was signed successfully.");
                            }
                            if (retVal == 1)
                            {
                                MessageBox.Show("Could not find a signature on file for user.");
                            }
                        }
                        else
                        {
                            MessageBox.Show("The password you entered does not match the password for the current user.  Please try again.", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }


                        break;
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Shows a fingerprint dialog for a patient when piSigneeTypeID is 1 and for a user
        /// otherwise. Returns true only for a Verified result. Every other outcome, including
        /// closing the dialog without OK, shows a cancellation message and returns false. The using
        /// blocks dispose the dialog on every return.
        /// </summary>
        private static bool VerifyByFingerprintVerification(SdiForm mainSDIForm, int piUserID, int piPatientID, int piSigneeTypeID)
        {
            string methodName = "VerifyByFingerprintVerification";
            try
            {
                if (piSigneeTypeID == 1)
                {
                    // This is a Patient signing
                    using (DigitalPersonaFingerIdentify digitalPersonaFingerprintBox = new DigitalPersonaFingerIdentify(mainSDIForm.Server, 1, FingerprintSearchMode.ByPrimaryKey, piPatientID))
                    {
                        // The patient dialog above gets 1 as its second argument and searches
                        // piPatientID by primary key.
                        if (digitalPersonaFingerprintBox.ShowDialog() == DialogResult.OK)
                        {
                            // NoMatch and NoFingerOnFile get specific messages. Cancel and any
                            // unlisted result share the plain cancellation text.
                            switch (digitalPersonaFingerprintBox.VerifyResultDTO.bioverifyResult)
                            {
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.Verified:
                                    return true;
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.NoMatch:
                                    MessageBox.Show("Signing Canceled. The fingerprint provided did not match the requested patient");
                                    return false;
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.NoFingerOnFile:
                                    MessageBox.Show("Signing Canceled. The Patient has no fingerprints on file.");
                                    return false;
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.Cancel:
                                    MessageBox.Show("Signing Canceled.");
                                    return false;
                                default:
                                    MessageBox.Show("Signing Canceled.");
                                    return false;
                            }

                        }
                        else
                        {
                            MessageBox.Show("Signing Canceled.");
                            return false;
                        }
                    }
                }
                else
                {
                    // This is a User signing               
                    using (DigitalPersonaFingerIdentify digitalPersonaFingerprintBox = new DigitalPersonaFingerIdentify(mainSDIForm.Server, 2, FingerprintSearchMode.ByPrimaryKey, piUserID))
                    {
                        // The user dialog gets 2 and piUserID, in place of 1 and piPatientID.
                        if (digitalPersonaFingerprintBox.ShowDialog() == DialogResult.OK)
                        {
                            switch (digitalPersonaFingerprintBox.VerifyResultDTO.bioverifyResult)
                            {
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.Verified:
                                    return true;
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.NoMatch:
                                    MessageBox.Show("Signing Canceled. The fingerprint provided did not match the requested user");
                                    return false;
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.NoFingerOnFile:
                                    MessageBox.Show("Signing Canceled. The user has no fingerprints on file.");
                                    return false;
                                case Tortara.Framework.WebAPI.Shared.CommonEnumerators.BioverifyResult.Cancel:
                                    MessageBox.Show("Signing Canceled.");
                                    return false;
                                default:
                                    MessageBox.Show("Signing Canceled.");
                                    return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("Signing Canceled.");
                            return false;
                        }

                    }
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Checks whether the current user may sign, showing a message and returning false when
        /// not. The rules apply in order: a patient signer (1) is always allowed; a user signer (2)
        /// must be the assigned piToBeSignedBy unless the signee type is 3; signee type 3 requires
        /// pbSignable. Example: signer 2, to-be-signed-by 7, user 9 and signee type 1 fail the
        /// second rule. The same values with signee type 3 and pbSignable false fail the third
        /// rule.
        /// </summary>
        private static bool ValidateSigning(int piSignedByUserPatient, int piToBeSignedBy, int piUserID, int piSigneeTypeID, bool pbSignable)
        {
            string methodName = "ValidateSigning";

            try
            {
                if (piSignedByUserPatient == 1)
                {
                    // Patients can sign any object since they can be specified as a witness.
                    return true;
                }
                else if (piSignedByUserPatient == 2 && piToBeSignedBy != piUserID && piSigneeTypeID != 3)
                {
                    // The check compares IDs only. A user signer with signee type 3 skips it and
                    // goes to the job-role check.
                    MessageBox.Show("A user cannot sign an object that is not their object to sign.  Only the specified user can sign this particular item.", "Cannot be signed by you", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else if (piSigneeTypeID == 3 && pbSignable == false)
                {
                    // This object requires the user to be signable and is the wrong job role.
                    MessageBox.Show("You are not a member of the Security Job Role needed to sign this object.  You must be a member of the Job Role in order to sign the object.", "Cannot be signed by you", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                {
                    // Third-party signers (3) and any other signer value reach here unless signee
                    // type 3 came without pbSignable.
                    return true;
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Applies the same three checks as ValidateSigning, with refusal wording in the messages,
        /// and returns true when a refusal may go ahead. It is public, and RefuseSigningObjects
        /// makes no such check itself, so callers run this first.
        /// </summary>
        public static bool ValidateSigningRefusal(int piRefusedByUserPatient, int piToBeRefusedBy, int piUserID, int piSigneeTypeID, bool pbSignable)
        {
            string methodName = "ValidateSigningRefusal";

            try
            {
                if (piRefusedByUserPatient == 1)
                {
                    // Patients can sign any object since they can be specified as a witness.
                    return true;
                }
                else if (piRefusedByUserPatient == 2 && piToBeRefusedBy != piUserID && piSigneeTypeID != 3)
                {
                    MessageBox.Show("A user cannot refuse to sign an object that is not their object to sign.  Only the specified user can refuse to sign this particular item.", "Cannot be refused by you", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else if (piSigneeTypeID == 3 && pbSignable == false)
                {
                    // This object requires the user to be signable and is the wrong job role.
                    MessageBox.Show("You are not a member of the Security Job Role needed to refuse to sign this object.  You must be a member of the Job Role in order to refuse to sign the object.", "Cannot be refused by you", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }          
        
        /// <summary>
        /// Signs a batch with one prompt per signature type. Items are sorted into six lists by
        /// SignatureTypeID, and an item with any other type is left out and not signed. The groups
        /// run in a fixed order: pre-captured PIN and pre-captured password first, only when the
        /// user has a pre-captured signature, then password, PIN, drawn signature and biometrics.
        /// </summary>
        public static void SignObjects(SdiForm mainSDIForm, List<DigitalSigningBatchItem> signedObjects)
        {
            string methodName = "SignObjects";

            try
            {
                List<DigitalSigningBatchItem> SignaturePins = new List<DigitalSigningBatchItem>();
                List<DigitalSigningBatchItem> SignaturePasswords = new List<DigitalSigningBatchItem>();
                List<DigitalSigningBatchItem> SignaturePreCapturedPINs = new List<DigitalSigningBatchItem>();
                List<DigitalSigningBatchItem> SignaturePreCapturedPasswords = new List<DigitalSigningBatchItem>();
                List<DigitalSigningBatchItem> SignatureSignatures = new List<DigitalSigningBatchItem>();
                List<DigitalSigningBatchItem> SignatureBiometrics = new List<DigitalSigningBatchItem>();

                #region Split into signing types
                // List order is kept inside each group, so items are signed in the order the
                // caller gave within their type.
                foreach (var invSign in signedObjects)
                {
                    switch (invSign.SignatureTypeID)
                    {
                        case (int)SignatureTypes.Biometric:
                            SignatureBiometrics.Add(invSign);
                            break;
                        case (int)SignatureTypes.PreCapturedPin:
                            SignaturePreCapturedPINs.Add(invSign);
                            break;
                        case (int)SignatureTypes.RealTime:
                            SignatureSignatures.Add(invSign);
                            break;
                        case (int)SignatureTypes.PinValidationUser:
                            SignaturePins.Add(invSign);
                            break;
                        case (int)SignatureTypes.PasswordValidation:
                            SignaturePasswords.Add(invSign);
                            break;
                        case (int)SignatureTypes.PreCapturedPassword:
                            SignaturePreCapturedPasswords.Add(invSign);
                            break;
                    }
                }
                #endregion

                #region Determine if pre-captured signatures can be used for each set
                // Both pre-captured groups depend on the same stored signature, so they are
                // counted together for the check and the message.
                int preCapturedSigCountPW = SignaturePreCapturedPasswords.Count + SignaturePreCapturedPINs.Count;

                if (preCapturedSigCountPW > 0)
                {
                    // check if password exists
                    var passwordNeeded = Tortara.Framework.Common.DigitalSigning.GetEmployeePreCapturedSignatureID(mainSDIForm.Server, mainSDIForm.appObject.UserID);

                    // An ID of 0 means no pre-captured signature. Both pre-captured groups are
                    // then dropped after the message, while the other groups still run. Example:
                    // one item gives "The 1 document that requires one", three give "The 3
                    // documents that require one".
                    if (passwordNeeded == 0)
                    {
                        MessageBox.Show(
                            string.Format("Your account does not have an associated digital signature.  The {0} document{1} that require{2} one will not be processed.",
                                preCapturedSigCountPW,
                                preCapturedSigCountPW == 1 ? string.Empty : "s",
                                preCapturedSigCountPW == 1 ? "s" : string.Empty),
                            "No Signature Defined",
                            MessageBoxButtons.OK);
                    }
                    else
                    {
                        SignBatchWithPreCapturedPIN(SignaturePreCapturedPINs, mainSDIForm);
                        SignBatchWithPreCapturedPassword(SignaturePreCapturedPasswords, mainSDIForm);
                    }
                }
                #endregion

                // These four run whether or not the pre-captured groups were signed. Each returns
                // at once for an empty list; otherwise each shows its own prompt and result
                // message.
                SignBatchWithPassword(SignaturePasswords, mainSDIForm);
                SignBatchWithPIN(SignaturePins, mainSDIForm);
                SignBatchWithSignature(SignatureSignatures, mainSDIForm);
                SignBatchWithBiometrics(SignatureBiometrics, mainSDIForm);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }   
        
        /// <summary>
        /// Verifies one fingerprint, then signs every item with it. The signer comes from the first
        /// item only: its patient ID when it is signed by a patient, otherwise the current user.
        /// Its signee type chooses patient or user verification. A batch that mixes signers is
        /// therefore signed entirely as the first item's signer.
        /// </summary>
        private static void SignBatchWithBiometrics(List<DigitalSigningBatchItem> signedObjects, SdiForm mainSDIForm)
        {
            string methodName = "SignBatchWithBiometrics";
            try
            {
                // Returning on an empty list keeps signedObjects[0] below from throwing.
                if (signedObjects.Count == 0) return;
                                
                DigitalSigningBatchItem first = signedObjects[0];
                int signerID = first.SignedByUserPatient == (int) DigitalSigningSignees.Patient ? first.PatientID : mainSDIForm.appObject.UserID;
                int signeeType = first.SigneeTypeID;
                               
                // get biometric information

                if (VerifyByFingerprintVerification(mainSDIForm, signerID, signerID, signeeType))
                {
                    // signerID was passed above as both the user and the patient ID, so whichever
                    // branch the signee type selected checked the same person who is now recorded
                    // on every item.
                    foreach (DigitalSigningBatchItem item in signedObjects)
                    {
                        Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, item.SignatureObjectDetailID, item.ObjectKeyID, item.SignatureTypeID, item.SigneeTypeID, signerID, item.DueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, item.SignatureID);

                        // Documents, QS documents and non-chemical signings are saved through
                        // FinalizeDocument after signing. Other object types are only signed.
                        if ((item.ObjectTypeID) == (int)DigitalSigningObjectTypes.QSDocument
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.Document
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.NonChemicalSigning)
                        {
                            FinalizeDocument(mainSDIForm, item.ObjectKeyID);
                        }

                        // A null Comment throws here and stops the rest of the batch, leaving
                        // earlier items signed. Only comments with non-whitespace text are stored.
                        if (item.Comment.Trim().Length > 0)
                        {
                            AddCommentToSignature(mainSDIForm, item);
                        }
                    }

                    // Pluralised by count: 1 gives "1 object was successfully signed", 3 gives "3
                    // objects were". The number shown is signedObjects.Count.
                    MessageBox.Show(string.Format("{0} object{1} w{2} successfully signed using Biometrics.",
                        signedObjects.Count,
                        signedObjects.Count == 1 ? string.Empty : "s",
                        signedObjects.Count == 1 ? "as" : "ere"));
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Signs a batch with the current user's pre-captured PIN, asked for once. A missing PIN
        /// ends silently, Cancel shows a not-signed message, and an invalid PIN shows an error and
        /// signs nothing. Every item is signed with the current user's ID.
        /// </summary>
        private static void SignBatchWithPreCapturedPIN(List<DigitalSigningBatchItem> signedObjects, SdiForm mainSDIForm)
        {
            string methodName = "SignBatchWithPreCapturedPIN";

            try
            {
                if (signedObjects.Count == 0) return;

                // The PIN form is built for the logged-in user regardless of each item's
                // SignedByUserPatient value.
                PinValidationForm frmPin = new PinValidationForm(mainSDIForm, (int)SignatureTypes.PreCapturedPin, mainSDIForm.appObject.UserID);

                if (frmPin.NoPinDefined) return;

                if (frmPin.ShowDialog() != DialogResult.Cancel)
                {
                    if (!frmPin.PinIsValid)
                    {
                        MessageBox.Show("The PIN number you entered is invalid.");
                    }
                    else
                    {
                        foreach (DigitalSigningBatchItem item in signedObjects)
                        {
                            Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, item.SignatureObjectDetailID, item.ObjectKeyID, item.SignatureTypeID, item.SigneeTypeID, mainSDIForm.appObject.UserID, item.DueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, item.SignatureID);

                            if ((item.ObjectTypeID) == (int)DigitalSigningObjectTypes.QSDocument
                                || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.Document
                                || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.NonChemicalSigning)
                            {
                                FinalizeDocument(mainSDIForm, item.ObjectKeyID);
                            }

                            if (item.Comment.Trim().Length > 0)
                            {
                                AddCommentToSignature(mainSDIForm, item);
                            }
                        }

                        MessageBox.Show(
                            string.Format("{0} object{1} w{2} successfully signed using a pre-captured signature.",
                                signedObjects.Count,
                                signedObjects.Count == 1 ? string.Empty : "s",
                                signedObjects.Count == 1 ? "as" : "ere"));
                    }
                }
                else
                {
                    // Example: one item gives "PIN Entry Cancelled - 1 object was not signed.";
                    // two give "2 objects were not signed."
                    MessageBox.Show(
                        string.Format(
                            "PIN Entry Cancelled - {0} object{1} not signed.",
                            signedObjects.Count,
                            signedObjects.Count == 1 ? " was" : "s were"));
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }  
        
        /// <summary>
        /// Signs a batch after one PIN check for the signer taken from the first item: the patient
        /// when that item is signed by a patient, otherwise the current user. That item's
        /// SignedByUserPatient value is also passed as the PIN form's type, and the same signer ID
        /// is used for every item.
        /// </summary>
        private static void SignBatchWithPIN(List<DigitalSigningBatchItem> signedObjects, SdiForm mainSDIForm)
        {
            string methodName = "SignBatchWithPIN";

            try
            {
                if (signedObjects.Count == 0) return;

                DigitalSigningBatchItem first = signedObjects[0];
                int signee = first.SignedByUserPatient;
                int signedByID = signee == (int)DigitalSigningSignees.Patient ? first.PatientID : mainSDIForm.appObject.UserID;

                PinValidationForm frmPin = new PinValidationForm(mainSDIForm, signee, signedByID);

                if (frmPin.NoPinDefined) return;

                // A cancel here returns with no message, as does a missing PIN above. This differs
                // from the pre-captured PIN batch, which reports a cancel.
                if (frmPin.ShowDialog() == DialogResult.Cancel) return;

                if (!frmPin.PinIsValid)
                {
                    MessageBox.Show("You must enter a valid PIN.");
                    return;
                }

                foreach (DigitalSigningBatchItem item in signedObjects)
                {
                    Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, item.SignatureObjectDetailID, item.ObjectKeyID, item.SignatureTypeID, item.SigneeTypeID, signedByID, item.DueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, item.SignatureID);

                    if ((item.ObjectTypeID) == (int)DigitalSigningObjectTypes.QSDocument
                        || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.Document
                        || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.NonChemicalSigning)
                    {
                        FinalizeDocument(mainSDIForm, item.ObjectKeyID);
                    }

                    if (item.Comment.Trim().Length > 0)
                    {
                        AddCommentToSignature(mainSDIForm, item);
                    }
                }

                MessageBox.Show(string.Format("{0} object{1} w{2} successfully signed using your PIN.",
                    signedObjects.Count,
                    signedObjects.Count == 1 ? string.Empty : "s",
                    signedObjects.Count == 1 ? "as" : "ere"));
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Opens the document by ID with the document SQL instance, database name and size limit
        /// from preferences, plus the current user, then saves it. The using block disposes the
        /// document whether or not Save throws.
        /// </summary>
        private static void FinalizeDocument(SdiForm mainSDIForm, int documentId)
        {
            string methodName = "FinalizeDocument";
            try
            {

                int userID = mainSDIForm.appObject.UserID;
                string sqlInstance = mainSDIForm.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                string databaseName = mainSDIForm.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                double Sizelimit = mainSDIForm.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");

                using (Tortara.Framework.Common.Forms.Document doc = new Tortara.Framework.Common.Forms.Document(mainSDIForm.Server, documentId, sqlInstance, databaseName, Sizelimit, userID))
                {
                    doc.Save();
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }    
        
        /// <summary>
        /// Signs a batch after one password prompt for the logged-in user. Each item is signed with
        /// the ID the dialog validated. Cancel, any other non-OK result or a failed validation
        /// shows the invalid password message and signs nothing.
        /// </summary>
        private static void SignBatchWithPassword(List<DigitalSigningBatchItem> signedObjects, SdiForm mainSDIForm)
        {
            string methodName = "SignBatchWithPassword";

            try
            {
                if (signedObjects.Count == 0) return;

                // The final argument is 0 cast to long because the prompt covers many objects, not
                // one object ID.
                BaseValidationForm fasterPasswordVal = new BaseValidationForm("Please Enter your Password",
                                                                                true,
                                                                                mainSDIForm.appObject.UserID,
                                                                                mainSDIForm.appObject.UserDisplayID,
                                                                                0,
                                                                                "Enter password to digitally sign.",
                                                                                mainSDIForm.Server,
                                                                                mainSDIForm.appObject,
                                                                                1,
                                                                                (long)0);

                if (fasterPasswordVal.ShowDialog() == DialogResult.OK &&
                    fasterPasswordVal.validationResult == Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Validated)
                {
                    foreach (DigitalSigningBatchItem item in signedObjects)
                    {
                        Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, item.SignatureObjectDetailID, item.ObjectKeyID, item.SignatureTypeID, item.SigneeTypeID, fasterPasswordVal.ValidatedUserID, item.DueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, item.SignatureID);

                        if ((item.ObjectTypeID) == (int)DigitalSigningObjectTypes.QSDocument
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.Document
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.NonChemicalSigning)
                        {
                            FinalizeDocument(mainSDIForm, item.ObjectKeyID);
                        }

                        if (item.Comment.Trim().Length > 0)
                        {
                            AddCommentToSignature(mainSDIForm, item);
                        }
                    }

                    // Uses the same w + "as"/"ere" pluralisation as the other batch messages,
                    // counted from signedObjects.Count.
                    MessageBox.Show(
                        string.Format("{0} object{1} w{2} successfully signed using a pre-captured password.",
                            signedObjects.Count,
                            signedObjects.Count == 1 ? string.Empty : "s",
                            signedObjects.Count == 1 ? "as" : "ere"));


                }
                else
                {
                    MessageBox.Show("The password you entered does not match the password for the current user.  Please try again.", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }

        }  
        
        /// <summary>
        /// Like SignBatchWithPassword, except the prompt repeats until it returns OK or Cancel, and
        /// cancelling shows a not-signed message in place of the invalid password one.
        /// </summary>
        private static void SignBatchWithPreCapturedPassword(List<DigitalSigningBatchItem> signedObjects, SdiForm mainSDIForm)
        {
            string methodName = "SignBatchWithPreCapturedPassword";

            try
            {
                if (signedObjects.Count == 0) return;

                BaseValidationForm fasterPasswordVal = new BaseValidationForm("Please Enter your Password",
                                                                                true,
                                                                                mainSDIForm.appObject.UserID,
                                                                                mainSDIForm.appObject.UserDisplayID,
                                                                                0,
                                                                                "Enter password to digitally sign.",
                                                                                mainSDIForm.Server,
                                                                                mainSDIForm.appObject,
                                                                                1,
                                                                                (long)0);

                DialogResult result = DialogResult.None;
                // Starting at DialogResult.None makes the dialog show at least once. Any result
                // other than OK or Cancel shows it again.
                while (result != DialogResult.OK)
                {
                    result = fasterPasswordVal.ShowDialog();

                    if (result == DialogResult.Cancel)
                    {
                        MessageBox.Show(
                        string.Format(
                            "Password Entry Cancelled - {0} object{1} not signed.",
                            signedObjects.Count,
                            signedObjects.Count == 1 ? " was" : "s were"));
                        break;
                    }
                }

                // OK alone is not enough; validationResult must also be Validated. An OK with a
                // failed validation falls to the else-if and shows the invalid password message
                // once, without prompting again.
                if (result == DialogResult.OK && fasterPasswordVal.validationResult == Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Validated)
                {

                    foreach (DigitalSigningBatchItem item in signedObjects)
                    {
                        Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, item.SignatureObjectDetailID, item.ObjectKeyID, item.SignatureTypeID, item.SigneeTypeID, fasterPasswordVal.ValidatedUserID, item.DueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, null, item.SignatureID);

                        if ((item.ObjectTypeID) == (int)DigitalSigningObjectTypes.QSDocument
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.Document
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.NonChemicalSigning)
                        {
                            FinalizeDocument(mainSDIForm, item.ObjectKeyID);
                        }

                        if (item.Comment.Trim().Length > 0)
                        {
                            AddCommentToSignature(mainSDIForm, item);
                        }
                    }

                    MessageBox.Show(
                        string.Format("{0} object{1} w{2} successfully signed using a pre-captured password.",
                            signedObjects.Count,
                            signedObjects.Count == 1 ? string.Empty : "s",
                            signedObjects.Count == 1 ? "as" : "ere"));
                }
                else if (result != DialogResult.Cancel)
                {
                    MessageBox.Show("The password you entered does not match the password for the current user.  Please try again.", "Invalid Password", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Captures one drawn signature and applies its image to every item. The prompt text and
        /// signer come from the first item: patient display ID and name with the patient ID, a
        /// typed third-party name with signer 0, or the current user's display ID and name with the
        /// user ID.
        /// </summary>
        private static void SignBatchWithSignature(List<DigitalSigningBatchItem> signedObjects, SdiForm mainSDIForm)
        {
            string methodName = "SignBatchWithSignature";

            try
            {
                if (signedObjects.Count == 0) return;

                string prompt;
                string tpName = string.Empty;
                int toBeSignedBy = 0;

                DigitalSigningBatchItem first = signedObjects[0];
                // True only for a patient signer. The same flag selects patient images when
                // previous signatures are loaded below.
                bool patientSignature = first.SignedByUserPatient == (int)DigitalSigningSignees.Patient;

                if (patientSignature)
                {
                    prompt = first.PatientDisplayID + " - " + first.PatientDisplayName;
                    toBeSignedBy = first.PatientID;
                }
                else if (first.SignedByUserPatient == (int)DigitalSigningSignees.ThirdParty)
                {
                    BaseTextInputForm tpForm = new BaseTextInputForm("Third Party User Name","Name:");
                    tpForm.ShowDialog();
                    tpName = tpForm.InputValue;
                    prompt = "Third Party - " + tpName;
                    toBeSignedBy = 0;
                }
                else
                {
                    prompt = mainSDIForm.appObject.UserDisplayID + " - " + mainSDIForm.appObject.UserName;
                    toBeSignedBy = mainSDIForm.appObject.UserID;
                }

                using (SignatureCapture sigPad = new SignatureCapture())
                {
                    // Previous signatures are looked up with toBeSignedBy, which is 0 for a third
                    // party. The first item's pad type drives the capture form for the whole
                    // batch.
                    List<Image> prevSigImages = Solsalio.Common.Common.LoadPreviousSignatureImages(mainSDIForm.Server, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, toBeSignedBy, patientSignature);
                    sigPad.Display(mainSDIForm, " ", "Please sign below.", " ", prompt, signedObjects[0].SignaturePadTypeID, prevSigImages);

                    // A null or empty Signature ends the batch with a not-signed message. The
                    // using block still disposes the capture form.
                    if (sigPad.Signature == null || sigPad.Signature.Length <= 0)
                    {
                        MessageBox.Show(
                        string.Format(
                            "No Signature Detected - {0} object{1} not signed.",
                            signedObjects.Count,
                            signedObjects.Count == 1 ? " was" : "s were"));
                        return;
                    }

                    foreach (DigitalSigningBatchItem item in signedObjects)
                    {
                        // Each item stores the same captured image and third-party name. tpName
                        // stays empty unless the first item is third-party.
                        Tortara.Framework.Common.DigitalSigning.SignObject(mainSDIForm.Server, item.SignatureObjectDetailID, item.ObjectKeyID, item.SignatureTypeID, item.SigneeTypeID, toBeSignedBy, item.DueDate, Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, sigPad.SignatureImage, item.SignatureID, tpName);

                        if ((item.ObjectTypeID) == (int)DigitalSigningObjectTypes.QSDocument
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.Document
                            || (item.ObjectTypeID) == (int)DigitalSigningObjectTypes.NonChemicalSigning)
                        {
                            FinalizeDocument(mainSDIForm, item.ObjectKeyID);
                        }

                        if (item.Comment.Trim().Length > 0)
                        {
                            AddCommentToSignature(mainSDIForm, item);
                        }
                    }


                    // This message places "was" or "were" whole in {2} and does not use the
                    // w-prefix pattern of the other batch messages.
                    MessageBox.Show(
                        string.Format("{0} object{1} {2} successfully signed with the captured signature.",
                            signedObjects.Count,
                            signedObjects.Count == 1 ? string.Empty : "s",
                            signedObjects.Count == 1 ? "was" : "were"));                   

                    DisposePreviousSignatures(prevSigImages);
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }  

        /// <summary>
        /// Marks each item's signature as skipped with one stored-procedure call per item,
        /// recording the current user and the item's Comment as the reason. An empty list makes no
        /// calls. A failure partway through leaves the earlier items already skipped.
        /// </summary>
        public static void SkipSigningObjects(SdiForm mainSDIForm, List<DigitalSigningBatchItem> skippedObjects)
        {
            string methodName = "SkipSigningObjects";

            try
            {
                foreach (DigitalSigningBatchItem item in skippedObjects)
                {
                    ArrayList arrayParameters = new ArrayList();
                    // The Int parameters pass size 5 and the reason passes VarChar 8000, so the
                    // Comment is sent as a VarChar value.
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@signature_id", SqlDbType.Int, 5, ParameterDirection.Input, item.SignatureID));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@cancelled_by", SqlDbType.Int, 5, ParameterDirection.Input, mainSDIForm.appObject.UserID));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@cancelled_reason", SqlDbType.VarChar, 8000, ParameterDirection.Input, item.Comment));


                    // The call blocks through .Result, and the returned DataSet is only disposed;
                    // nothing is read from it.
                    using (DataSet rSet = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_signatures_skip_signature_p", false, arrayParameters); }).Result)
                    {
                      
                    }
                    
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }
        
        /// <summary>
        /// Same parameters and flow as SkipSigningObjects, but calls the cancel procedure, so each
        /// listed signature is cancelled with the item's Comment as the reason.
        /// </summary>
        public static void CancelSigningObjects(SdiForm mainSDIForm, List<DigitalSigningBatchItem> cancelledObjects)
        {
            string methodName = "CancelSigningObjects";

            try
            {
                foreach (DigitalSigningBatchItem item in cancelledObjects)
                {
                    ArrayList arrayParameters = new ArrayList();
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@signature_id", SqlDbType.Int, 5, ParameterDirection.Input, item.SignatureID));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@cancelled_by", SqlDbType.Int, 5, ParameterDirection.Input, mainSDIForm.appObject.UserID));
                    arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@cancelled_reason", SqlDbType.VarChar, 8000, ParameterDirection.Input, item.Comment));


                    using (DataSet rSet = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_signatures_cancel_signatures_p", false, arrayParameters); }).Result)
                    {
                        
                    }

                }


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// For each item, stores a refusal comment, voids the matching signatures and, for
        /// prescriptions, goes on to UnsignPDF. The comment is added even when it is empty, unlike
        /// the batch signing paths. Items are processed in list order, and a failure stops the
        /// remaining items.
        /// </summary>
        public static void RefuseSigningObjects(SdiForm mainSDIForm, List<DigitalSigningBatchItem> refusedObjects)
        {
            string methodName = "RefuseSigningObjects";

            try
            {
                foreach (DigitalSigningBatchItem item in refusedObjects)
                {
                    int SignatureMatchIdentifier;
                    // Non-sequential signatures are matched with the
                    // DigitalSigningSignedTypes.NonSequential value instead of a single signature
                    // ID. Sequential ones are matched by the item's own SignatureID.
                    if (item.SignatureSequenceTypeID == (int)SignatureSequenceTypes.NonSequential)
                    {
                        SignatureMatchIdentifier = (int)DigitalSigningSignedTypes.NonSequential;
                    }
                    else
                    {
                        SignatureMatchIdentifier = item.SignatureID;
                    }
                    // Sets the comment type on the caller's item object, so the item keeps the
                    // Refusal type after this method returns.
                    item.CommentTypeID = DigitalSigningCommentTypes.Refusal;
                    AddCommentToSignature(mainSDIForm, item);

                    // The comment is stored before this call, so if voiding throws, the refusal
                    // comment is already saved. The 0 and false are positional arguments passed as
                    // they stand.
                    Tortara.Framework.Common.DigitalSigning.VoidSignatures(mainSDIForm.Server, SignatureMatchIdentifier, item.ObjectTypeID, 0, item.ObjectKeyID, mainSDIForm.appObject.UserID, false);

                    // Only prescriptions start a new signing prompt and a document save through
                    // UnsignPDF. Other object types end after voiding.
                    if (item.ObjectTypeID == (int)DigitalSigningObjectTypes.Prescription)  // if signature that was removed was a prescription.
                    {
                        UnsignPDF(mainSDIForm, item);
                    }

                }


            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Runs SignObject for the item as the current user, which prompts according to the item's
        /// SignatureTypeID, then saves the document through FinalizeDocument. SignObject returns
        /// nothing, so the save runs even when the prompt was cancelled or failed.
        /// </summary>
        private static void UnsignPDF(SdiForm mainSDIForm, DigitalSigningBatchItem item)
        {
            string methodName = "UnsignPDF";

            try
            {

                int documentID = item.ObjectKeyID;

                // Signer arguments come from the item, except the user, which is the logged-in
                // user. ObjectKeyID serves both as the object ID here and as the document ID saved
                // below.
                SignObject(mainSDIForm, mainSDIForm.appObject.UserID, item.PatientID, item.SignatureTypeID, item.SignedByUserPatient, item.ToBeSignedBy,
                                        item.SigneeTypeID, item.Signable, item.SignatureObjectDetailID, item.ObjectKeyID, item.DueDate, item.PatientDisplayID, item.PatientDisplayName,
                                        item.SignaturePadTypeID, item.SignatureID);

                bool storeLinkDocumentsInDB = mainSDIForm.appObject.Preferences.GetBoolPreference("StoreLinkDocumentsInDB");
                string sqlInstance = mainSDIForm.appObject.Preferences.GetPreference("DocumentSqlInstanceName");
                string databaseName = mainSDIForm.appObject.Preferences.GetPreference("CurrentDocumentDBName");
                double Sizelimit = mainSDIForm.appObject.Preferences.GetDoublePreference("LinkDocumentDatabaseSizeLimit");
                FinalizeDocument(mainSDIForm, documentID);
            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }

        /// <summary>
        /// Stores item.Comment against the signature object with the item's comment type, sent as
        /// VarChar with size 6000. The entered-by values are always the logged-in user with type
        /// User, even when the item was signed by a patient or a third party.
        /// </summary>
        private static void AddCommentToSignature(SdiForm mainSDIForm, DigitalSigningBatchItem item)
        {
            string methodName = "AddCommentToSignature";

            try
            {
                ArrayList arrayParameters = new ArrayList();
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@signature_object_id", SqlDbType.Int, 5, ParameterDirection.Input, item.SignatureObjectID));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@object_key_id", SqlDbType.Int, 5, ParameterDirection.Input, item.ObjectKeyID));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@object_type_id", SqlDbType.Int, 5, ParameterDirection.Input, item.ObjectTypeID));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@comment", SqlDbType.VarChar, 6000, ParameterDirection.Input, item.Comment));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@comment_type_id", SqlDbType.Int, 5, ParameterDirection.Input, (int)item.CommentTypeID));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@entered_by", SqlDbType.Int, 5, ParameterDirection.Input, mainSDIForm.appObject.UserID));
                arrayParameters.Add(Tortara.Framework.Common.CommonMethods.CreateParamObject("@entered_by_type", SqlDbType.Int, 4, ParameterDirection.Input, (int)PatientUserTypes.User));

                // The call blocks until the procedure finishes. The DataSet it returns is disposed
                // without being read.
                using (DataSet rSet = Task.Run(() => { return RemoteDataAccessServiceWrapper.GetData("common_signature_comment_add_p", false, arrayParameters); }).Result) {
                   
                }

            }
            catch (TortaraException ex)
            {
                ex.CallStack.Push(CLASS_NAME, methodName);
                throw ex;
            }
            catch (SqlException ex2)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex2);
            }
            catch (Exception ex3)
            {
                throw new TortaraException("", CLASS_NAME, methodName, ex3);
            }
        }
        #endregion
        #endregion
    }
}
