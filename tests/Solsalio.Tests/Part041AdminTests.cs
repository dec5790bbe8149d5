/*
 * Drives the Solsalio client's administration screens through its main window against the
 * fixture's server, doing what a user's clicks and typing do and then reading the screens' private
 * fields or calling the server's services to check what was kept. Part041AdminFixture is shared by
 * every test in the class. It holds the server, the window and a WinForms timer that answers modal
 * dialogs and records their caption and text in Dialogs, so an empty Dialogs means no message was
 * shown. To work inside a dialog, a test hands WorkIn a predicate and an action; the timer runs
 * the action in that dialog's message loop while the call that showed the dialog is still blocked.
 * Reflection helpers find fields and click handlers by name, walking base types.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tortara.Framework.Remote.Client;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// One server stand-in and one main window behind the licence check for the administration
    /// tests, with the menu items they open set paid (as only a test may), and the dialogs a screen
    /// shows answered and kept (caption and text) so a test can read its messages.
    /// </summary>
    public sealed class Part041AdminFixture : IDisposable
    {
        /// <summary>
        /// The constructor marks each of these ids paid on the server before the main window is
        /// created, and the ids are used nowhere else.
        /// </summary>
        private static readonly int[] MenuIDs = { 1097, 107, 1102, 1103, 1104, 1105, 1094, 1109, 1100, 1071, 1075, 1072, 1081, 1089, 1079, 1084, 1114, 1112, 74, 1069, 1092, 236, 1110, 1120, 1098, 1101, 1147 };

        public Part041ServerStandIn Server { get; private set; }

        public Part041MainWindow Window { get; private set; }

        /// <summary>
        /// Each entry is "caption: text" for a dialog the timer answered, or "test: " plus the
        /// exception when a test's dialog action failed. Open clears it, so after an Open it holds
        /// only messages raised since then.
        /// </summary>
        public List<string> Dialogs { get; } = new List<string>();

        /// <summary>
        /// This is System.Windows.Forms.Timer, since System.Threading is not imported, so Tick runs
        /// on the UI thread. It also fires inside the nested loop of a modal ShowDialog, which is
        /// how a dialog is reached while the code that showed it is blocked.
        /// </summary>
        private readonly Timer watcher = new Timer { Interval = 200 };

        public Part041AdminFixture()
        {
            Server = new Part041ServerStandIn();
            // The paid ids are set on the server before the window exists, so the window's menus
            // are built with them already paid.
            foreach (int id in MenuIDs)
                Server.SetUpsellPaid(id);
            Window = new Part041MainWindow(Server.Url);
            // The window is shown so that its controls can take focus, which Click, Type and Fill
            // use to trigger validation and bindings.
            Window.Form.Show();
            watcher.Tick += (s, e) =>
            {
                // Only visible modal forms other than the main window are handled, and forms in
                // busy are skipped while a test's action is queued or running on them. ToList
                // takes a snapshot so that forms closing during the loop do not change the
                // collection being walked.
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Window.Form && f.Visible && f.Modal && !busy.Contains(f)).ToList())
                {
                    // a dialog the test works in: its work runs while the dialog is shown (outside this tick, so that the
                    // messages it raises are seen), then it closes
                    if (work != null && work.Item1(form))
                    {
                        // The action is taken and work is cleared at once, so it runs for one
                        // dialog only. The form goes into busy so that later ticks leave it alone
                        // until the action ends.
                        Action<Form> act = work.Item2;
                        work = null;
                        busy.Add(form);
                        // BeginInvoke only queues the action on the dialog's message loop, so this
                        // tick ends first. Message boxes the action raises are then answered and
                        // recorded by later ticks instead of blocking the tick.
                        form.BeginInvoke(new Action(() =>
                        {
                            try
                            {
                                act(form);
                            }
                            catch (Exception failed)
                            {
                                // The failure is kept in Dialogs rather than escaping into the
                                // dialog's message loop, so a test that asserts an empty Dialogs
                                // fails and shows it.
                                Dialogs.Add("test: " + failed);
                            }
                            // If the dialog is still shown once it leaves busy, the next tick
                            // handles it like a message box: its text is recorded and it is closed
                            // with OK.
                            busy.Remove(form);
                        }));
                        continue;
                    }
                    // a message box draws its text itself (Mono keeps it in msgbox_text)
                    object message = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(form);
                    // For example, a message box captioned "Preferences Saved" is recorded as
                    // "Preferences Saved: Preferences Saved Successfully.". When the form has no
                    // msgbox_text field, the texts of its labels and text boxes are used instead.
                    Dialogs.Add(form.Text + ": " + (message ?? Texts(form)));
                    // Setting DialogResult on a modal form closes it, which lets the blocked
                    // ShowDialog return.
                    form.DialogResult = DialogResult.OK;
                }
            };
            watcher.Start();
        }

        private static string Texts(Control control)
        {
            // Walks the controls depth first, taking the text only from labels and text boxes.
            // Containers add just their children's text, and the joined result is trimmed.
            return string.Join(" ", control.Controls.Cast<Control>().Select(c => (c is Label || c is TextBoxBase ? c.Text + " " : "") + Texts(c))).Trim();
        }

        /// <summary>
        /// This holds the dialog predicate and action that WorkIn has set. It stays non-null until
        /// a tick finds a matching modal form.
        /// </summary>
        private Tuple<Func<Form, bool>, Action<Form>> work;
        /// <summary>
        /// These are the dialogs whose test action is queued or running, which the timer must not
        /// answer.
        /// </summary>
        private readonly HashSet<Form> busy = new HashSet<Form>();

        /// <summary>Opens a menu item as a click on it does; the screen shown.</summary>
        public object Open(string menuName)
        {
            Dialogs.Clear();
            // Single throws unless exactly one menu leaf carries that AccessibleName. Whatever
            // Window.Open returns for the leaf is passed back as the screen.
            return Window.Open(Window.MenuLeaves().Single(l => l.AccessibleName == menuName));
        }

        /// <summary>Opens a menu item whose screen is a dialog, and works in the dialog while it is shown.</summary>
        public void OpenDialog(string menuName, Func<Form, bool> dialog, Action<Form> act)
        {
            WorkIn(dialog, act, () => Open(menuName));
        }

        /// <summary>Does what shows a dialog (a button's click), and works in the dialog while it is shown.</summary>
        public void WorkIn(Func<Form, bool> dialog, Action<Form> act, Action show)
        {
            // work is set before show runs, because show blocks for as long as the dialog is
            // modal, and the tick must find work already waiting.
            work = Tuple.Create(dialog, act);
            show();
            // A null work proves that a matching dialog appeared and took the action. If no dialog
            // matched, the action never ran and the test fails here.
            Assert.Null(work);
        }

        public void Dispose()
        {
            // The timer is stopped first so that no tick answers forms while the window and server
            // are being disposed.
            watcher.Dispose();
            Window.Dispose();
            Server.Dispose();
        }
    }

    /// <summary>
    /// Solsalio.Client administration (its admin screens and Tortara.Framework.Forms' admin forms), opened from their menus
    /// behind the licence check against the server stand-in.
    /// </summary>
    public class Part041AdminTests : IClassFixture<Part041AdminFixture>
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private readonly Part041AdminFixture fixture;

        public Part041AdminTests(Part041AdminFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Type.GetField does not return private fields declared on base classes, so each type up
        /// the chain is asked for its own declared fields. The most derived match wins, and
        /// MissingFieldException is thrown when no type declares the field.
        /// </summary>
        private static T Get<T>(object screen, string field)
        {
            for (Type type = screen.GetType(); type != null; type = type.BaseType)
            {
                // DeclaredOnly keeps each step to the fields that this type itself declares.
                FieldInfo info = type.GetField(field, Any | BindingFlags.DeclaredOnly);
                if (info != null)
                    return (T)info.GetValue(screen);
            }
            throw new MissingFieldException(screen.GetType().Name, field);
        }

        /// <summary>Clicks a button as the user does: focus moves to it (the box left is validated), then its handler runs.</summary>
        private static void Click(object screen, string handler)
        {
            // The button's field name is the handler's name cut at its last underscore:
            // "btnSave_Click" gives "btnSave". A handler name without an underscore makes
            // Substring throw.
            string button = handler.Substring(0, handler.LastIndexOf('_'));
            // Focusing the button first makes the box that was left lose focus, so its validation
            // runs and its binding writes the value. A screen with no field of that name is
            // clicked without moving focus.
            try
            {
                (Get<object>(screen, button) as Control)?.Focus();
            }
            catch (MissingFieldException)
            {
            }
            for (Type type = screen.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(handler, Any | BindingFlags.DeclaredOnly);
                if (method != null)
                {
                    // The handler is called directly with the screen, not the button, as sender
                    // and with empty event args. The first method found walking up the base types
                    // is the one that runs.
                    method.Invoke(screen, new object[] { screen, EventArgs.Empty });
                    return;
                }
            }
            throw new MissingMethodException(screen.GetType().Name, handler);
        }

        /// <summary>Types into a box as the user does (its binding writes the record when focus leaves it).</summary>
        private static void Type(object screen, string box, string text)
        {
            // Focus comes before Text so that the box is the one that later loses focus. Its
            // record is written only when the next Type, Fill or Click moves focus elsewhere.
            Control control = Get<Control>(screen, box);
            control.Focus();
            control.Text = text;
        }

        /// <summary>Ticks an item of a bound checked list.</summary>
        private static void Check(object screen, string list, string item)
        {
            var box = Get<CheckedListBox>(screen, list);
            box.Focus();
            // The item is matched by its shown text. Single throws if no item or more than one
            // item shows that text.
            box.SetItemChecked(Enumerable.Range(0, box.Items.Count).Single(i => box.GetItemText(box.Items[i]) == item), true);
        }

        /// <summary>Enters "control=value" as the user does: a box typed into, a date or list item picked, a box ticked.</summary>
        private static void Fill(object screen, string entry)
        {
            // The entry is split at the first '=' only, so the value keeps any later '='. For
            // example "txtStreetAddress1=1 Main St" gives the control txtStreetAddress1 and the
            // value "1 Main St".
            string name = entry.Substring(0, entry.IndexOf('=')), value = entry.Substring(entry.IndexOf('=') + 1);
            Control control = Get<Control>(screen, name);
            control.Focus();
            // The kind of control decides how the value is entered. A calendar date is parsed with
            // the invariant culture ("2026-12-25"). List, combo and checked-list items are matched
            // by their shown text and must be unique. A NumericUpDown value is parsed with the
            // current culture, and a check box takes "True" or "False".
            if (control is Tortara.Framework.Controls.NJanusCalendar calendar)
                calendar.BindableValue = DateTime.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
            else if (control is CheckedListBox list)
                list.SetItemChecked(Enumerable.Range(0, list.Items.Count).Single(i => list.GetItemText(list.Items[i]) == value), true);
            else if (control is ComboBox combo)
                combo.SelectedIndex = Enumerable.Range(0, combo.Items.Count).Single(i => combo.GetItemText(combo.Items[i]) == value);
            else if (control is NumericUpDown number)
                number.Value = decimal.Parse(value);
            else if (control is CheckBox box)
                box.Checked = bool.Parse(value);
            else
                control.Text = value;
        }

        private static IEnumerable<Control> All(Control control)
        {
            // Lists every descendant of the control depth first, each parent before its children,
            // but not the control itself.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
        }

        private static IEnumerable<DataRow> Rows(object screen)
        {
            // The rows are those of the first table of the screen's "dataSet" field, which is the
            // list that the tests read back after reopening a screen.
            return Get<DataSet>(screen, "dataSet").Tables[0].Rows.Cast<DataRow>();
        }

        [Fact]
        public void NewEmployeeIsListedAndLogsOnWithThePasswordGiven()
        {
            object profile = fixture.Open("mnuEmployeeProfile");
            // A new record is started before the boxes are typed into, so the typing fills the new
            // record rather than the one shown.
            Click(profile, "btnNew_Click");
            Type(profile, "txtEmployeeID", "nurse2");

            Type(profile, "txtFirstName", "Nina");
            Type(profile, "txtLastName", "Nurse");
            Type(profile, "txtPassword", "Pass#2026");
            Check(profile, "chklbSecurityGroups", "Nurses");
            Click(profile, "btnSave_Click");

            // An empty list means the save raised no message box, so there was no refusal and no
            // error.
            Assert.Empty(fixture.Dialogs);
            // Reopening the screen reads the employees back from the server. Single fails if
            // nurse2 is missing or listed twice.
            DataRow saved = Rows(fixture.Open("mnuEmployeeProfile")).Single(r => r["display_id"].ToString() == "nurse2");

            // Task.Run makes the call off the UI thread, so waiting on Result here does not hold
            // up a call that needs that thread. The user id the log-on returns must be the id of
            // the saved row.
            var principal = Task.Run(() => RemoteServices.LoginWithActiveDirectoryCheck(fixture.Server.Url, "nurse2", "Pass#2026", Environment.MachineName, true)).Result;
            Assert.Equal(saved["id"].ToString(), principal.UserID);
            // what the log-on then loads for the main window (SetMainFormProperties)
            var app = new Solsalio.Common.Forms.App(fixture.Server.Url, Convert.ToInt32(principal.UserID), null, null);
            Assert.Equal("nurse2", app.UserDisplayID);
            // Result wraps the failure in an AggregateException, so the message is looked for in
            // ToString, which includes the inner exception.
            var refused = Assert.ThrowsAny<Exception>(() => Task.Run(() => RemoteServices.LoginWithActiveDirectoryCheck(fixture.Server.Url, "nurse2", "wrong", Environment.MachineName, true)).Result);
            Assert.Contains("Invalid user name or password.", refused.ToString());
        }
    
        [Fact]
        public void RightRemovedInSecurityIsRefusedFromTheNextLogOn()
        {
            // Security opens on the signed-in user's screen rights
            object security = fixture.Open("mnuSecurity");
            var grid = Get<Xceed.Grid.GridControl>(security, "grdSecurity");
            // The row for object 1005 must exist once and be granted at the start, so that
            // clearing it below is a real change.
            Xceed.Grid.DataRow absentRecords = grid.DataRows.Cast<Xceed.Grid.DataRow>().Single(r => Convert.ToInt32(r.Cells["object_id"].Value) == 1005);
            Assert.True((bool)absentRecords.Cells["access"].Value);

            // The grid cell is changed directly, and Save then sends the grid's rights to the
            // server.
            absentRecords.Cells["access"].Value = false;
            Click(security, "btnSave_Click");

            // A new main window loads the rights afresh from the server, as the next log-on does.
            // It is disposed at the end of the block so it does not stay open for later tests.
            using (var next = new Part041MainWindow(fixture.Server.Url))
            {
                // Besides the removed right being refused and its menu leaf not being built,
                // object 1002 stays granted, which shows that the save changed only the cleared
                // right.
                Assert.False(next.Form.appObject.SecurityAccessCollection.HasAccessPermission(1, 1005));
                Assert.DoesNotContain(next.MenuLeaves(), l => l.AccessibleName == "mnuAbesentRecords");
                Assert.True(next.Form.appObject.SecurityAccessCollection.HasAccessPermission(1, 1002));
            }
        }
    
        [Theory]
        [InlineData("mnuDrugTypes", "description", "Methadone HCl", "txtDescription=Methadone HCl")]
        [InlineData("mnuDoseTypes", "description", "Wafer", "txtDescription=Wafer", "txtAbbreviation=WF", "txtSmallestDose=1")]
        [InlineData("mnuOtherMedsDrugTypes", "description", "Ibuprofen", "txtDescription=Ibuprofen", "cboDrugType=Analgesic")]
        [InlineData("mnuOtherMedsDoseTypes", "description", "Capsule", "txtDescription=Capsule", "txtAbbreviation=CP", "txtSmallestDose=1")]
        [InlineData("mnuHolidays", "description", "Christmas", "dteCloseDate=2026-12-25", "txtDescription=Christmas")]
        [InlineData("mnuKioskIDRules", "identification_type_id", "2", "cboIdentificationMethod=Photo", "cboValidationMethod=Date of Birth")]
        [InlineData("mnuUserTracking", "comments", "Annual leave", "cboType=Vacation", "cboUser=Test User", "dteStartDate=2026-07-01", "dteEndDate=2026-07-14", "txtComments=Annual leave")]
        [InlineData("mnuClinicInformation", "site_name", "North Clinic", "txtClinicName=North Clinic", "txtDoctorName=Dr. Reyes", "txtStreetAddress1=1 Main St", "txtCity=Albany", "cboCountry=United States", "cboState=New York")]
        [InlineData("mnuClinicDoctors", "name", "Dr. Reyes", "txtName=Dr. Reyes", "txtPrescriberNum=PR-77", "cboWaiver=30")]
        [InlineData("mnuSolsalioTriggers", "trigger_name", "Intake review", "txtTriggerName=Intake review", "txtTriggerDesc=Review after intake", "cboTriggeringEvent=Patient Admitted", "cboEventToTrigger=Appointment", "nudNumDays=3", "cboResponsibleStaff=Counselor")]
        [InlineData("mnuCreateHotkeys", "text", "Patient counselled.", "cboHotkey=F2", "txtText=Patient counselled.")]
        [InlineData("mnuReferralAgencies", "name", "Harbor House", "txtName=Harbor House", "txtPhone=5551234567", "clstTypeOfReferral=Counseling")]
        [InlineData("mnuApplicationSync", "application_user_id", "rx-testuser", "cboApplications=DrFirst", "cboCommonUser=Test User", "txtApplicationUserID=rx-testuser", "txtApplicationPassword=Rx#2026")]
        public void AdminScreenSavesAnEntryAndListsItAgain(string menu, string column, string expected, params string[] entries)
        {
            // The entries are filled in the order given after New, and Save is then clicked. The
            // reopened screen's rows must hold the expected text in the named column.
            object screen = fixture.Open(menu);
            Click(screen, "btnNew_Click");
            foreach (string entry in entries)
                Fill(screen, entry);
            Click(screen, "btnSave_Click");

            // No message box may appear for the save, so a field the screen refuses shows up here
            // as a recorded dialog.
            Assert.Empty(fixture.Dialogs);
            Assert.Contains(Rows(fixture.Open(menu)), r => r[column].ToString() == expected);
        }
    
        [Fact]
        public void HotkeyMadeAfterAnotherOnTheSameScreenIsSavedAndBothAreListed()
        {
            object hotkeys = fixture.Open("mnuCreateHotkeys");
            // Both hotkeys are made in one opening of the screen, New then Save each time. The
            // second save must add a record and not overwrite the first.
            foreach (string key in new[] { "F7", "F8" })
            {
                Click(hotkeys, "btnNew_Click");
                Fill(hotkeys, "cboHotkey=" + key);
                Fill(hotkeys, "txtText=Seen by the nurse " + key);
                Click(hotkeys, "btnSave_Click");
            }

            Assert.Empty(fixture.Dialogs);
            // Exactly two listed rows carry the text prefix, one for F7 and one for F8.
            Assert.Equal(2, Rows(fixture.Open("mnuCreateHotkeys")).Count(r => r["text"].ToString().StartsWith("Seen by the nurse")));
        }

        [Fact]
        public void PreferenceTickedAndSavedIsShownOnReopeningAndReadByTheProgram()
        {
            string saved = null, shown = null;
            fixture.OpenDialog("mnuPreferences", f => f is Tortara.Framework.Forms.PopupDialog, dialog =>
            {
                var (label, box) = SplitDosing(dialog);
                // ticked as a click ticks it (Mono's Checked setter, unlike .NET's, raises no CheckStateChanged, which the screen follows)
                typeof(Control).GetMethod("OnClick", Any).Invoke(box, new object[] { EventArgs.Empty });
                // The label text carries the row's number, so saved records both the place of the
                // row and the state after the click.
                saved = label + " " + box.Checked;
                // The Save button belongs to the Preferences control found inside the popup
                // dialog, not to the dialog itself.
                Get<Button>(All(dialog).OfType<Tortara.Framework.Forms.Preferences>().Single(), "btnSave").PerformClick();
            });
            // The dialog's caption and text are recorded together, "caption: text".
            Assert.Contains("Preferences Saved: Preferences Saved Successfully.", fixture.Dialogs);

            fixture.OpenDialog("mnuPreferences", f => f is Tortara.Framework.Forms.PopupDialog, dialog =>
            {
                var (label, box) = SplitDosing(dialog);
                shown = label + " " + box.Checked;
            });
            // ticked, in its place among the category's rows (its number)
            Assert.Equal(saved, shown);
            // The row's label ends with its name and the box is ticked. The equality before this
            // also proves the row keeps its number and place.
            Assert.EndsWith("Allow split dosing True", shown);
            // what the program reads (Dose Patient's split box)
            Assert.True(fixture.Window.Form.appObject.Preferences.GetBoolPreference("AllowSplitDosing"));
        }

        /// <summary>Split dosing's row on Preferences (its label's text and its check box), its type and category picked.</summary>
        private static (string, CheckBox) SplitDosing(Form dialog)
        {
            // Picking the type and then the category fills labelArray and controlArray, whose
            // entries go together by index.
            var preferences = All(dialog).OfType<Tortara.Framework.Forms.Preferences>().Single();
            Fill(preferences, "cboPreferenceType=General");
            Fill(preferences, "cboPreferenceCategory=Dosing");
            // FindIndex gives -1 when no label ends with the row's name, and the indexing below
            // then throws.
            int row = Array.FindIndex(Get<Label[]>(preferences, "labelArray"), l => l.Text.EndsWith(". Allow split dosing"));
            return (Get<Label[]>(preferences, "labelArray")[row].Text, (CheckBox)Get<Control[]>(preferences, "controlArray")[row]);
        }

        [Fact]
        public void EmailSetupSavedIsShownAgain()
        {
            fixture.OpenDialog("mnuEmailSetup", f => f is Tortara.Framework.Forms.EmailSetupForm, setup =>
            {
                // Each box is a field of the setup form and is filled as typed text.
                foreach (string entry in new[] { "nstbSMTPServer=smtp.example.org", "nstbUserName=testuser", "nstbPassword=Mail#26", "nstbAddress=testuser@example.org" })
                    Fill(setup, entry);
                Click(setup, "nbtnSave_Click");
            });
            Assert.Empty(fixture.Dialogs);

            string[] shown = null;
            // The second opening reads back the four boxes' texts in the same order as they were
            // entered.
            fixture.OpenDialog("mnuEmailSetup", f => f is Tortara.Framework.Forms.EmailSetupForm, setup =>
                shown = new[] { "nstbSMTPServer", "nstbUserName", "nstbPassword", "nstbAddress" }.Select(box => Get<Control>(setup, box).Text).ToArray());
            Assert.Equal(new[] { "smtp.example.org", "testuser", "Mail#26", "testuser@example.org" }, shown);
        }

        [Fact]
        public void TimeWorkedIsSavedAndListedAgain()
        {
            object tracker = fixture.Open("mnuTimeTracking");
            Click(tracker, "btnNew_Click");
            // Today's date is written as yyyy-MM-dd because Fill parses calendar dates with the
            // invariant culture.
            foreach (string entry in new[] { "dteWorkDate=" + DateTime.Today.ToString("yyyy-MM-dd"), "ntxtHours=7", "ntxtMinutes=30", "cboSite=Test Clinic", "txtComment=Front desk cover" })
                Fill(tracker, entry);
            Click(tracker, "btnSave_Click");
            Assert.Empty(fixture.Dialogs);

            // Refresh reloads timeCol from the server. Single needs the comment to be unique among
            // the listed items.
            Click(tracker, "btnRefresh_Click");
            var listed = Get<System.Collections.IEnumerable>(tracker, "timeCol").Cast<Tortara.Framework.WebAPI.Shared.TimeSheetItem>().Single(t => t.Comment == "Front desk cover");
            Assert.Equal(new[] { 7, 30 }, new[] { listed.Hours, listed.Minutes });
        }

        [Fact]
        public void MessageWrittenToAnotherUserIsInTheirInboxAndTheSenderSentItems()
        {
            // a user saved in Employee Profile, offered under the names given
            object profile = fixture.Open("mnuEmployeeProfile");
            Click(profile, "btnNew_Click");
            foreach (string entry in new[] { "txtEmployeeID=kdravin", "txtFirstName=Kira", "txtLastName=Dravin", "txtPassword=Pass#2026", "chklbSecurityGroups=Nurses" })
                Fill(profile, entry);
            Click(profile, "btnSave_Click");
            Assert.Empty(fixture.Dialogs);

            object mailbox = fixture.Open("mnuCheckMailBox");
            Click(mailbox, "tsBtnNew_Click");
            // The new-mail form is not modal, so the timer leaves it alone. Last takes the newest
            // form of that type.
            Form write = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "BaseNewEmailForm");
            Fill(write, "nstbSubject=Cover at the front desk");
            // Sending with no recipient must be refused; the message box's caption and its text
            // are both "Required field: To...".
            Click(write, "btnSend_Click");
            Assert.Contains("Required field: To...: Required field: To...", fixture.Dialogs);

            // the recipient chosen among the users the To button lists
            string offered = null;
            // The To button shows the user selection modally, so the choice is made inside it
            // through WorkIn. Both the grid's selected row and the currency manager's position are
            // put on frontdesk's index before Add and OK.
            fixture.WorkIn(f => f.GetType().Name == "BaseUserSelectionForm", users =>
            {
                var available = Get<Tortara.Framework.WebAPI.Core.Shared.SelectionFormCollection>(users, "AvailableCollection");
                offered = available.Single(u => u.DisplayId == "kdravin").Description;
                int index = available.FindIndex(u => u.DisplayId == "frontdesk");
                var grid = Get<Xceed.Grid.GridControl>(users, "grdAvailable");
                // The selection is cleared first so that only the chosen row is selected.
                grid.SelectedRows.Clear();
                grid.SelectedRows.Add(grid.DataRows[index]);
                Get<CurrencyManager>(users, "cmAvailable").Position = index;
                Click(users, "btnAdd_Click");
                Click(users, "btnOK_Click");
            }, () => Click(write, "btnTo_Click"));
            Assert.Equal("Kira Dravin", offered);
            Assert.Equal("Front Desk", Get<Control>(write, "nstbTo").Text);
            Fill(write, "nstbSubject=Cover at the front desk");
            // Sending closes the form later, so messages are pumped for up to 20 seconds until the
            // form is disposed. The assert fails if it is still open after that.
            Action<Form> send = form =>
            {
                Click(form, "btnSend_Click");
                // DoEvents lets the queued close and the send's completion run while this thread
                // waits.
                for (DateTime end = DateTime.Now.AddSeconds(20); !form.IsDisposed && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                    Application.DoEvents();
                Assert.True(form.IsDisposed);
            };
            send(write);

            // listed with its sender named as the recipients are
            var inbox = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.EmailServiceWrapper.GetEmailMessageObjectHeaders(fixture.Server.Url, 2, 2, "", 1, 20)).Result;
            var received = inbox.MessageObjectInfoCollection.Single();
            Assert.Equal(new[] { "Cover at the front desk", "Test User" }, new[] { received.MessageSubject, received.FromDisplayID });
            // Selecting a folder node reloads the mailbox's messages field. Before the reply, the
            // first folder is empty and the second holds the sent message.
            var tree = Get<TreeView>(mailbox, "treeMessageFolders");
            tree.SelectedNode = tree.Nodes[0];
            Assert.Empty(Get<List<Tortara.Framework.WebAPI.Shared.EmailMessageObjectHeader>>(mailbox, "messages"));
            tree.SelectedNode = tree.Nodes[1];
            Assert.Equal("Cover at the front desk", Get<List<Tortara.Framework.WebAPI.Shared.EmailMessageObjectHeader>>(mailbox, "messages").Single().MessageSubject);

            // a reply, to the sender by name, is in the sender's Inbox
            for (DateTime end = DateTime.Now.AddSeconds(20); Get<object>(mailbox, "currentMessage") == null && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            // The loop before this waits up to 20 seconds for currentMessage to be loaded, since
            // Reply works on the current message.
            Click(mailbox, "tsBtnReply_Click");
            Form reply = Application.OpenForms.Cast<Form>().Last(f => f.GetType().Name == "BaseNewEmailForm");
            Assert.Equal("Test User", Get<Control>(reply, "nstbTo").Text);
            send(reply);
            // After the reply, the first folder holds one message: the reply, whose subject starts
            // with "Re: " and whose sender is Test User.
            tree.SelectedNode = tree.Nodes[0];
            var replied = Get<List<Tortara.Framework.WebAPI.Shared.EmailMessageObjectHeader>>(mailbox, "messages").Single();
            Assert.Equal(new[] { "Re: Cover at the front desk", "Test User" }, new[] { replied.MessageSubject, replied.FromDisplayID });
        }

        [Fact]
        public void CodeTableItemAddedIsOfferedByTheCombosThatReadItsTable()
        {
            object codeTables = fixture.Open("mnuCodeTables");
            // The table type is picked before New, so the new item goes into the Referral Types
            // table.
            Fill(codeTables, "cboCodeTableType=Referral Types");
            Click(codeTables, "btnNew_Click");
            Type(codeTables, "txtCodeTableDesc", "Family Support");
            Click(codeTables, "btnSave_Click");

            Assert.Empty(fixture.Dialogs);
            Assert.Contains(Rows(codeTables), r => r["description"].ToString() == "Family Support");
            // a Referral Agencies screen opened before reads its list again when opened anew
            fixture.Open("mnuReferralAgencies");
            // The first Referral Agencies screen is hidden, so the second Open creates the screen
            // anew. Its list must then offer the new item exactly once.
            fixture.Window.Form.dwManager.ActiveDocument.Hide();
            var referralTypes = Get<CheckedListBox>(fixture.Open("mnuReferralAgencies"), "clstTypeOfReferral");
            Assert.Single(referralTypes.Items.Cast<object>(), i => referralTypes.GetItemText(i) == "Family Support");
        }

        [Fact]
        public void BroadcastAlertsKeptAreListedFromTheMenu()
        {
            fixture.Server.SendBroadcastAlert(7, 2, "Clinic closes early Friday");
            string shown = null;
            // The viewer's text is every control's text joined with " | ", so each alert is found
            // as a part of it.
            fixture.OpenDialog("mnuBroadcastAlerts", f => f is Solsalio.Client.BroadcastAlertViewer, viewer => shown = string.Join(" | ", All(viewer).Select(c => c.Text)));
            Assert.Contains("Clinic closes early Friday", shown);
            Assert.Contains("The server will be updated tonight", shown);
        }

        [Fact]
        public void AnAlertIsMarkedNotifiedOnTheMarkRoute()
        {
            // The route returns 0 for this call.
            Assert.Equal(0, Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.BroadcastMessageServiceWrapper.MarkAlertAsNotified(fixture.Server.Url, 1, 1)).Result);
        }

        [Fact]
        public void TheHomeSiteIsFoundByItsIdAndByItsName()
        {
            // The site wrappers take no server url, and the home site must be found both by id 1
            // and by its name.
            Assert.Equal("Test Clinic", Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.Site.SiteServiceWrapper.GetSiteByID(1)).Result.Name);
            Assert.Contains(Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.Core.Site.SiteServiceWrapper.GetSiteByName("Test Clinic")).Result, s => s.ID == 1);
        }

        [Fact]
        public void NightlyProcessesOpensOnTheScheduleAndRunsAProcess()
        {
            object nightly = fixture.Open("mnuNightlyProcesses");
            // The schedule must hold exactly one process.
            DataRow process = Get<DataSet>(nightly, "dsNPSchedule").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal("Dosing Balances", process["process_name"]);
            // running it is handed to the server (the stand-in keeps the request)
            Click(nightly, "btnRunProcess_Click");
            // Running the process must not raise a message box.
            Assert.Empty(fixture.Dialogs);
        }

        [Fact]
        public void MiscellaneousSearchFindsAPatientByLastName()
        {
            // The patient is saved through the service and waited for before the search, so the
            // search can find it.
            Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.SavePatient(fixture.Server.Url, new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo
                { FirstName = "Ana", LastName = "Quill", DisplayID = "Q-300", Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "1/2/1980" })).Wait();
            object search = fixture.Open("mnuSearch");
            Fill(search, "cboSearchFor=Patients");
            // The first criteria control takes the last name, and "Qui" is only the start of
            // "Quill".
            Get<Control[]>(Get<object>(search, "ctrlSearchCriteria"), "controlArray")[0].Text = "Qui";
            Click(search, "btnFindNow_Click");

            Assert.Empty(fixture.Dialogs);
            // A single result row is expected, with the display id in col1 and "Last, First" in
            // col2.
            DataRowView found = Get<DataView>(search, "currentResults").Cast<DataRowView>().Single();
            Assert.Equal(new[] { "Q-300", "Quill, Ana" }, new[] { found["col1"], found["col2"] });
            // Select opens the search type's screen on the patient found
            Click(search, "btnSelect_Click");
            Assert.Empty(fixture.Dialogs);
            Assert.Equal("Solsalio.Client.Discharge", fixture.Window.Form.dwManager.ActiveDocument.Child.GetType().FullName);
            // Select opens the Discharge screen as the active document and makes the found
            // patient's key1 the current patient.
            Assert.Equal(Convert.ToInt32(found["key1"]), fixture.Window.Form.CurrentPatientID);
        }

        [Fact]
        public void CheckInNotificationSetupSavesThePatientsChosenAndShowsThemAgain()
        {
            Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.SavePatient(fixture.Server.Url, new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo
                { FirstName = "Cal", LastName = "Dorsey", DisplayID = "D-400", Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "3/4/1975" })).Wait();
            fixture.OpenDialog("mnuCheckInNotification", f => f.GetType().Name == "ClientCheckInNotificationSetup", setup =>
            {
                // Transfer All moves the available patients to the selected list. The dialog is
                // then closed by the action itself rather than by the timer.
                Click(setup, "btnTransferAll_Click");
                Click(setup, "btnSave_Click");
                setup.Close();
            });
            // The dialogs are joined into one text because the message may be recorded together
            // with other dialogs.
            Assert.Contains("Notification Request Saved.", string.Join(" | ", fixture.Dialogs));

            List<Tortara.Framework.WebAPI.Shared.PatientSelectionEntry> shown = null;
            fixture.OpenDialog("mnuCheckInNotification", f => f.GetType().Name == "ClientCheckInNotificationSetup", setup =>
            {
                // The selected list is read on reopening, so the patient saved before must come
                // back from the server.
                shown = Get<List<Tortara.Framework.WebAPI.Shared.PatientSelectionEntry>>(setup, "selectedCollection");
                setup.Close();
            });
            Assert.Contains(shown, p => p.DisplayID == "D-400" && p.FullName == "Dorsey, Cal");
        }

        [Fact]
        public void PatientMovedToPhotoRequiredAndSavedIsListedThereWhenTheScreenReopens()
        {
            // Two patients are saved, but only K-500 is moved, so K-501 must stay available.
            foreach (var patient in new[] { "Pia K-500", "Rex K-501" })
                Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.SavePatient(fixture.Server.Url, new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo
                    { FirstName = patient.Split(' ')[0], LastName = "Kiosk", DisplayID = patient.Split(' ')[1], Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "5/6/1982" })).Wait();
            // The grid's selected row and the currency manager's position are both set to K-500's
            // index before Add.
            fixture.OpenDialog("mnuRequiredKioskPhotos", f => f.GetType().Name == "RequiredPhotosSelection", photos =>
            {
                int index = Get<Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection>(photos, "available").FindIndex(p => p.DisplayID == "K-500");
                var grid = Get<Xceed.Grid.GridControl>(photos, "grdAvailable");
                grid.SelectedRows.Clear();
                grid.SelectedRows.Add(grid.DataRows[index]);
                Get<CurrencyManager>(photos, "cmAvailable").Position = index;
                Click(photos, "btnAdd_Click");
                Click(photos, "btnOK_Click");
            });
            Assert.Empty(fixture.Dialogs);

            string[][] shown = null;
            fixture.OpenDialog("mnuRequiredKioskPhotos", f => f.GetType().Name == "RequiredPhotosSelection", photos =>
            {
                // Only ids starting with "K-" are kept, so patients that other tests put on the
                // shared server do not change the comparison.
                shown = new[] { "selected", "available" }.Select(list => Get<Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection>(photos, list)
                    .Where(p => p.DisplayID.StartsWith("K-")).Select(p => p.DisplayID + " " + p.Name).ToArray()).ToArray();
                photos.Close();
            });
            // The first array is the selected list and the second the available list, each entry
            // being "id Last, First".
            Assert.Equal(new[] { new[] { "K-500 Kiosk, Pia" }, new[] { "K-501 Kiosk, Rex" } }, shown);
        }

        [Fact]
        public void PatientsOwnPhotoGracePeriodIsShownAgainAndKeptWhenSavedUnchanged()
        {
            Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.SavePatient(fixture.Server.Url, new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo
                { FirstName = "Gia", LastName = "Grace", DisplayID = "GP-600", Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "5/6/1982" })).Wait();
            var shown = new List<string>();
            // Each round's actions run while OpenDialog is still blocked on the dialog, so they
            // read that round's value of round.
            for (int round = 0; round < 2; round++)
                fixture.OpenDialog("mnuRequiredKioskPhotos", f => f.GetType().Name == "RequiredPhotosSelection", photos =>
                {
                    if (round == 0)
                    {
                        Get<CurrencyManager>(photos, "cmAvailable").Position = Get<Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection>(photos, "available").FindIndex(p => p.DisplayID == "GP-600");
                        Click(photos, "btnAdd_Click");
                    }
                    var selected = Get<Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection>(photos, "selected");
                    Get<CurrencyManager>(photos, "cmSelected").Position = selected.FindIndex(p => p.DisplayID == "GP-600");
                    // the first time an own grace period of 7 is entered; the second time the dialog is saved as shown
                    fixture.WorkIn(f => f is Solsalio.Client.PatientPhotoGracePeriod, grace =>
                    {
                        // This action runs in the grace-period dialog, which Edit shows while the
                        // photos dialog's action is still running. The photos dialog is in the
                        // fixture's busy set, so the tick matches only the new dialog.
                        if (round == 0)
                        {
                            Get<CheckBox>(grace, "chkUseClinicDefault").Checked = false;
                            Type(grace, "ntbIndividualDefault", "7");
                            Type(grace, "ntbGracePeriodRemaining", "3");
                        }
                        shown.Add(Get<CheckBox>(grace, "chkUseClinicDefault").Checked + " " + Get<Control>(grace, "ntbIndividualDefault").Text);
                        Click(grace, "btnSave_Click");
                    }, () => Click(photos, "btnEdit_Click"));
                    Click(photos, "btnOK_Click");
                    // After OK, the patient's grace period is read from the selected list: 7 once
                    // it has been entered.
                    shown.Add(selected.Single(p => p.DisplayID == "GP-600").GracePeriod.ToString());
                });
            // The second round shows and keeps the same "False 7" and 7, so saving unchanged does
            // not reset them.
            Assert.Equal(new[] { "False 7", "7", "False 7", "7" }, shown);
        }

        [Fact]
        public void AddAllWithNoPatientSelectedMovesEveryPatientToPhotoRequired()
        {
            Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PatientInfoServiceWrapper.SavePatient(fixture.Server.Url, new Tortara.Framework.WebAPI.Shared.PatientProfile.PatientInfo
                { FirstName = "Dee", LastName = "Waiting", DisplayID = "AA-600", Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "5/6/1982" })).Wait();
            // left starts at -1 so that an action that never ran fails the assert, rather than
            // passing as 0.
            int left = -1;
            fixture.OpenDialog("mnuRequiredKioskPhotos", f => f.GetType().Name == "RequiredPhotosSelection", photos =>
            {
                // No grid row is selected, which is the case this test checks.
                Get<Xceed.Grid.GridControl>(photos, "grdAvailable").SelectedRows.Clear();
                Click(photos, "btnAddAll_Click");
                left = Get<Tortara.Framework.WebAPI.Shared.PatientPhotos.PatientPhotoCollection>(photos, "available").Count;
                photos.Close();
            });
            // Add All must leave no patient available, the one saved at the start included.
            Assert.Equal(0, left);
        }

        [Fact]
        public void AboutUsShowsTheServerUserAndDatabase()
        {
            string[] shown = null;
            fixture.OpenDialog("mnuAboutUs", f => f is Tortara.Framework.Forms.PopupDialog, dialog =>
            {
                var about = All(dialog).OfType<Solsalio.Client.AboutUs>().Single();
                shown = new[] { "lblServerText", "lblUserIDText", "lblDatabaseText" }.Select(label => Get<Control>(about, label).Text).ToArray();
            });
            // The labels must show the fixture's server url, the signed-in user id and the
            // database name.
            Assert.Equal(new[] { fixture.Server.Url, "testuser", "Solsalio" }, shown);
        }

        [Fact]
        public void AboutUsShownInTheMainWindowClosesOnClose()
        {
            // ShowDoc shows About Us as a document of the main window rather than as a dialog.
            // Dialogs is cleared here because this does not go through Open.
            var about = (Solsalio.Client.AboutUs)fixture.Window.Form.ShowDoc("Solsalio.Client.AboutUs", "About Us", null, "0", false);
            fixture.Dialogs.Clear();
            Get<Button>(about, "btnOk").PerformClick();
            // DoEvents lets the close queued by the Ok click run before the asserts.
            Application.DoEvents();

            Assert.Empty(fixture.Dialogs);
            // The document must be gone from the window's documents, and no message box may have
            // been shown.
            Assert.DoesNotContain(fixture.Window.Form.dwManager.Documents, d => d.Child == about);
        }

        [Fact]
        public void PreferenceStoredWithoutAValueIsShownUntickedInItsCategory()
        {
            // a check box preference stored without a value (the screen reads a null one as empty)
            var stored = Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PreferenceServiceWrapper.GetPreferences(fixture.Server.Url)).Result
                .Single(p => p.PreferenceName == "ShowAttendeesOnCalander");
            // The preference is stored with an empty value through the service, before the screen
            // is opened.
            stored.PreferenceValue = "";
            Task.Run(() => Tortara.Framework.WebAPI.Client.ServiceWrappers.PreferenceServiceWrapper.SavePreference(fixture.Server.Url, stored)).Wait();

            var shown = new List<string>();
            fixture.OpenDialog("mnuPreferences", f => f is Tortara.Framework.Forms.PopupDialog, dialog =>
            {
                var preferences = All(dialog).OfType<Tortara.Framework.Forms.Preferences>().Single();
                Fill(preferences, "cboPreferenceType=General");
                Fill(preferences, "cboPreferenceCategory=Scheduling");
                var labels = Get<Label[]>(preferences, "labelArray");
                // The two rows are the preference with the empty value and a row after it, which
                // must still be filled and ticked.
                foreach (string row in new[] { ". Show attendees on the calendar", ". Clinic open on Saturday" })
                {
                    int index = Array.FindIndex(labels, l => l.Text.EndsWith(row));
                    shown.Add(labels[index].Text + " " + ((CheckBox)Get<Control[]>(preferences, "controlArray")[index]).Checked);
                }
            });
            // the category's rows are filled, the ones after it too, and none is refused with an error
            Assert.DoesNotContain(fixture.Dialogs, d => d.Contains("Exception"));
            // The empty value shows as unticked, and the later row keeps its stored True.
            Assert.EndsWith("Show attendees on the calendar False", shown[0]);
            Assert.EndsWith("Clinic open on Saturday True", shown[1]);
        }
    }
}
