/*
 * Tests the client's report, document and digital signing screens, each against a main window
 * built on the class fixture's server. Helpers read private fields by reflection, open menu
 * leaves, run window messages until a condition holds, and answer modal dialogs:
 * Part041DialogActions runs a one-shot action per dialog type on a timer and closes the rest,
 * while the report tests use Part041Dialogs. Printed output is checked through the PDF files a
 * print queue writes, and report server traffic is captured by pointing the report server
 * preference at a local relay that forwards each call. Clinic and printer rows a test saves
 * through the data service are deleted in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.Report;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>Reaching into the screens as a user's clicks do: their controls and the modal dialogs they open.</summary>
    internal static class Part041Screens
    {
        /// <summary>
        /// Walks from the runtime type up through each base type, because GetField on a derived
        /// type does not return a base type's private fields; the first declaration found wins, so
        /// a name redeclared in a subclass is read from the subclass. Throws MissingFieldException
        /// when no type in the chain declares the name, and the cast throws when the value is not a
        /// T.
        /// </summary>
        public static T Field<T>(object screen, string name)
        {
            for (Type type = screen.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(screen);
            }
            throw new MissingFieldException(screen.GetType().Name, name);
        }

        /// <summary>Opens a menu leaf in the shown main window (a screen's fields count as a user sees them).</summary>
        public static object Open(Part041MainWindow window, string menu)
        {
            // The main window is shown first so the opened screen is laid out and visible as a
            // user would see it.
            window.Form.Show();
            // Single requires exactly one menu leaf with that accessible name, so a misspelled or
            // duplicated name fails here instead of opening the wrong screen.
            return window.Open(window.MenuLeaves().Single(l => l.AccessibleName == menu));
        }

        /// <summary>Runs the messages until the condition holds (or ten seconds pass).</summary>
        public static void Until(Func<bool> condition)
        {
            // On timeout the loop just ends without throwing, so the caller's next assertion is
            // what reports a condition that never held; each pass runs queued messages, then
            // sleeps 20 ms.
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>Selects the row of the currency manager whose column holds the value.</summary>
        public static void Select(CurrencyManager rows, string column, object value)
        {
            // Picks the one row whose column value Equals the given object; the boxed types must
            // match, such as a string title against a string column, and Single throws when no row
            // or several rows match. DoEvents then runs the messages raised by the position change
            // before the caller goes on.
            rows.Position = Enumerable.Range(0, rows.Count).Single(i => Equals(((DataRowView)rows.List[i])[column], value));
            Application.DoEvents();
        }
    }

    /// <summary>
    /// The clinic's printer here: CUPS's PDF queue (README "Start"), which writes each page printed as a PDF file in the
    /// user's ~/PDF.
    /// </summary>
    internal static class Part041Printer
    {
        /// <summary>
        /// Resolved once from the user profile; Printed returns an empty array while the folder
        /// does not exist.
        /// </summary>
        private static readonly string Folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");

        /// <summary>
        /// Each file printed, by its path and the time it was written: cups-pdf names a file by its job's id, which a CUPS
        /// started afresh gives again, so a new print may be written over a file listed before.
        /// </summary>
        public static string[] Printed()
        {
            // Each entry is "path|ticks" with the UTC last write time, so the same path rewritten
            // later gives a different entry: a file listed with ticks 100 and rewritten at 200 no
            // longer matches its earlier entry.
            return Directory.Exists(Folder) ? Directory.GetFiles(Folder, "*.pdf").Select(file => file + "|" + File.GetLastWriteTimeUtc(file).Ticks).ToArray() : new string[0];
        }

        /// <summary>
        /// Whether anything is drawn (a pixel darker than light grey) on the first page of each file printed after those
        /// listed before, read by pdftoppm once as many as asked have come (the print runs on a background task: the
        /// messages are run while they are awaited, up to a minute).
        /// </summary>
        public static List<bool> Inked(string[] before, int count = 1)
        {
            // Counted results; fewer than count are returned if the minute passes, and the
            // caller's comparison then fails.
            var inked = new List<bool>();
            // Starts with the earlier "path|ticks" entries and later gains bare paths of files
            // read in this call, so one set serves both Except steps.
            var read = new HashSet<string>(before);
            // A random base name in the temp folder; pdftoppm adds ".png" to it.
            string png = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            DateTime until = DateTime.Now.AddMinutes(1);
            while (inked.Count < count && DateTime.Now < until)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(200);
                // The first Except drops files whose path and time both match the earlier list, so
                // a rewritten file counts as new; after trimming to the path, the second Except
                // drops files already read in this call. Example: before holds "a.pdf|100"; a
                // rewrite gives "a.pdf|250", which passes the first step, becomes "a.pdf", and is
                // read once.
                foreach (string file in Printed().Except(read).Select(printed => printed.Substring(0, printed.LastIndexOf('|'))).Except(read).ToList())
                {
                    // Renders only page 1 (-f 1 -l 1) at 30 dpi into a single image; -singlefile
                    // makes pdftoppm write the base name plus ".png" with no page number. Waiting
                    // for exit means the image is complete before it is opened.
                    using (var pdftoppm = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftoppm", "-png -r 30 -f 1 -l 1 -singlefile \"" + file + "\" " + png) { UseShellExecute = false }))
                        pdftoppm.WaitForExit();
                    // A file that yields no image is not added to read, so it is tried again on a
                    // later pass.
                    if (!File.Exists(png + ".png"))
                        continue;
                    using (var page = new System.Drawing.Bitmap(png + ".png"))
                        inked.Add(Enumerable.Range(0, page.Width * page.Height).Any(i => page.GetPixel(i % page.Width, i / page.Width).GetBrightness() < 0.6));
                    // Deleting the image keeps the next file's File.Exists check from finding this
                    // one.
                    File.Delete(png + ".png");
                    read.Add(file);
                }
            }
            return inked;
        }

        /// <summary>
        /// What the report server is sent while a print runs (the report is rendered before the print returns): the
        /// client's report server preference pointed at a relay here that passes each call on to the server stand-in.
        /// </summary>
        public static string Sent(Part041MainWindow window, string server, Action print)
        {
            var sent = new StringBuilder();
            // Binding to port 0 lets the system pick a free port; the probe is stopped at once so
            // the HttpListener can take that port for the relay.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            string relay = "http://127.0.0.1:" + ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add(relay + "/");
            listener.Start();
            // Handles one call at a time: reads the request body, records it, posts it as XML to
            // the same path on the given server, and copies the status and body back as the
            // response.
            new System.Threading.Thread(() =>
            {
                using (var client = new System.Net.Http.HttpClient())
                    while (listener.IsListening)
                    {
                        System.Net.HttpListenerContext call;
                        try
                        {
                            // Closing the listener in the finally below makes GetContext throw,
                            // which ends the thread.
                            call = listener.GetContext();
                        }
                        catch (System.Net.HttpListenerException)
                        {
                            return;
                        }
                        string body = new StreamReader(call.Request.InputStream).ReadToEnd();
                        // The builder is shared with the test thread, which reads it after the
                        // print, so both sides lock it.
                        lock (sent)
                            sent.Append(body);
                        // Blocks on the forwarded call, so responses go back in the order the
                        // calls arrived.
                        var answer = client.PostAsync(server + call.Request.Url.AbsolutePath, new System.Net.Http.StringContent(body, Encoding.UTF8, "text/xml")).Result;
                        byte[] bytes = answer.Content.ReadAsByteArrayAsync().Result;
                        call.Response.StatusCode = (int)answer.StatusCode;
                        call.Response.ContentType = "text/xml; charset=utf-8";
                        call.Response.OutputStream.Write(bytes, 0, bytes.Length);
                        call.Response.Close();
                    }
            }) { IsBackground = true }.Start();
            var preference = window.Form.appObject.Preferences.Single(p => p.PreferenceName == "ReportServer");
            string kept = preference.PreferenceValue;
            // The relay's address is put in front of the kept value for the print, and restored in
            // finally even if the print throws, so later tests reach the server directly.
            preference.PreferenceValue = relay + kept;
            try
            {
                print();
            }
            finally
            {
                preference.PreferenceValue = kept;
                listener.Close();
            }
            lock (sent)
                return sent.ToString();
        }
    }

    /// <summary>
    /// Does in each modal dialog, as it shows, what the test asks for its type (once), and closes the others,
    /// keeping their captions.
    /// </summary>
    public sealed class Part041DialogActions : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread and only while messages are being run,
        /// including inside a modal dialog's own message loop; that is how actions reach dialogs
        /// shown by a blocking call.
        /// </summary>
        private readonly Timer timer = new Timer { Interval = 50 };
        /// <summary>
        /// Keyed by a dialog's exact runtime type, so a dialog of a subclass does not match an
        /// action registered for its base type.
        /// </summary>
        private readonly Dictionary<Type, Action<Form>> actions = new Dictionary<Type, Action<Form>>();

        public List<string> Others { get; } = new List<string>();

        public Part041DialogActions()
        {
            timer.Tick += (s, e) =>
            {
                // The open forms are copied first because closing a dialog changes
                // Application.OpenForms during the loop.
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    if (actions.TryGetValue(dialog.GetType(), out Action<Form> act))
                    {
                        // Removed before it runs, so each registration fires once; a later dialog
                        // of the same type is closed like any other unless a new action is
                        // registered.
                        actions.Remove(dialog.GetType());
                        act(dialog);
                        continue;
                    }
                    // Reads the message text from whichever of the two private fields the dialog
                    // type declares; a dialog with neither adds only its type name and caption.
                    FieldInfo text = dialog.GetType().GetField("fullText", BindingFlags.Instance | BindingFlags.NonPublic)
                        ?? dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Others.Add(dialog.GetType().Name + ": " + dialog.Text + " " + text?.GetValue(dialog));
                    // Setting DialogResult on a modal form closes it, and the code that showed it
                    // gets Cancel.
                    dialog.DialogResult = DialogResult.Cancel;
                }
            };
            timer.Start();
        }

        public void On<T>(Action<T> act) where T : Form
        {
            // A later registration for the same type replaces one still pending.
            actions[typeof(T)] = dialog => act((T)dialog);
        }

        public void Dispose()
        {
            // Stops the ticks; dialogs still open are left as they are.
            timer.Dispose();
        }
    }

    /// <summary>
    /// Solsalio.Client reports (Tortara.Framework.Report ReportForm and ReportPreferences): a report run from Run Reports is handed to the
    /// report server's stand-in with its criterion and comes back as the PDF shown (its waiting box closed); a
    /// report whose required criterion is empty is not run; Report Preferences' changes are what Run Reports lists; a patient's
    /// report saved from its preview as the patient's document, then as a clinic document, is kept the second time as the clinic's.
    /// </summary>
    public class Part041ReportsTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        /// <summary>
        /// Runs before every test, since xUnit creates a class instance per test while the server
        /// fixture is shared, so the paid marks are set again each time.
        /// </summary>
        public Part041ReportsTests(Part041ServerStandIn server)
        {
            this.server = server;
            // Run Reports and Report Preferences (menu rows 1087, 1090), paid as only a test may set them
            server.SetUpsellPaid(1087);
            server.SetUpsellPaid(1090);
        }

        private static ReportForm RunReports(Part041MainWindow window, string report, string criterion)
        {
            var form = (ReportForm)Part041Screens.Open(window, "mnuRunReports");
            Part041Screens.Select(Part041Screens.Field<CurrencyManager>(form, "cm"), "report_title", report);
            // Only the first criterion control is set; an empty string leaves a required criterion
            // empty, which one test relies on.
            Part041Screens.Field<Control[]>(form, "controlArray")[0].Text = criterion;
            return form;
        }

        [Fact]
        public void A_report_run_with_its_criterion_comes_back_from_the_report_server_as_the_PDF_shown()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                ReportForm form = RunReports(window, "Signed Documents", "Intake consent");
                // PerformClick runs the menu item's handler synchronously, so the checks that
                // follow see what it left open.
                Part041Screens.Field<ToolStripMenuItem>(form, "viewPDFToolStripMenuItem").PerformClick();

                // The PDF viewer must be the active document of the window's document manager; the
                // cast fails if anything else opened.
                var pdf = (PDFViewer)window.Form.dwManager.ActiveDocument.Child;
                // The bytes are read as ASCII so the "%PDF" header and the literal text strings
                // inside the file can be matched as plain text.
                string document = Encoding.ASCII.GetString(Part041Screens.Field<MemoryStream>(pdf, "documentStream").ToArray());
                Assert.StartsWith("%PDF", document);
                Assert.Contains("(DocumentName: Intake consent)", document);
                // The waiting form must already be disposed, so the wait ended before the click
                // returned.
                Assert.True(Part041Screens.Field<Tortara.Framework.Forms.BaseWaitingForm>(form, "wait").IsDisposed);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_report_viewed_as_PDF_for_a_remote_clinic_is_headed_with_that_clinics_name()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
                WithRemoteClinic(() =>
                {
                    ReportForm form = RunReports(window, "Signed Documents", "Intake consent");
                    // Index 1 selects the entry after the first, which the test takes to be the
                    // remote clinic just saved.
                    Part041Screens.Field<NStandardCombo>(form, "cboClinicSelection").SelectedIndex = 1;
                    Part041Screens.Field<ToolStripMenuItem>(form, "viewPDFToolStripMenuItem").PerformClick();

                    var pdf = (PDFViewer)window.Form.dwManager.ActiveDocument.Child;
                    // The heading string in the PDF bytes shows the report was run with the remote
                    // clinic's name.
                    Assert.Contains("(RptClinicName: Northside Clinic)", Encoding.ASCII.GetString(Part041Screens.Field<MemoryStream>(pdf, "documentStream").ToArray()));
                    Assert.Empty(dialogs.Shown);
                });
        }

        [Fact]
        public void A_report_saved_as_PDF_for_a_remote_clinic_is_that_clinics_report()
        {
            // A random temp name with a .pdf extension, deleted after the checks.
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".pdf");
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
                WithRemoteClinic(() =>
                {
                    ReportForm form = RunReports(window, "Signed Documents", "Intake consent");
                    Part041Screens.Field<NStandardCombo>(form, "cboClinicSelection").SelectedIndex = 1;
                    // the save dialog given the file's name and its Save pressed
                    dialogs.Use = f => f.GetType().Name == "DialogForm" && SaveAs(f, file);
                    // Use receives each dialog during this click; only the one whose type name is
                    // DialogForm is filled by SaveAs, which returns true to mark it handled.
                    Part041Screens.Field<ToolStripMenuItem>(form, "savePDFToolStripMenuItem").PerformClick();

                    Assert.Contains("(RptClinicName: Northside Clinic)", File.ReadAllText(file));
                    // The save confirmation must be the only message shown.
                    Assert.Equal(new[] { "File Saved: File Saved Successfully" }, dialogs.Shown);
                    File.Delete(file);
                });
        }

        [Fact]
        public void With_a_remote_clinic_to_choose_print_stays_off_for_the_report_selected()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
                WithRemoteClinic(() =>
                {
                    ReportForm form = RunReports(window, "Signed Documents", "Intake consent");

                    // Print is read right after the report is selected, without picking a clinic.
                    Assert.False(Part041Screens.Field<ToolStripSplitButton>(form, "btnPrint").Enabled);
                    Assert.Empty(dialogs.Shown);
                });
        }

        private static bool SaveAs(Form dialog, string file)
        {
            var controls = new List<Control>();
            // Breadth-first walk: each pass enqueues the front control's children, then the loop
            // step adds that control to the list and dequeues it, so every control under the
            // dialog, the dialog included, is listed in level order.
            for (var next = new Queue<Control>(new[] { dialog }); next.Count > 0; controls.Add(next.Peek()), next.Dequeue())
                foreach (Control child in next.Peek().Controls)
                    next.Enqueue(child);
            // Matching the exact ComboBox type in DropDown style picks the editable file name box
            // and skips derived combos; First throws when none match.
            controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            // The mnemonic ampersand is removed so a "&Save" caption matches.
            controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
            return true;
        }

        /// <summary>A remote clinic the user runs reports for while the action runs: its report server this one, under the same report folder.</summary>
        private void WithRemoteClinic(Action run)
        {
            // One encrypted value, made with the key GetEncryptionKey returns, is stored as both
            // the remote user and the remote password.
            string login = Tortara.Framework.Cryptography.CryptoService.Encrypt(Tortara.Framework.Cryptography.CryptoService.GetEncryptionKey(), "reports");
            DataSet clinic = Save("corporate_clinics_save_p", Rows(("id", 0), ("description", "Northside")));
            DataSet info = Save("corporate_clinic_info_save_p", Rows(("id", 0), ("clinic_name", "Northside Clinic"), ("remote_report_url", server.Url + "/ReportServer"),
                ("remote_report_path", "Solsalio Reports"), ("remote_report_user", login), ("remote_report_password", login), ("remote_report_domain", "")));
            try
            {
                run();
            }
            finally
            {
                // Deleted in reverse order of saving, clinic info before the clinic, whether run
                // succeeds or throws; each delete is waited for so the next test starts without
                // these rows.
                System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.DeleteData("corporate_clinic_info_delete_p", info)).Wait();
                System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.DeleteData("corporate_clinics_delete_p", clinic)).Wait();
            }
        }

        private static DataSet Save(string procedure, DataSet rows)
        {
            // Runs the insert on a pool thread and blocks for its result, the DataSet later handed
            // to the matching delete.
            return System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.InsertData(procedure, rows)).Result;
        }

        private static DataSet Rows(params (string Column, object Value)[] values)
        {
            // Builds a one-row table named "Table" whose column types come from each value's
            // runtime type: ("id", 0) makes an Int32 column and ("description", "Reports") a
            // String one; a null value would throw at GetType.
            var table = new DataTable("Table");
            foreach (var value in values)
                table.Columns.Add(value.Column, value.Value.GetType());
            // Values are added in the order the columns were created, so each lands in its own
            // column.
            table.Rows.Add(values.Select(v => v.Value).ToArray());
            var rows = new DataSet();
            rows.Tables.Add(table);
            return rows;
        }

        [Fact]
        public void A_patient_report_saved_as_the_patients_document_then_as_a_clinic_document_is_kept_the_second_time_as_the_clinics()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int patient = Part041Patients.AddAndSelect(window, server, "Rhea", "Ports", "R-3001");
                ReportForm form = RunReports(window, "Signed Documents", "Intake consent");
                // a signable report run for the patient, as Run Reports' View opens one with a "Patient ID:" criterion
                var report = (ReportInfo)Part041Forms.Call(form, "PrepareViewReport");
                // Both flags are set in one chained assignment, then the patient's id and display
                // id are filled in.
                report.signable = report.patientReport = true;
                report.patientId = patient;
                report.patientDisplayId = "R-3001";
                Part041Forms.Call(form, "viewReport", report);
                var preview = (PrintPreview)window.Form.dwManager.ActiveDocument.Child;
                var save = Part041Screens.Field<NButton>(preview, "btnSave");
                // the report refreshed in the viewer and shown, its waiting box closed (until then Mono keeps the windows disabled)
                Part041Screens.Field<Microsoft.Reporting.WinForms.ReportViewer>(preview, "ReportViewer1").RefreshReport();
                // Both must hold, the wait form disposed and Save enabled, because Save is pressed
                // next.
                Part041Screens.Until(() => Part041Screens.Field<Tortara.Framework.Forms.BaseWaitingForm>(preview, "wait").IsDisposed && save.Enabled);

                // Save answered Yes (the patient's document), then No (a clinic document), each with its description
                string description = null;
                // The lambda reads description when an input dialog shows, so each click picks up
                // the value set for its pass.
                dialogs.Use = f => f is Tortara.Framework.Forms.BaseTextInputForm && Describe(f, description);
                // Each tuple is deconstructed into the answer given to the save question and the
                // description typed into the input dialog.
                foreach (var answer in new[] { (DialogResult.Yes, "As the patient's"), (DialogResult.No, "As the clinic's") })
                {
                    (dialogs.Answer, description) = answer;
                    save.PerformClick();
                }

                // Lists the documents for today's date range; the two saves are then found by
                // their descriptions.
                var kept = System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.DocumentManagementServiceWrapper.GetDocumentList(server.Url, 0, 0, 0, 0, 0, DateTime.Today, DateTime.Today, 0)).Result;
                // Distinct collapses repeats, so each description must map to a single association
                // type and patient pair: type 1 with the patient's id for the first save, type 2
                // with patient 0 for the second.
                Assert.Equal(new[] { "1 " + patient }, kept.Where(d => d.Description == "As the patient's").Select(d => d.AssociationTypeId + " " + d.PatientId).Distinct());
                Assert.Equal(new[] { "2 0" }, kept.Where(d => d.Description == "As the clinic's").Select(d => d.AssociationTypeId + " " + d.PatientId).Distinct());
            }
        }

        private static bool Describe(Form input, string description)
        {
            // Fills the input and presses OK, returning true so Use counts the dialog as handled.
            Part041Screens.Field<Control>(input, "txtInput").Text = description;
            Part041Screens.Field<NButton>(input, "btnOk").PerformClick();
            return true;
        }

        [Fact]
        public void Print_report_asks_the_report_server_for_its_pages_until_an_empty_one_and_ends_with_the_metafile_error_and_a_blank_page()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                ReportForm form = RunReports(window, "Signed Documents", "Intake consent");
                // Files present before the print, so Inked reads only pages printed by this test.
                string[] before = Part041Printer.Printed();
                Part041Screens.Field<ToolStripMenuItem>(form, "printReportToolStripMenuItem").PerformClick();

                // Mono plays no metafile (README "Start"): the page is shown as an error and printed blank
                Assert.Contains(dialogs.Shown, d => d.Contains("Not enough memory to complete operation"));
                // One file is expected, and its first page must have no ink.
                Assert.Equal(new[] { false }, Part041Printer.Inked(before));
            }
        }

        [Fact]
        public void Print_all_with_the_reports_filtered_by_title_prints_only_the_reports_listed()
        {
            // Answer Yes confirms the print-all prompt asserted below.
            using (var dialogs = new Part041Dialogs { Answer = DialogResult.Yes })
            using (var window = new Part041MainWindow(server.Url))
            {
                var form = (ReportForm)Part041Screens.Open(window, "mnuRunReports");
                Part041Screens.Field<Control>(form, "txtFilter").Text = "Census";
                string[] before = Part041Printer.Printed();
                // Only calls made during the click are recorded, since the relay runs only inside
                // Sent.
                string sent = Part041Printer.Sent(window, server.Url, () => Part041Screens.Field<NButton>(form, "btnRunAllReports").PerformClick());

                // The request must name the one report the filter left, and none may name the
                // filtered-out report.
                Assert.Contains("<Report>/Solsalio Reports/Daily Census</Report>", sent);
                Assert.DoesNotContain("Signed Documents", sent);
                // The prompt's count of 1 shows the filter limited what is printed.
                Assert.Equal(new[] { "Print All Reports?: You are about to print 1 reports.  Are you sure that this is correct?" }, dialogs.Shown);
                // One printed file, with ink on its first page.
                Assert.Equal(new[] { true }, Part041Printer.Inked(before));
            }
        }

        [Fact]
        public void A_report_printed_as_PDF_on_a_printer_this_machine_lacks_shows_the_failure()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                // the workstation's report printer (type 3), named as a printer this machine does not have, and the
                // printers loaded again as Printer Settings' save does
                DataSet printer = Save("printers_save_p", Rows(("site_id", 1), ("workstation_id", Environment.MachineName), ("printer_type_id", 3),
                    ("description", "Reports"), ("default_printer_name", "Front Desk Laser"), ("modified_by", 1)));
                // Reloaded so the client sees the new row before the report is printed.
                window.Form.appObject.Printers.LoadPrinters();
                try
                {
                    ReportForm form = RunReports(window, "Signed Documents", "Intake consent");
                    Part041Screens.Field<ToolStripMenuItem>(form, "printPdfToolStripMenuItem").PerformClick();
                    // The failure is reported from a print thread, so the test waits up to ten
                    // seconds for the first message.
                    Part041Screens.Until(() => dialogs.Shown.Count > 0);

                    // The message must be a system message that names
                    // PrintReportAsPDF.PrintThread.
                    Assert.Contains(dialogs.Shown, d => d.StartsWith("Tortara System Message") && d.Contains("PrintReportAsPDF.PrintThread"));
                }
                finally
                {
                    // Deleted even when the print or the checks fail, so later tests on this
                    // machine do not pick up the printer.
                    System.Threading.Tasks.Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.RemoteDataAccessServiceWrapper.DeleteData("printers_delete_p", printer)).Wait();
                }
            }
        }

        [Fact]
        public void A_report_whose_required_criterion_is_empty_is_not_run()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                ReportForm form = RunReports(window, "Signed Documents", "");
                Part041Screens.Field<ToolStripMenuItem>(form, "viewPDFToolStripMenuItem").PerformClick();

                // Run Reports stays the active document, so nothing was opened.
                Assert.Same(form, window.Form.dwManager.ActiveDocument.Child);
                Assert.True(Part041Screens.Field<NLabel>(form, "lblRequired").Visible);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void Run_reports_opens_on_the_first_report_with_its_description_and_criteria()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                var form = (ReportForm)Part041Screens.Open(window, "mnuRunReports");

                // The first report's description shows on open without any selection by the test,
                // and its first criterion control exists.
                Assert.Equal("The patients seen on a day, by site", Part041Screens.Field<NLabel>(form, "lblDescription").Text);
                Assert.NotNull(Part041Screens.Field<Control[]>(form, "controlArray")[0]);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void Report_preferences_saved_are_what_run_reports_lists_under_each_category()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                var preferences = (ReportPreferences)Part041Screens.Open(window, "mnuReportPreferences");
                Part041Screens.Select(Part041Screens.Field<CurrencyManager>(preferences, "cm"), "report_title", "Daily Census");
                Part041Screens.Field<NButton>(preferences, "btnEdit").PerformClick();
                var title = Part041Screens.Field<NSimpleTextBox>(preferences, "nSTBReportTitle");
                var categories = Part041Screens.Field<NCheckedListBox>(preferences, "nCLBReportCategory");
                title.Text = "Daily Census by Site";
                // FindStringExact returns -1 when no entry matches, which SetItemChecked rejects
                // with an exception.
                categories.SetItemChecked(categories.FindStringExact("Documents"), true);
                // what leaving the fields does: their values go to the row
                foreach (Control field in new Control[] { title, categories })
                    foreach (Binding binding in field.DataBindings)
                        binding.WriteValue();
                // The bindings were written explicitly because the test never moves focus out of
                // the fields; Save then stores the row.
                Part041Screens.Field<NButton>(preferences, "btnSave").PerformClick();

                var form = (ReportForm)Part041Screens.Open(window, "mnuRunReports");
                var category = Part041Screens.Field<ToolStripComboBox>(form, "nStandardCombo_ReportCategory");
                var listed = new Dictionary<string, string[]>();
                // For each category the combo is set to its entry, and the form's currency manager
                // is read afterwards.
                foreach (string name in new[] { "Clinical", "Documents" })
                {
                    category.ComboBox.SelectedIndex = category.ComboBox.FindStringExact(name);
                    CurrencyManager reports = Part041Screens.Field<CurrencyManager>(form, "cm");
                    // Titles are sorted so the comparison does not depend on list order.
                    listed[name] = reports.List.Cast<DataRowView>().Select(r => (string)r["report_title"]).OrderBy(t => t).ToArray();
                }

                // The renamed report is listed under its old category and under the one ticked,
                // while Signed Documents appears only under Documents.
                Assert.Equal(new[] { "Daily Census by Site" }, listed["Clinical"]);
                Assert.Equal(new[] { "Daily Census by Site", "Signed Documents" }, listed["Documents"]);
                Assert.Empty(dialogs.Shown);
            }
        }
    }

    /// <summary>
    /// Solsalio.Client documents: a PDF linked for the patient in Document Manager with its document type is
    /// listed, keeps the expiration date set on it and opens in the PDF viewer showing its page; a form filled
    /// from its template (Fill Form) and saved is listed and opens for editing with its field filled; Digital
    /// Signing lists the seed's document that waits for the user's signature (not for another user chosen as
    /// Specific User), and Signature Manager, opened for that document as the signing screens open it, lists its signature.
    /// </summary>
    public class Part041DocumentsTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        public Part041DocumentsTests(Part041ServerStandIn server)
        {
            // Like the reports class, runs before every test and marks the menu rows paid each
            // time.
            this.server = server;
            // Document Manager and Digital Signing (menu rows 1082, 212), paid as only a test may set them
            server.SetUpsellPaid(1082);
            server.SetUpsellPaid(212);
        }

        [Fact]
        public void A_PDF_linked_for_the_patient_is_listed_keeps_its_expiration_date_and_shows_its_page()
        {
            // A unique name per run; the file holds one empty page written with PdfSharp and is
            // deleted after the window is disposed.
            string file = Path.Combine(Path.GetTempPath(), "consent-" + Guid.NewGuid().ToString("N") + ".pdf");
            using (var pdf = new PdfSharp.Pdf.PdfDocument())
            {
                pdf.AddPage();
                pdf.Save(file);
            }
            using (var dialogs = new Part041DialogActions())
            using (var window = new Part041MainWindow(server.Url))
            {
                int patient = Part041Patients.AddAndSelect(window, server, "Dora", "Docs", "D-2001");
                var manager = (DocumentManager)Part041Screens.Open(window, "mnuDocumentManager");

                // the file picked in the dialog's browser, as its FileOk handler reads it
                dialogs.On<LinkDocument>(link =>
                {
                    link.filePath = file;
                    link.fileName = Path.GetFileName(file);
                    link.docName = "Treatment consent";
                    link.docMIMEType = ".pdf";
                    link.docDesc = "Signed at intake";
                    Part041Screens.Field<NButton>(link, "btnAttach").PerformClick();
                });
                // The link dialog shows during this click and is handled by the action registered
                // just before.
                Part041Screens.Field<NButton>(manager, "btnLinkDoc").PerformClick();

                var grid = Part041Screens.Field<NGrid>(manager, "grdDocuments");
                // One document, made the current row, with the given name, this patient's id and
                // document type 1.
                Assert.Equal(1, grid.DataRows.Count);
                var row = (Xceed.Grid.DataRow)grid.CurrentRow;
                Assert.Equal("Treatment consent", row.Cells["doc_name"].Value);
                Assert.Equal(patient, row.Cells["patient_id"].Value);
                Assert.Equal(1, row.Cells["document_type_id"].Value);

                // Registered before the click, since the dialog shows during it.
                dialogs.On<ExpirationDateDialog>(expiration =>
                {
                    Part041Screens.Field<NCheckBox>(expiration, "chkHasExpirationDate").Checked = true;
                    Part041Screens.Field<NJanusCalendar>(expiration, "dteExpirationDate").Value = new DateTime(2027, 3, 31);
                    Part041Screens.Field<NButton>(expiration, "btnSave").PerformClick();
                });
                Part041Screens.Field<NButton>(manager, "btnExpirationDate").PerformClick();

                row = (Xceed.Grid.DataRow)grid.CurrentRow;
                // Only the date part is compared, so a stored time of day does not matter.
                Assert.Equal(new DateTime(2027, 3, 31), Convert.ToDateTime(row.Cells["expiration_date"].Value).Date);

                Part041Screens.Field<NButton>(manager, "btnViewDoc").PerformClick();
                var viewer = (PDFViewer)window.Form.dwManager.ActiveDocument.Child;
                // The viewer loaded the file's single page.
                Assert.Equal(1, Part041Screens.Field<O2S.Components.PDFView4NET.PDFDocument>(viewer, "pdfDocument").Pages.Count);
                // No unexpected dialog appeared during the whole test.
                Assert.Empty(dialogs.Others);
            }
            File.Delete(file);
        }

        [Fact]
        public void A_form_filled_from_its_template_and_saved_is_listed_and_opens_again_with_its_field_filled()
        {
            using (var dialogs = new Part041DialogActions())
            using (var window = new Part041MainWindow(server.Url))
            {
                Part041Patients.AddAndSelect(window, server, "Fern", "Forms", "F-3001");
                var manager = (DocumentManager)Part041Screens.Open(window, "mnuDocumentManager");
                // The fill dialog starts the form from its template by pressing Begin.
                dialogs.On<FillFormDialog>(fill => Part041Screens.Field<NButton>(fill, "btnBegin").PerformClick());
                Part041Screens.Field<NButton>(manager, "btnFillForm").PerformClick();

                var form = (PDFViewer)window.Form.dwManager.ActiveDocument.Child;
                // what typing in the page's field does
                Part041Screens.Field<O2S.Components.PDFView4NET.PDFDocument>(form, "pdfDocument").Form.Fields["FirstName"].Value = "Fern";
                Part041Screens.Field<NButton>(form, "btnSaveAndClose").PerformClick();

                // back in Document Manager's tab, its Refresh
                Part041Screens.Field<NButton>(manager, "btnRefresh").PerformClick();
                var grid = Part041Screens.Field<NGrid>(manager, "grdDocuments");
                // The filled form's row is picked by its document type; Single fails if the save
                // listed none or several.
                grid.CurrentRow = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => Convert.ToInt32(r.Cells["document_type_id"].Value) == 10005);
                Part041Screens.Field<NButton>(manager, "btnEdit").PerformClick();

                var edited = (PDFViewer)window.Form.dwManager.ActiveDocument.Child;
                // A different viewer instance, so the field value read next came from the saved
                // document and not from the first viewer.
                Assert.NotSame(form, edited);
                Assert.Equal("Fern", Part041Screens.Field<O2S.Components.PDFView4NET.PDFDocument>(edited, "pdfDocument").Form.Fields["FirstName"].Value);
                Assert.Empty(dialogs.Others);
            }
        }

        [Fact]
        public void A_document_waiting_for_a_signature_is_listed_in_Digital_Signing_and_in_its_Signature_Manager()
        {
            using (var dialogs = new Part041DialogActions())
            using (var window = new Part041MainWindow(server.Url))
            {
                var signing = (DigitalSigning)Part041Screens.Open(window, "mnuDigitalSigning");
                Xceed.Grid.DataRow row = Signature(signing, "Linked Document - Clinic policy");
                // The seed's linked document is listed with key 1 and no signed date.
                Assert.Equal(1, row.Cells["object_key_id"].Value);
                Assert.Equal(DBNull.Value, row.Cells["signed_date"].Value);

                // Stays -1 if the popup never shows, so the check below fails.
                int listed = -1;
                dialogs.On<Tortara.Framework.Forms.PopupDialog>(popup =>
                {
                    var manager = (SignatureManager)Part041Screens.Field<Tortara.Framework.Forms.SdiChildDoc>(popup, "popupDoc");
                    // Counts the Signature Manager's private signatures for this key and object
                    // type.
                    listed = Part041Screens.Field<List<Tortara.Framework.WebAPI.Shared.DigitalSignature>>(manager, "_signatures").Count(s => s.KeyId == 1 && s.ObjectTypeId == 10);
                    // Closing the popup with Cancel lets ShowDialogDoc return.
                    popup.DialogResult = DialogResult.Cancel;
                });
                // Blocks while the popup is shown; the timer action runs inside its modal loop.
                window.Form.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0,
                    new Tortara.Framework.WebAPI.Shared.SignableEntity { SignatureObjectType = Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.LinkedDocuments, KeyId = 1 });

                Assert.Equal(1, listed);
                // another user chosen in Specific User: not theirs to sign
                var user = Part041Screens.Field<NStandardCombo>(signing, "cboSpecificUser");
                // Single picks the one entry whose display text is "Front Desk"; after the refresh
                // nothing is listed for that user.
                user.SelectedIndex = Enumerable.Range(0, user.Items.Count).Single(i => user.GetItemText(user.Items[i]) == "Front Desk");
                Part041Screens.Field<NButton>(signing, "btnRefresh").PerformClick();
                Assert.Empty(Part041Screens.Field<NGrid>(signing, "grdSigningObjects").DataRows);
                Assert.Empty(dialogs.Others);
            }
        }

        [Fact]
        public void A_case_note_whose_wrong_password_was_cancelled_is_signed_with_the_users_password_and_listed_as_signed()
        {
            using (var dialogs = new Part041DialogActions())
            using (var window = new Part041MainWindow(server.Url))
            {
                var signing = (DigitalSigning)Part041Screens.Open(window, "mnuDigitalSigning");
                var grid = Part041Screens.Field<NGrid>(signing, "grdSigningObjects");
                // Stays None unless a refused password is cancelled.
                var cancelled = DialogResult.None;
                // Two passes, the wrong password first, then the user's own; a fresh action is
                // registered each pass because the previous one was used up.
                foreach (string password in new[] { "wrong", "Test#2026" })
                {
                    dialogs.On<Solsalio.Common.Forms.BaseValidationForm>(validation =>
                    {
                        Part041Screens.Field<NSimpleTextBox>(validation, "txtPassword").Text = password;
                        // clicked after this tick, so the dialogs the click shows are seen; a refused password is cancelled
                        validation.BeginInvoke((MethodInvoker)(() =>
                        {
                            Part041Screens.Field<NButton>(validation, "btnOK").PerformClick();
                            // Any result other than Verified counts as refused; the wrong password
                            // of the first pass ends here.
                            if (validation.validationResult != Tortara.Framework.Remote.Shared.Enumerators.ValidationResults.Verified)
                            {
                                Part041Screens.Field<NButton>(validation, "btnCancel").PerformClick();
                                // Kept to show that the refused attempt ended with Cancel.
                                cancelled = validation.DialogResult;
                            }
                        }));
                    });
                    // a user's double-click on the row signs it (the grid's mouse messages: down, up, double-click, up)
                    Xceed.Grid.Cell cell = Signature(signing, "Case Note - Intake note").Cells["object_combined_description"];
                    // Waits until the grid has laid the cell out, since an empty rectangle would
                    // put the click outside it.
                    Part041Screens.Until(() => !cell.DisplayRectangle.IsEmpty);
                    // Packs the point as lParam, y in the high word and x in the low word, two
                    // pixels inside the cell's corner: top 40 and left 10 give (42 << 16) | 12 =
                    // 2752524.
                    var at = (IntPtr)((cell.DisplayRectangle.Top + 2) << 16 | (cell.DisplayRectangle.Left + 2));
                    // WndProc is called by reflection, so the grid handles each message at once;
                    // wParam is message & 1, which is 1 for button-down and double-click (left
                    // button held) and 0 for button-up.
                    foreach (int message in new[] { 0x201, 0x202, 0x203, 0x202 })
                        typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { Message.Create(grid.Handle, message, (IntPtr)(message & 1), at) });
                }

                // Only the first pass was cancelled; the second password was accepted.
                Assert.Equal(DialogResult.Cancel, cancelled);
                // (the first: the password dialog, seen again under the refusal's message)
                Assert.Equal(new[] { "MessageBoxForm: Warning The specified user does not have permission to validate this action or the password supplied is incorrect.",
                    "MessageBoxForm: Invalid Password The password you entered does not match the password for the current user.  Please try again.",
                    "MessageBoxForm:  Object was signed successfully." }, dialogs.Others.Skip(1));
                // no longer listed with Include Signed unticked; listed signed with it ticked
                Assert.DoesNotContain(grid.DataRows.Cast<Xceed.Grid.DataRow>(), r => (string)r.Cells["object_combined_description"].Value == "Case Note - Intake note");
                // signed ones listed too, so the case note is listed whether or not another test signed it
                Part041Screens.Field<NCheckBox>(signing, "chkIncludeSignedObjects").Checked = true;
                Part041Screens.Field<NButton>(signing, "btnRefresh").PerformClick();
                // With signed rows included, the case note is listed again with a signed date.
                Assert.NotEqual(DBNull.Value, Signature(signing, "Case Note - Intake note").Cells["signed_date"].Value);
                // listed signed by the user in the case note's Signature Manager
                Tortara.Framework.WebAPI.Shared.DigitalSignature signature = null;
                dialogs.On<Tortara.Framework.Forms.PopupDialog>(popup =>
                {
                    var manager = (SignatureManager)Part041Screens.Field<Tortara.Framework.Forms.SdiChildDoc>(popup, "popupDoc");
                    // Single requires the case note to have exactly one signature.
                    signature = Part041Screens.Field<List<Tortara.Framework.WebAPI.Shared.DigitalSignature>>(manager, "_signatures").Single();
                    popup.DialogResult = DialogResult.Cancel;
                });
                window.Form.ShowDialogDoc("Solsalio.Client.SignatureManager", "Signature Manager", 0, false, 0, 0,
                    new Tortara.Framework.WebAPI.Shared.SignableEntity { SignatureObjectType = Tortara.Framework.WebAPI.Shared.SignatureObjectTypes.CaseNote, KeyId = 5 });
                // Signed, with signer id "1".
                Assert.True(signature.Signed);
                Assert.Equal("1", signature.SignedById);
            }
        }

        [Fact]
        public void With_view_before_signing_a_double_click_on_a_row_of_the_sorted_list_presents_that_rows_object()
        {
            using (var dialogs = new Part041DialogActions())
            using (var window = new Part041MainWindow(server.Url))
            {
                // Changed in the loaded preferences, so a double-click presents the object before
                // it is signed.
                window.Form.appObject.Preferences.Single(p => p.PreferenceName == "RequireViewBeforeSigning").PreferenceValue = "True";
                var signing = (DigitalSigning)Part041Screens.Open(window, "mnuDigitalSigning");
                var grid = Part041Screens.Field<NGrid>(signing, "grdSigningObjects");
                // signed ones listed too, so the case note is listed whether or not another test signed it
                Part041Screens.Field<NCheckBox>(signing, "chkIncludeSignedObjects").Checked = true;
                Part041Screens.Field<NButton>(signing, "btnRefresh").PerformClick();
                // sorted by description: the case note above the linked document
                grid.Columns["object_combined_description"].SortDirection = Xceed.Grid.SortDirection.Ascending;
                // Stays 0 if no batch dialog shows.
                int presented = 0;
                dialogs.On<DigitalSigningBatch>(batch =>
                {
                    // The object at the batch's current index is the one presented.
                    presented = batch.SignableObjects[batch.CurrentIndex].ObjectKeyID;
                    batch.DialogResult = DialogResult.Cancel;
                });
                // a user's double-click on the linked document's row (down, up, double-click, up)
                Xceed.Grid.Cell cell = Signature(signing, "Linked Document - Clinic policy").Cells["object_combined_description"];
                // Waits until the sort has moved the linked document's row below the case note's,
                // so the click lands on its sorted position.
                Part041Screens.Until(() => cell.DisplayRectangle.Top > Signature(signing, "Case Note - Intake note").Cells["object_combined_description"].DisplayRectangle.Top);
                var at = (IntPtr)((cell.DisplayRectangle.Top + 2) << 16 | (cell.DisplayRectangle.Left + 2));
                foreach (int message in new[] { 0x201, 0x202, 0x203, 0x202 })
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { Message.Create(grid.Handle, message, (IntPtr)(message & 1), at) });

                // Key 1 is the linked document's key, as listed earlier.
                Assert.Equal(1, presented);
                Assert.Empty(dialogs.Others);
            }
        }

        private static Xceed.Grid.DataRow Signature(DigitalSigning signing, string description)
        {
            // Single fails when the description is missing or listed more than once.
            return Part041Screens.Field<NGrid>(signing, "grdSigningObjects").DataRows.Cast<Xceed.Grid.DataRow>()
                .Single(r => (string)r.Cells["object_combined_description"].Value == description);
        }
    }
}
