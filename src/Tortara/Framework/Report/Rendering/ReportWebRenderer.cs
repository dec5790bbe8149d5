/*
 * Builds a report server URL access address for one report. It starts from the server setting and
 * the AssemblyName text, adds fixed render commands, then appends one name=value pair per report
 * parameter in sequence order.
 */
using System;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Shared;
using System.Linq;
using Microsoft.Data.SqlClient;


namespace Tortara.Framework.Report.Rendering
{
    public static class ReportWebRenderer
    {
        public static string CLASS_NAME = "ReportWebRenderer";
        public static string GetURLForReport(ReportRenderingRequiredPreferences renderPrefs, ReportRenderParameters renderParams, RemoteCorprorateReportRunParameters remoteCorpParams = null)
        {
            string meth = "";

            try
            {
                // rc:Parameters=false hides the report server's parameter pane and
                // rs:Command=Render asks it to render. For example, server "S" and AssemblyName
                // "A" give "S?A&rc:Parameters=false&rs:Command=Render".
                string url = renderPrefs.ReportServer + "?" + renderParams.AssemblyName + "&rc:Parameters=false&rs:Command=Render";

                // OrderBy is stable, so parameters with the same ParamSequenceNumber keep their
                // list order. A null ReportParameters list throws here and is wrapped below.
                foreach (ReportParameterInfo item in renderParams.ReportParameters.OrderBy(p => p.ParamSequenceNumber))
                {
                    string val = "";
                    // Null, empty string and DBNull are all sent as the literal text "null";
                    // other values are URL encoded before being appended.
                    if (item.ParameterValue == null || (item.ParameterValue as string) == "" || item.ParameterValue == DBNull.Value)
                        val = "null";
                    else
                        val = Uri.EscapeDataString(item.ParameterValue.ToString());

                    // Parameter names are appended unescaped. For example, A (seq 1, null) and B
                    // (seq 2, "x y") add "&A=null&B=x%20y".
                    url = url + "&" + item.ParameterName + "=" + val;
                }

                return url;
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
    }
}
