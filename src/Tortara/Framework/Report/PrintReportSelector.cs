/*
 * Prints one report to the machine's default printer for a given printer type, by either an older
 * PrintReport path or a PDF path. The constructor loads the report's definition row from the
 * reporting service. Print then takes one of two paths. In the PDF path it turns that row into
 * ReportRenderParameters, renders the report to PDF bytes with ReportRenderer, and hands them to
 * PrintReportAsPDF. In the other path it passes the raw column values to PrintReport. Errors
 * follow the same wrap-or-push pattern using CLASS_NAME and the method name, and Dispose only
 * drops the held references.
 */
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Tortara.Framework.Report.Rendering;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Tortara.Framework.Report
{
    public class PrintReportSelector : IDisposable
    {

        bool UseNewMode;
        System.Data.DataRow ReportInfo;
        SdiForm SdiParent;
        List<ReportParameterInfo> ReportParams;
        int PrinterTypeID;
        string CLASS_NAME = "PrintReportSelector";

        public PrintReportSelector(SdiForm sdiParent, bool useNewMode, int ReportID, int printerTypeID, List<ReportParameterInfo> reportParams)
        {
            UseNewMode = useNewMode;

            // This blocks on the thread-pool task and keeps the first row of the first table. A
            // failed call comes out as an AggregateException and an empty table as an
            // IndexOutOfRangeException. Neither is wrapped, because the constructor has no try
            // block.
            ReportInfo = Task.Run(() => ReportingServiceWrapper.GetReportDefinition(sdiParent.Server, ReportID)).Result.Tables[0].Rows[0];

            SdiParent = sdiParent;
            ReportParams = reportParams;
            PrinterTypeID = printerTypeID;
        }

        public void Print()
        {
            const string METHOD_NAME = "Print";

            try
            {
                if (!UseNewMode)
                    PrintOldStyle();
                else
                    PrintAsPDF();
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        /// <summary>
        /// Uses the new rendering library and O2S Rendering
        /// </summary>
        private void PrintAsPDF()
        {
            const string METHOD_NAME = "PrintAsPDF";

            try
            {
                // Numeric columns go through ToString and float.Parse, which use the current
                // culture. A DBNull gives empty text and throws FormatException, which the catch
                // below wraps, and text written for another culture can misparse or throw.
                // Convert.ToBoolean on a string accepts only True or False, in any letter case.
                ReportRenderParameters renderParams = new ReportRenderParameters
                {
                    AssemblyName = Convert.ToString(ReportInfo["report_assembly_name"]),
                    ReportID = Convert.ToInt32(ReportInfo["report_id"]),
                    ReportTypeID = Convert.ToInt32(ReportInfo["type_id"]),
                    ReportTitle = Convert.ToString(ReportInfo["report_title"]),
                    ReportParameters = ReportParams,
                    Width = float.Parse(ReportInfo["page_width"].ToString()),
                    Height = float.Parse(ReportInfo["page_height"].ToString()),
                    IsLandscape = Convert.ToBoolean(ReportInfo["is_landscape"].ToString()),
                    Margins = new ReportMargins
                    {
                        Top = float.Parse(ReportInfo["top_margin"].ToString()),
                        Bottom = float.Parse(ReportInfo["bottom_margin"].ToString()),
                        Left = float.Parse(ReportInfo["left_margin"].ToString()),
                        Right = float.Parse(ReportInfo["right_margin"].ToString())
                    },
                    RenderingFormat = ReportRenderingExtensions.PDF,
                    ImageRenderOutputFormat = ReportRenderImageOutputFormats.PNG_png
                };

                byte[] renderedReport;

                // The rendered bytes are read inside the using block, before the renderer is
                // disposed.
                using (ReportRenderer report = new ReportRenderer(SdiParent.Server,
                    SdiParent.appObject.UserID, ReportRenderingHelperMethods.GetRenderRequiredPreferences(SdiParent.appObject.Preferences), renderParams, (RemoteCorprorateReportRunParameters)null, (string)null))
                {
                   renderedReport  = report.RenderedReport;                 
                }

                // PrintReportAsPDF.Print returns once its task is queued, so this using disposes
                // the printer object while printing may still be running. Errors from the print
                // itself reach the user through Error.Show, not through the catches here.
                using (PrintReportAsPDF reportPrinter = new PrintReportAsPDF(SdiParent.Server, SdiParent.appObject, renderedReport, renderParams))
                {
                    reportPrinter.Print(SdiParent.appObject.Printers.GetDefaultPrinter(1, SdiParent.appObject.MachineName, PrinterTypeID));
                }

                renderedReport = null;
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        private void PrintOldStyle()
        {
            const string METHOD_NAME = "PrintOldStyle";

            // After the four values listed below, the array holds the parameter list, the top,
            // bottom, left and right margins, then page width, page height and the landscape flag.
            // Only the array is passed, so each value's position carries its meaning. Values go in
            // as raw column objects, except type_id, which is passed as a string.
            try
            {
                // Parameter are in the following order report_id, type_id, report_title,
                // assembly_name
                using (PrintReport report = new PrintReport(SdiParent.Server, SdiParent.appObject,
                    new object[] { ReportInfo["report_id"], ReportInfo["type_id"].ToString(),
                        Convert.ToString(ReportInfo["report_title"]),
                        Convert.ToString(ReportInfo["report_assembly_name"]), ReportParams, ReportInfo["top_margin"],
                        ReportInfo["bottom_margin"], ReportInfo["left_margin"], ReportInfo["right_margin"],
                        ReportInfo["page_width"], ReportInfo["page_height"], ReportInfo["is_landscape"]}))
                {

                    report.Print(SdiParent.appObject.Printers.GetDefaultPrinter(1, SdiParent.appObject.MachineName, PrinterTypeID));
                    System.Console.WriteLine("done PrintOldStyle");
                }
            }
            catch (TortaraException nex)
            {
                nex.CallStack.Push(CLASS_NAME, METHOD_NAME);
                throw;
            }
            catch (Microsoft.Data.SqlClient.SqlException sqlex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, sqlex);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, METHOD_NAME, ex);
            }
        }

        public void Dispose()
        {
            // This only clears references and disposes nothing. A Print call after Dispose hits a
            // NullReferenceException, which the print methods wrap in a TortaraException.
            ReportInfo = null;
            SdiParent = null;
            ReportParams = null;
        }
    }
}
