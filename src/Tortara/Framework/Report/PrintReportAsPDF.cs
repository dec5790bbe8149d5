/*
 * Sends an already rendered PDF report, held as a byte array, to a named Windows printer through
 * the PDFRender4NET library. A constructor stores the bytes, the render parameters and the App
 * object. Print then starts PrintThread on the thread pool and returns at once. PrintThread opens
 * the bytes as a PDF, copies orientation and margins from the render parameters into printer
 * settings, and prints every page. Each method either wraps errors in a TortaraException or pushes
 * this class and method onto an existing one's call stack before rethrowing.
 */
using System;
using System.IO;
using System.Collections.Generic;

using O2S.Components.PDFRender4NET;
using O2S.Components.PDFRender4NET.Printing;

using System.Windows.Forms;
using System.Drawing.Printing;
using System.Threading;
using System.Threading.Tasks;

using Tortara.Framework.Common.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Report.Rendering;


namespace Tortara.Framework.Report
{
    // Tortara.Framework.App (src/Tortara/Framework/Resource) would otherwise take the name App inside this namespace.
    using App = Tortara.Framework.Common.Forms.App;
    public class PrintReportAsPDF : IDisposable
    {
        private const string CLASS_NAME = "PrintReportAsPDF";
        string _RptOther3 = "";
        private const int margin = 25;
        /// <summary>
        /// Dispose disposes each stream in this list and then sets it to null, so a repeated
        /// Dispose skips the loop.
        /// </summary>
        IList<Stream> m_streams;
        private int _reportType;
        int m_lastPrintingPage;
        private int m_currentPrintingPage;
        private bool _needLandScape = false;

        int m_numberOfPages;
        bool IsLabel = false;
        App _appObject;
        /// <summary>
        /// PrintThread wraps these PDF bytes in a MemoryStream; a null value makes that
        /// MemoryStream constructor throw, and PrintThread's general catch wraps the error.
        /// </summary>
        public byte[] RenderedReport = null;
        private bool printOneAtATime;
        private ReportRenderParameters RenderParams;

        // For label printing
        public PrintReportAsPDF(string server, App appObject, bool isLabel, byte[] renderedReport, ReportRenderParameters renderParams)
        {
            // This constructor reads no preference, so printOneAtATime stays false, and it has no
            // try block, so nothing here is wrapped.
            _appObject = appObject;
            IsLabel = isLabel;
            RenderParams = renderParams;
            RenderedReport = renderedReport;
        }

        public PrintReportAsPDF(string server, App appObject, byte[] renderedReport, ReportRenderParameters renderParams)
        {
            const string METHOD_NAME = "PrintReport";

            try
            {
                _appObject = appObject;
                IsLabel = false;
                // Only the App-typed non-label constructor reads this preference; if appObject or
                // its Preferences is null, the general catch wraps the resulting exception.
                printOneAtATime = appObject.Preferences.GetBoolPreference(361);
                RenderParams = renderParams;
                RenderedReport = renderedReport;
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

        public PrintReportAsPDF(string server, object appObject, byte[] renderedReport, ReportRenderParameters renderParams)
        {
            const string METHOD_NAME = "PrintReport";

            try
            {
                // A value that is not an App throws InvalidCastException here, which the general
                // catch wraps in a TortaraException.
                _appObject = (App)appObject;
                IsLabel = false;
                RenderParams = renderParams;
                RenderedReport = renderedReport;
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
        /// Returns true as soon as the print job is queued, not after it prints. The catches here
        /// only cover starting the task; a failure inside PrintThread is shown once the task ends,
        /// on the thread that called Print.
        /// </summary>
        public bool Print(string printerPath)
        {
            const string METHOD_NAME = "Print";

            try
            {
                // A failure in PrintThread reaches the continuation as an AggregateException whose
                // InnerException is PrintThread's TortaraException. The continuation runs only
                // when the task faults, and it runs on the caller's synchronization context. If
                // the calling thread has no such context, FromCurrentSynchronizationContext throws
                // and the general catch wraps that error.
                Task.Run(() => PrintThread(printerPath)).ContinueWith(task => Tortara.Framework.Common.Error.Show(task.Exception.InnerException),
                    CancellationToken.None, TaskContinuationOptions.OnlyOnFaulted, TaskScheduler.FromCurrentSynchronizationContext());

                return true;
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

        public void PrintThread(object data)
        {
            const string METHOD_NAME = "PrintThread";

            try
            {
                using (MemoryStream ms = new MemoryStream(RenderedReport))
                {
                    using (PDFFile pdfFile = PDFFile.Open(ms))
                    {

                        PrinterSettings printerSettings = new PrinterSettings();
                        printerSettings.PrintRange = System.Drawing.Printing.PrintRange.AllPages;
                        // The object passed in is used only through ToString as the printer name;
                        // a null throws a NullReferenceException, which the general catch wraps.
                        printerSettings.PrinterName = data.ToString();

                        if (RenderParams.IsLandscape)
                        {
                            printerSettings.DefaultPageSettings.Landscape = true;
                        }
                        else
                        {
                            printerSettings.DefaultPageSettings.Landscape = false;
                        };

                        // PrinterSettings margins are in hundredths of an inch, so a margin of 0.5
                        // becomes 50. The int cast drops any fraction, so 0.757 gives 75.
                        printerSettings.DefaultPageSettings.Margins.Top = (int)(RenderParams.Margins.Top * 100);
                        printerSettings.DefaultPageSettings.Margins.Bottom = (int)(RenderParams.Margins.Bottom * 100);
                        printerSettings.DefaultPageSettings.Margins.Left = (int)(RenderParams.Margins.Left * 100);
                        printerSettings.DefaultPageSettings.Margins.Right = (int)(RenderParams.Margins.Right * 100);

                        PDFPrintSettings printSettings = new PDFPrintSettings(printerSettings);
                        printSettings.PageScaling = PageScaling.AutoRotateAndCenter;

                        // This runs on the pool thread started by Print, whose caller has already
                        // returned true by now.
                        pdfFile.Print(printSettings);
                    }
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
            const string METHOD_NAME = "Dispose";

            try
            {
                if (m_streams != null)
                {
                    foreach (Stream stream in m_streams)
                        stream.Dispose();
                    m_streams = null;
                }

                // Only the App reference is dropped. RenderedReport and RenderParams stay set, so
                // a print task still running after Dispose can still read them.
                _appObject = null;
                UnregisterAllEvents();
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

        private void UnregisterAllEvents()
        {

        }
    }
}
