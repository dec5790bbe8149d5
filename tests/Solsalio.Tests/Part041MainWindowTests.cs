/*
 * Drives a real main window (Part041MainWindow) against the shared server fixture, opening screens
 * through menu leaves found by AccessibleName and reaching private fields and methods by
 * reflection. Each test builds its own window in a using block. State kept on the server, such as
 * favorites, outlives a window, so one test can log on several times and see it kept. A
 * message-loop timer closes each visible error display and records its text, and Dispose fails the
 * test if any were recorded, so a test that expects an error must clear the list itself. The
 * helpers pump or run the message loop with timeouts, retry actions while hubs connect, and hand
 * dialogs that open during an action to a handler, so modal forms can be answered without blocking
 * the test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Newtonsoft.Json;
using Solsalio.Client;
using Solsalio.Integration.Opio;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Tortara.Framework.WebAPI.Opio.Shared;
using Tortara.Framework.WebAPI.Server.Assembly.Controllers.CheckInNotification;
using Tortara.Framework.WebAPI.Shared.Queuing;
using Tortara.Framework.WebAPI.SignalR.Shared;
using Xceed.SmartUI;
using Xunit;
using PharmacyDose = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDose;
using PharmacyDoses = Tortara.Framework.WebAPI.Pharmacy.Shared.SingleDoseCollection;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client the main window's own services behind the licence check, against the stand-in:
    /// favorites, the links and messages panes, the idle lock, the three hubs and the Tools menu's
    /// window commands.
    /// </summary>
    public class Part041MainWindowTests : IClassFixture<Part041ServerStandIn>, IDisposable
    {
        /// <summary>
        /// Instance and static, public and non-public, so the reflection helpers reach private
        /// members; GetMethod with these flags throws AmbiguousMatchException when more than one
        /// overload matches the name.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly Part041ServerStandIn server;
        // errors the program shows (closed, so that a failing step fails the test instead of waiting)
        private readonly List<string> errors = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks only while a message loop runs: inside Pump, RunLoop,
        /// WhileForms or a modal dialog's own loop, never while the test thread is blocked.
        /// </summary>
        private readonly System.Windows.Forms.Timer errorWatch = new System.Windows.Forms.Timer { Interval = 300 };

        /// <summary>
        /// xUnit builds a new instance for each test, so the error list and its timer belong to one
        /// test, while the server fixture is shared by the whole class.
        /// </summary>
        public Part041MainWindowTests(Part041ServerStandIn server)
        {
            this.server = server;
            // the leaves these tests open, set paid as only a test may
            foreach (int id in new[] { 1005, 1701, 1702, 1703, 1704, 1705, 1706, 1707, 1708, 1147, 1710 })
                server.SetUpsellPaid(id);
            // Snapshots the matching forms with ToList before closing any, because Close removes a
            // form from OpenForms and would break an enumeration still running over it.
            errorWatch.Tick += (s, e) =>
            {
                foreach (var shown in Application.OpenForms.Cast<Form>().OfType<Tortara.Framework.ExceptionManagement.Forms.ErrorDisplay>().Where(f => f.Visible).ToList())
                {
                    // Reads the display's private full text through GetField, which also searches
                    // base types.
                    errors.Add((string)GetField(shown, "fullText"));
                    shown.Close();
                }
            };
            errorWatch.Start();
        }

        /// <summary>
        /// Runs after each test; the timer is disposed first so no error is added after the check,
        /// and the failure message joins every recorded text.
        /// </summary>
        public void Dispose()
        {
            errorWatch.Dispose();
            Assert.True(errors.Count == 0, string.Join(Environment.NewLine, errors));
        }

        /// <summary>
        /// Three windows in a row: the first adds the favorite, the second finds it kept and
        /// removes it, the third finds the removal kept.
        /// </summary>
        [Fact]
        public void AFavoriteAddedOnAScreenIsListedOpensItAndIsKeptForTheNextLogOnUntilRemoved()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                // Add Favorite acts on the screen open at that moment, so Absent Records is opened
                // first.
                window.Open(Leaf(window, "mnuAbesentRecords"));
                window.Open(Leaf(window, "mnuAddFavorite"));
                Assert.Equal(new[] { "Absent Records" }, Texts(window.Form.fav.grpFavorites.Items));

                // With every document hidden, the active document after the click can only be the
                // one the favorite brought back.
                foreach (var document in window.Form.dwManager.Documents.ToList())
                    document.Hide();
                Click(window.Form.fav.grpFavorites.Items.Cast<SmartItem>().Single());
                Assert.IsType<AbsentPatients>(window.Form.dwManager.ActiveDocument.Child);
            }
            using (var window = new Part041MainWindow(server.Url))
            {
                Assert.Equal(new[] { "Absent Records" }, Texts(window.Form.fav.grpFavorites.Items));
                window.Open(Leaf(window, "mnuAbesentRecords"));
                window.Open(Leaf(window, "mnuRemoveFavorite"));
                Assert.Empty(Texts(window.Form.fav.grpFavorites.Items));
            }
            using (var window = new Part041MainWindow(server.Url))
                Assert.Empty(Texts(window.Form.fav.grpFavorites.Items));
        }

        [Fact]
        public void TheLinksPaneAndTheWebLinksScreenListTheKeptLinks()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                Assert.Contains("Clinic Intranet", Texts(window.Form.web.grpWeblinks.Items));

                // Open returns the screen the menu leaf produced; its private list view is read by
                // reflection.
                ListView links = Field<ListView>(window.Open(Leaf(window, "mnuWebLinks")), "lvwLinks");
                ListViewItem intranet = links.Items.Cast<ListViewItem>().Single(i => i.Text == "Clinic Intranet");
                // The second column holds the link's address.
                Assert.Equal("http://127.0.0.1:5080/intranet", intranet.SubItems[1].Text);
            }
        }

        [Fact]
        public void TheMessagesPaneCountsMailSignaturesAndAlertsOpensTheirScreensAndACriticalAlertShowsItself()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                // the handle the shown window has (the check marshals its result to it), what the
                // constructor starts, then a tick of the mail check timer
                Assert.NotEqual(IntPtr.Zero, window.Form.Handle);
                // Calls the setup and one mail-check tick by reflection instead of waiting for the
                // timer's own interval.
                Call(window.Form, "InitNotificationItems");
                Call(window.Form, "_notificationTimer_Tick", null, EventArgs.Empty);
                MessagingPane pane = window.Form.mess;
                // The check's result is marshalled back to the window, so the items appear only
                // once the loop has run.
                Assert.True(Pump(() => pane.grpMessages.Items.Count > 0));
                // Compares only visible items, in order: headers and their children together.
                Assert.Equal(new[] { "Email (2)", "You have 2 new emails.", "Digital Signing (1)", "Overdue (1)", "Due Today (0)", "Due in Future (0)",
                    "Solsalio Support Alerts (1)", "High (1)" }, Texts(pane.grpMessages.Items));

                Click(Item(pane.grpMessages.Items, "You have 2 new emails."));
                Assert.Equal("Solsalio.Client.Email", window.Form.dwManager.ActiveDocument.Child.GetType().FullName);
                Click(Item(pane.grpMessages.Items, "Overdue (1)"));
                Assert.Equal("Solsalio.Client.DigitalSigning", window.Form.dwManager.ActiveDocument.Child.GetType().FullName);

                var viewers = new List<string>();
                // The click opens the viewer, maybe modally; the handler records its texts and
                // closes it so the click can return.
                WhileForms(f => f is BroadcastAlertViewer, f => { viewers.Add(AllTexts(f)); f.Close(); },
                    () => Click(Item(pane.grpMessages.Items, "High (1)")));
                Assert.Single(viewers);
                Assert.Contains("Server update tonight", viewers[0]);

                // an emergency alert opens the viewer by itself at the next check
                server.SendBroadcastAlert(2, 5, "Call support now");
                // Close is posted with BeginInvoke, so it runs later from the message loop rather
                // than inside the timer tick that found the viewer.
                WhileForms(f => f is BroadcastAlertViewer, f => { viewers.Add(AllTexts(f)); f.BeginInvoke(new Action(f.Close)); },
                    () => { Call(window.Form, "_notificationTimer_Tick", null, EventArgs.Empty); Pump(() => viewers.Count > 1); });
                Assert.Equal(2, viewers.Count);
                Assert.Contains("Call support now", viewers[1]);
                // The pane's count is checked after the viewer, and may arrive later, hence the
                // pump.
                Assert.True(Pump(() => Texts(pane.grpMessages.Items).Contains("Emergency (1)")));
            }
        }

        [Fact]
        public void AfterTheSessionTimeoutTheWindowLocksUntilTheUsersOwnPasswordAndTheToolsMenuLocksTheScreen()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                MainForm form = window.Form;
                // SessionTimeout (minutes) as the constructor keeps it, low, and the last input long ago
                SetField(form, "_idleTimeLimit", 1);
                SetField(form, "_lastActivityTime", DateTime.Now.AddMinutes(-2));
                var errors = new List<string>();
                bool unlocked = false;
                // Each lock form is handled once: a wrong password first, whose error is recorded,
                // then the second password.
                WhileForms(f => f is InactivityLogIn, f =>
                {
                    NSimpleTextBox password = Field<NSimpleTextBox>(f, "txtPassword");
                    password.Text = "wrong";
                    Field<NButton>(f, "btnSignIn").PerformClick();
                    errors.Add(Field<NLabel>(f, "lblError").Text);
                    password.Text = "Test#2026";
                    Field<NButton>(f, "btnSignIn").PerformClick();
                    // The lock form disposing itself is what shows the second password was
                    // accepted.
                    unlocked = f.IsDisposed;
                }, () => RunLoop(() => unlocked));
                // Exactly one message, from the wrong password; the handler reads the label only
                // once.
                Assert.Equal(new[] { "Invalid user name or password." }, errors);
                Assert.True(unlocked);
                Assert.False((bool)GetField(form, "isIdleLocked"));

                var screen = (SdiChildDoc)window.Open(Leaf(window, "mnuAbesentRecords"));
                // The same menu leaf toggles: the first open locks the screen and disables patient
                // search, the second undoes both.
                window.Open(Leaf(window, "mnuLockUnlockScreen"));
                Assert.True(screen.IsLocked);
                Assert.False(form.cboPatientSearch.Enabled);
                window.Open(Leaf(window, "mnuLockUnlockScreen"));
                Assert.False(screen.IsLocked);
                Assert.True(form.cboPatientSearch.Enabled);
            }
        }

        [Fact]
        public void TheHubsBringPreferenceChangesCheckInsOfTheSetUpPatientsAndTheDevicesDoseMessages()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                MainForm form = window.Form;
                // the handle the shown window has (the listeners marshal to it), and the listeners the constructor starts
                Assert.NotEqual(IntPtr.Zero, form.Handle);
                // Starts the three listeners by reflection, as the constructor would.
                Call(form, "RunSignalRPreferenceListener");
                Call(form, "RunSignalRCheckInNotificationListener");
                Call(form, "RunSignalROpioNotificationListener");

                // a preference saved (as the Preferences screen saves it) reaches the window's cache
                Preference saved = JsonConvert.DeserializeObject<Preference>(JsonConvert.SerializeObject(form.appObject.Preferences.Single(p => p.PreferenceName == "TortaraClientIDNumber")));
                saved.PreferenceValue = "4711";
                // The save runs on a pool thread and is waited for, then Retry pumps up to 5
                // seconds for the cache, saving again up to 6 times while the hub connects.
                Assert.True(Retry(() => Task.Run(() => PreferenceServiceWrapper.SavePreference(server.Url, saved)).Wait(), () => form.appObject.Preferences.GetPreference("TortaraClientIDNumber") == "4711"));

                // the user asked to be told when Casey checks in (Check-In Notification setup)
                Task.Run(() => CheckInNotificationServiceWrapper.SaveNotificationRequestsForUser(server.Url, new CheckInNotificationDTO
                {
                    UserID = 1,
                    NotificationEntries = new List<CheckInNotificationEntry> { new CheckInNotificationEntry { ID = 1, RequestingUserID = 1, ClientID = 4242, ClientDisplayID = "P-4242", ClientName = "Casey Checkin", NotificationRequestDate = DateTime.Today.AddDays(-3) } }
                })).Wait();
                var popups = new List<string>();
                // Read before the check-in, in the "g" format: if the minute turns before the
                // popup, either time is accepted below.
                string before = DateTime.Now.ToString("g");
                WhileForms(f => f is CheckInNotificationPopup, f => { popups.Add(Field<Label>(f, "lblMessage").Text); f.Close(); }, () =>
                {
                    // another patient's check-in tells nobody; Casey's (as the Check-In screen queues it) does
                    Task.Run(() => DosingQueueServiceWrapper.InsertIntoDosingQueue(server.Url, new DosingQueueEntry { PatientID = 4243 })).Wait();
                    // Casey's check-in is queued again on each retry, so more than one popup may
                    // appear; every one is checked below.
                    Retry(() => Task.Run(() => DosingQueueServiceWrapper.InsertIntoDosingQueue(server.Url, new DosingQueueEntry { PatientID = 4242 })).Wait(), () => popups.Count > 0);
                });
                Assert.NotEmpty(popups);
                // told when it happened, not when the user asked to be told
                Assert.All(popups, p => Assert.Contains(p, new[] { before, DateTime.Now.ToString("g") }.Select(at => "Casey Checkin (P-4242) checked in at " + at + ".")));

                // doses sent to the dispensing device (as Dose Patient sends them) are followed in the status bar
                Assert.True(Retry(() =>
                {
                    // Two doses for the same patient, numbered 1 and 2, expected as "2 of 2" once
                    // dispensed.
                    var doses = new PharmacyDoses { new PharmacyDose { PatientID = 4242, DoseNumber = 1 }, new PharmacyDose { PatientID = 4242, DoseNumber = 2 } };
                    SingleDoseCollection sent = Task.Run(() => OpioPumpServiceWrapper.SendDoseCollection(doses, "Dosing", 1, Environment.MachineName, false, 1)).Result;
                    // Registers the sent collection with the status bar under the display id;
                    // Retry sends again until the text reports both doses dispensed.
                    form.AddAsyncStatusSingleDoseCollectionAndUpdateDisplayValue(new OpioAsyncStatus(sent, "P-4242"), "Doses sent");
                }, () => StatusText(form) == "Dosing Complete for P-4242: 2 of 2 doses dispensed"));

                // A single-dose collection, cancelled by its transaction header before any dose is
                // dispensed.
                SingleDoseCollection cancelled = Task.Run(() => OpioPumpServiceWrapper.SendDoseCollection(new PharmacyDoses { new PharmacyDose { PatientID = 4242, DoseNumber = 1 } }, "Dosing", 1, Environment.MachineName, false, 1)).Result;
                form.AddAsyncStatusSingleDoseCollectionAndUpdateDisplayValue(new OpioAsyncStatus(cancelled, "P-4242"), "Doses sent");
                Task.Run(() => OpioPumpServiceWrapper.CancelDose(new CancelDoseRequestDTO { TransactionHdrId = cancelled.TransactionHeaderId, ZingId = 1 })).Wait();
                Assert.True(Pump(() => StatusText(form) == "Dosing cancelled for P-4242 after 0 doses"));
                // Only runs the loop for 2 seconds, so a later status update would have time to
                // overwrite the cancelled text.
                Pump(() => false, 2);
                Assert.Equal("Dosing cancelled for P-4242 after 0 doses", StatusText(form));
            }
        }

        [Fact]
        public void TheToolsMenuRefreshesTheScreenHidesAndShowsTheNavigationAndClosesAllTabs()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                MainForm form = window.Form;
                var absent = (AbsentPatients)window.Open(Leaf(window, "mnuAbesentRecords"));
                // Row count before, so the check below needs exactly one added row.
                int before = Field<DataSet>(absent, "dataSet").Tables[0].Rows.Count;
                // a record saved elsewhere is listed after Refresh Screen
                var parameters = new System.Collections.ArrayList
                {
                    Tortara.Framework.Common.CommonMethods.CreateParamObject("@id", SqlDbType.Int, 4, ParameterDirection.InputOutput, 0),
                    Tortara.Framework.Common.CommonMethods.CreateParamObject("@patient_id", SqlDbType.Int, 4, ParameterDirection.Input, 0),
                    Tortara.Framework.Common.CommonMethods.CreateParamObject("@absent_date", SqlDbType.DateTime, 8, ParameterDirection.Input, DateTime.Today),
                    Tortara.Framework.Common.CommonMethods.CreateParamObject("@reason", SqlDbType.VarChar, 100, ParameterDirection.Input, "Snowed in")
                };
                // Saves through the remote data access call, outside the screen, so the screen can
                // only show the row after Refresh Screen reloads it.
                Task.Run(() => RemoteDataAccessServiceWrapper.GetData("absent_patients_save_p", false, parameters)).Wait();
                window.Open(Leaf(window, "mnuRefreshScreen"));
                Assert.Equal(before + 1, Field<DataSet>(absent, "dataSet").Tables[0].Rows.Count);

                window.Open(Leaf(window, "mnuHideShowNavigation"));
                // Hide turns off both navigation panes; showing them again must also keep the
                // links pane's contents.
                Assert.False(form.twFavorites.Visible || form.twWebLinks.Visible);
                window.Open(Leaf(window, "mnuHideShowNavigation"));
                Assert.True(form.twFavorites.Visible && form.twWebLinks.Visible);
                Assert.Contains("Clinic Intranet", Texts(form.web.grpWeblinks.Items));

                window.Open(Leaf(window, "mnuWebLinks"));
                // Two documents: Absent Records and Web Links.
                Assert.Equal(2, form.dwManager.Documents.Count());
                window.Open(Leaf(window, "mnuCloseAllTabs"));
                Assert.Empty(form.dwManager.Documents);
            }
        }

        [Fact]
        public void ClearImageCacheEmptiesThePhotoTemplateAndWebViewCaches()
        {
            // Each cache folder under the startup path gets a file, so a folder that is only
            // emptied would still exist and fail the check.
            string[] caches = { "Photos", Path.Combine("Templates", "WorkArea"), "Solsalio.Client.exe.WebView2" };
            foreach (string cache in caches)
            {
                Directory.CreateDirectory(Path.Combine(Application.StartupPath, cache));
                File.WriteAllText(Path.Combine(Application.StartupPath, cache, "cached.txt"), "x");
            }
            using (var window = new Part041MainWindow(server.Url))
                window.Open(Leaf(window, "mnuClearImageCache"));
            // Checks that the whole Templates folder is gone, not only WorkArea under it.
            Assert.All(new[] { "Photos", "Templates", "Solsalio.Client.exe.WebView2" }, cache => Assert.False(Directory.Exists(Path.Combine(Application.StartupPath, cache))));
        }

        [Fact]
        public void SpellCheckWalksTheScreensMisspeltWordsWithSuggestionsAndChangesThem()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                var absent = (AbsentPatients)window.Open(Leaf(window, "mnuAbesentRecords"));
                NSimpleTextBox reason = Field<NSimpleTextBox>(absent, "txtReason");
                reason.Text = "Teh patiant was sick";
                window.Open(Leaf(window, "mnuSpellCheck"));

                Form dialog = Application.OpenForms.Cast<Form>().Single(f => f is Keyoti.RapidSpell.RapidSpellDialog);
                var offered = new List<string>();
                var finished = new List<string>();
                // A box of type MessageBoxForm opens when the check is done; its caption is
                // recorded.
                WhileForms(f => f.GetType().Name == "MessageBoxForm", f => { finished.Add(f.Text); f.Close(); }, () =>
                {
                    // Stops when the dialog hides, or after 5 words so a dialog that never
                    // finishes cannot loop forever.
                    while (dialog.Visible && offered.Count < 5)
                    {
                        offered.Add(Field<TextBox>(dialog, "queryBox").Text + ": " + string.Join(",", Field<ListBox>(dialog, "suggestionsList").Items.Cast<object>()));
                        Field<Button>(dialog, "changeButton").PerformClick();
                        // One second of message loop after each change lets the dialog move to the
                        // next word or finish.
                        Pump(() => false, 1);
                    }
                });
                // Two misspelt words, in the order of the text: "Teh", then "patiant" with
                // "patient" first among its suggestions.
                Assert.Equal(2, offered.Count);
                Assert.StartsWith("Teh: ", offered[0]);
                Assert.StartsWith("patiant: patient", offered[1]);
                // The first letter is upper-cased before comparing, so the test does not depend on
                // the case of the replacement for "Teh".
                Assert.Equal("The patient was sick", reason.Text.Substring(0, 1).ToUpper() + reason.Text.Substring(1));
                Assert.Equal("Spelling", finished.Single());
            }
        }

        [Fact]
        public void ACloudPageOfTheSeedOpensFromItsMenuAtItsAddressWithItsParameters()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                // up to the web view host (no WebView2 runtime here): the page's address as the menu built it
                object host = window.Open(Leaf(window, "mnuTortaraCloudClinicSearch"));
                // With no WebView2 runtime the host is still built, holding the address the menu
                // gave it.
                Assert.IsType<GenericWebView2Host>(host);
                string address = (string)GetField(host, "startingURL");
                Assert.StartsWith("http://127.0.0.1:5080/portal/common/clinicsearch?embed=true&tz=", address);
                Assert.EndsWith("&userID=1", address);
                // and, with no WebView2 runtime here, the error that says so
                Assert.Contains("WebView2Loader.dll", Assert.Single(errors));
                errors.Clear();
            }
        }

        [Fact]
        public void AHelpPageThatCannotOpenShowsWhy()
        {
            using (var window = new Part041MainWindow(server.Url))
            {
                // an unpaid screen's help, the main help page as the user accepts it; no WebView2 runtime here
                WhileForms(f => f.GetType().Name == "MessageBoxForm", f => f.DialogResult = DialogResult.Yes,
                    () => window.Open(Leaf(window, "mnuCreateHotkeys")));
                Assert.True(Pump(() => errors.Count > 0, 5));
                Assert.Contains("WebView2Loader.dll", Assert.Single(errors));
                errors.Clear();
            }
        }

        private static ToolStripMenuItem Leaf(Part041MainWindow window, string name)
        {
            // Single throws when no leaf, or more than one, has the name.
            return window.MenuLeaves().Single(l => l.AccessibleName == name);
        }

        private static List<string> Texts(SmartItemCollection items)
        {
            // Only visible items count, so hidden headers and tasks are left out of comparisons.
            return items.Cast<SmartItem>().Where(i => i.Visible).Select(i => i.Text).ToList();
        }

        private static SmartItem Item(SmartItemCollection items, string text)
        {
            // Searches all items, visible or not; Single throws on no match or a duplicate text.
            return items.Cast<SmartItem>().Single(i => i.Text == text);
        }

        /// <summary>A click on a pane's task, as the pane passes a mouse click on it.</summary>
        private static void Click(SmartItem item)
        {
            // Invoked by reflection with the Any flags, so a non-public PerformClick is reached as
            // well.
            typeof(SmartItem).GetMethod("PerformClick", Any).Invoke(item, null);
        }

        private static string StatusText(MainForm form)
        {
            // Reads the text of the status-bar panel the asynchronous dose status is written to.
            return Field<Xceed.SmartUI.Controls.StatusBar.Panel>(form, "pnlAsyncStatus").Text;
        }

        /// <summary>The texts of a form's labels, text boxes and list items, in and under it.</summary>
        private static string AllTexts(Control control)
        {
            // Labels and text boxes contribute their text plus " | ", then children follow
            // depth-first: a label "A" holding a text box "B" gives "A | B | ".
            string texts = control is Label || control is System.Windows.Forms.TextBoxBase ? control.Text + " | " : "";
            foreach (Control child in control.Controls)
                texts += AllTexts(child);
            return texts;
        }

        /// <summary>Lets the message loop run until the condition holds or the time is up.</summary>
        private static bool Pump(Func<bool> until, int seconds = 20)
        {
            // Returns true at once if the condition already holds; otherwise runs DoEvents every
            // 20 ms and returns false after the given seconds.
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!until())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Runs the message loop (which, unlike DoEvents, goes idle) until the condition holds or the time is up.</summary>
        private static void RunLoop(Func<bool> until, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Application.Run blocks on this context; the timer checks every 100 ms and ExitThread
            // ends Run when the condition holds or time is up.
            var context = new ApplicationContext();
            using (var timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    if (until() || DateTime.Now > end)
                        context.ExitThread();
                };
                timer.Start();
                Application.Run(context);
            }
        }

        /// <summary>Does something, then waits for what it should bring; again while it has not (a hub still connecting).</summary>
        private static bool Retry(Action action, Func<bool> done)
        {
            // Up to 6 attempts of 5 seconds each, so about 30 seconds of waiting at most; the
            // action is repeated, so it must be harmless to do again.
            for (int attempt = 0; attempt < 6; attempt++)
            {
                action();
                if (Pump(done, 5))
                    return true;
            }
            return false;
        }

        /// <summary>Runs action while a timer of the message loop hands each form that opens and
        /// matches (modal ones too) to handle, once.</summary>
        private static void WhileForms(Func<Form, bool> match, Action<Form> handle, Action action)
        {
            // Remembers handled forms so a form still visible on the next tick is not handed over
            // twice.
            var handled = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // One form per tick; a second matching form is picked up 300 ms later.
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f) && !handled.Contains(f));
                    if (form == null)
                        return;
                    handled.Add(form);
                    handle(form);
                };
                timer.Start();
                action();
                // Pumps one more second so a form that opens just after the action is still
                // handled.
                Pump(() => false, 1);
            }
        }

        private static T Field<T>(object target, string name)
        {
            return (T)GetField(target, name);
        }

        private static object GetField(object target, string name)
        {
            // Walks up the base types, because a private field declared on a base class is not
            // returned by GetField on the derived type; throws MissingFieldException naming the
            // type and field if none declares it.
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, Any);
                if (field != null)
                    return field.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }

        private static void SetField(object target, string name, object value)
        {
            // Unlike GetField, looks only at the runtime type, not its bases.
            target.GetType().GetField(name, Any).SetValue(target, value);
        }

        private static object Call(object target, string name, params object[] arguments)
        {
            // Passes the arguments as given; the calls with no extra arguments send an empty
            // array.
            return target.GetType().GetMethod(name, Any).Invoke(target, arguments);
        }
    }
}
