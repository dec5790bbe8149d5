/*
 * Static helpers that feed report rendering. They fetch a report's global parameter list from the
 * reporting service wrapper, turn one parameter into a report server ParameterValue by its
 * declared type, and gather the nine settings rendering needs from a preference collection. The
 * async wrapper call runs synchronously by blocking on a thread pool task. The fetch and
 * preference methods share one error path: a TortaraException gains this class and method on its
 * call stack and is rethrown. Any other exception is wrapped in a new TortaraException.
 */
using System;
using System.Collections.Generic;

using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.ExceptionManagement;
using System.Linq;
using System.Threading.Tasks;
using ReportExecutionService;
using Microsoft.Data.SqlClient;
using Tortara.Framework.WebAPI.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;


namespace Tortara.Framework.Report.Rendering
{
    public static class ReportRenderingHelperMethods
    {
        /// <summary>
        /// Class name recorded in each TortaraException these methods raise or extend.
        /// </summary>
        public static string CLASS_NAME = "ReportRenderingHelperMethods";
        /// <summary>
        /// Fetches the global parameter list for reportID at siteID from server through
        /// ReportingServiceWrapper, passing overrideAuthToken along (null when omitted). The
        /// wrapper takes reportID before siteID, the reverse of this signature.
        /// </summary>
        public static List<ReportParameterInfo> GetGlobalReportParameters(string server, int siteID, int reportID, string reportCriteria, string overrideAuthToken = null)
        {
            string meth = "GetGlobalReportParameters";

            try
            {
                // Task.Run moves the await onto a thread pool thread and .Result blocks until it
                // ends, so callers stay synchronous. An exception thrown inside reaches the
                // catches wrapped in an AggregateException.
                var reportParams = Task.Run(async delegate
                {
                    return await ReportingServiceWrapper.GetGlobalReportParams(server, reportID, siteID, overrideAuthToken);
                }).Result;

                return reportParams;
            }
            catch (TortaraException nsw)
            {
                // A TortaraException is rethrown with this method added to its call stack, so it
                // is not wrapped twice.
                nsw.CallStack.Push(CLASS_NAME, meth);
                throw nsw;
            }
            catch (SqlException sw)
            {
                // Any other failure, including ones surfaced from .Result, is wrapped in a
                // TortaraException tagged with this class and method.
                throw new TortaraException("", CLASS_NAME, meth, sw);
            }
            catch (Exception w)
            {
                throw new TortaraException("", CLASS_NAME, meth, w);
            }
        }
        /// <summary>
        /// The same fetch with no report criteria.
        /// </summary>
        public static List<ReportParameterInfo> GetGlobalReportParameters(string server, int siteID, int reportID)
        {
            // overrideAuthToken is left at its default of null.
            return GetGlobalReportParameters(server, siteID, reportID, "");
        }
        /// <summary>
        /// Same fetch as the first overload, but reportID comes ahead of reportCriteria, siteID
        /// comes after it, and the token is required. This distinct parameter order keeps the two
        /// signatures apart for overload resolution, so a call shaped (server, id, "criteria",
        /// site, token) lands here.
        /// </summary>
        public static List<ReportParameterInfo> GetGlobalReportParameters(string server, int reportID, string reportCriteria, int siteID,
            string overrideAuthToken)
        {
            string meth = "GetGlobalReportParameters";

            try
            {
                var reportParams = Task.Run(async delegate
                {
                    return await ReportingServiceWrapper.GetGlobalReportParams(server, reportID, siteID, overrideAuthToken);
                }).Result;

                return reportParams;
            }
            catch (TortaraException nsw)
            {
                nsw.CallStack.Push(CLASS_NAME, meth);
                throw nsw;
            }
            catch (SqlException sw)
            {
                throw new TortaraException("", CLASS_NAME, meth, sw);
            }
            catch (Exception w)
            {
                throw new TortaraException("", CLASS_NAME, meth, w);
            }
        }
        /// <summary>
        /// Builds the report server value for one parameter, choosing by the text of item.Type and
        /// by whether parmType is DBNull. With any other parmType, the working value's ToString is
        /// sent, or a fallback when it is null: "false" for Boolean and "" for the rest. With
        /// DBNull, String, Boolean and DateTime set only Name, numeric types send "0", and unlisted
        /// types ignore parmType. Example: an Integer item with parmType DBNull yields Value "0",
        /// and a Boolean item whose value is null yields "false".
        /// </summary>
        public static ReportExecutionService.ParameterValue GetParameterFromType(ReportExecutionService.ReportParameter item, ReportParameterInfo workingParameter, Type parmType)
        {
            try
            {
                // The case labels are compared to the text of item.Type exactly, case included, so
                // a type whose text matches none of them falls to default.
                switch (item.Type.ToString())
                {
                    case "String":
                        if (parmType.Name != "DBNull")
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name,
                                Value = workingParameter.ParameterValue == null ? "" : workingParameter.ParameterValue.ToString()
                            };
                        else
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name
                            };
                    case "Boolean":
                        if (parmType.Name != "DBNull")
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name,
                                Value = workingParameter.ParameterValue == null ? "false" : workingParameter.ParameterValue.ToString()
                            };
                        else
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name
                            };
                    case "DateTime":
                        // A DateTime value is sent as the text its ToString gives, which follows
                        // the current culture.
                        if (parmType.Name != "DBNull")
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name,
                                Value = workingParameter.ParameterValue == null ? "" : workingParameter.ParameterValue.ToString()
                            };
                        else
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name
                            };
                    case "Integer":
                    case "Float":
                    case "Double":
                        // Numeric parameters marked DBNull send "0" instead of leaving Value unset
                        // as the other typed cases do.
                        if (parmType.Name != "DBNull")
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name,
                                Value = workingParameter.ParameterValue == null ? "" : workingParameter.ParameterValue.ToString()
                            };
                        else
                            return new ReportExecutionService.ParameterValue()
                            {
                                Name = item.Name,
                                Value = "0"
                            };
                    // Unlisted types ignore parmType and send the value text, or "" when the value
                    // is null.
                    default:
                        return new ReportExecutionService.ParameterValue()
                        {
                            Name = item.Name,
                            Value = workingParameter.ParameterValue == null ? "" : workingParameter.ParameterValue.ToString()
                        };
                }
            }
            catch (Exception)
            {
                // Rethrows with the original stack and no TortaraException wrapping, unlike the
                // other helpers here.
                throw;
            }
        }

        /// <summary>
        /// Reads each setting by case-insensitive name; Single() throws when a name is missing or
        /// appears more than once, and the error comes back wrapped in a TortaraException.
        /// </summary>
        public static ReportRenderingRequiredPreferences GetRenderRequiredPreferences(Preferences prefs)
        {
            string meth = "ReportRenderingRequiredPreferences";

            try
            {

                // Each of the nine lookups scans the whole collection, lower-casing both names so
                // that case does not matter. Building the object is all or nothing: one failed
                // lookup or conversion means no object is returned. The timeout text goes through
                // Convert.ToInt32: "30" gives 30, a null value gives 0, and non-numeric text
                // throws FormatException.
                return new ReportRenderingRequiredPreferences()
                {
                    DBPassword = prefs.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue,
                    DBUser = prefs.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue,
                    ReportDomain = prefs.Where(p => p.PreferenceName.ToLower() == "ReportingDomain".ToLower()).Single().PreferenceValue,
                    ReportingPassword = prefs.Where(p => p.PreferenceName.ToLower() == "ReportingPassword".ToLower()).Single().PreferenceValue,
                    ReportingUser = prefs.Where(p => p.PreferenceName.ToLower() == "ReportingUserName".ToLower()).Single().PreferenceValue,
                    ReportServer = prefs.Where(p => p.PreferenceName.ToLower() == "ReportServer".ToLower()).Single().PreferenceValue,
                    ReportRoot = prefs.Where(p => p.PreferenceName.ToLower() == "ReportRoot".ToLower()).Single().PreferenceValue,
                    ReportPrintDPI = prefs.Where(p => p.PreferenceName.ToLower() == "PrintReportDPI".ToLower()).Single().PreferenceValue,
                    ReportWebServiceTimeout = Convert.ToInt32(prefs.Where(p => p.PreferenceName.ToLower() == "ReportWebServiceTimeout".ToLower()).Single().PreferenceValue)
                };
            }
            catch (TortaraException nsw)
            {
                nsw.CallStack.Push(CLASS_NAME, meth);
                throw nsw;
            }
            catch (SqlException sw)
            {
                throw new TortaraException("", CLASS_NAME, meth, sw);
            }
            catch (Exception w)
            {
                // Lookup failures from Single and conversion failures from Convert.ToInt32 are
                // wrapped here.
                throw new TortaraException("", CLASS_NAME, meth, w);
            }
        }

        /// <summary>
        /// Performs exactly the lookups of the Preferences overload, but over a
        /// List&lt;Preference&gt;. A name changed in one overload must change in the other for both
        /// inputs to give the same result.
        /// </summary>
        public static ReportRenderingRequiredPreferences GetRenderRequiredPreferences(List<Preference> prefs)
        {
            string meth = "ReportRenderingRequiredPreferences";

            try
            {

                // Every entry is tested by each lookup, so a null PreferenceName on any entry
                // throws NullReferenceException from ToLower, which is wrapped below.
                return new ReportRenderingRequiredPreferences()
                {
                    DBPassword = prefs.Where(p => p.PreferenceName.ToLower() == "DBPasswordForReporting".ToLower()).Single().PreferenceValue,
                    DBUser = prefs.Where(p => p.PreferenceName.ToLower() == "DBUserForReporting".ToLower()).Single().PreferenceValue,
                    ReportDomain = prefs.Where(p => p.PreferenceName.ToLower() == "ReportingDomain".ToLower()).Single().PreferenceValue,
                    ReportingPassword = prefs.Where(p => p.PreferenceName.ToLower() == "ReportingPassword".ToLower()).Single().PreferenceValue,
                    ReportingUser = prefs.Where(p => p.PreferenceName.ToLower() == "ReportingUserName".ToLower()).Single().PreferenceValue,
                    ReportServer = prefs.Where(p => p.PreferenceName.ToLower() == "ReportServer".ToLower()).Single().PreferenceValue,
                    ReportRoot = prefs.Where(p => p.PreferenceName.ToLower() == "ReportRoot".ToLower()).Single().PreferenceValue,
                    ReportPrintDPI = prefs.Where(p => p.PreferenceName.ToLower() == "PrintReportDPI".ToLower()).Single().PreferenceValue,
                    ReportWebServiceTimeout = Convert.ToInt32(prefs.Where(p => p.PreferenceName.ToLower() == "ReportWebServiceTimeout".ToLower()).Single().PreferenceValue)
                };
            }
            catch (TortaraException nsw)
            {
                nsw.CallStack.Push(CLASS_NAME, meth);
                throw nsw;
            }
            catch (SqlException sw)
            {
                throw new TortaraException("", CLASS_NAME, meth, sw);
            }
            catch (Exception w)
            {
                // InvalidOperationException from Single, and FormatException or OverflowException
                // from Convert.ToInt32, end up here.
                throw new TortaraException("", CLASS_NAME, meth, w);
            }
        }
    }
}
