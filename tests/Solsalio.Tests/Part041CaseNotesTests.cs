using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client case notes: a template made on Case Note Templates and a note written from it on
    /// Case Notes, as the screens list them again.
    /// </summary>
    public class Part041CaseNotesTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        public Part041CaseNotesTests(Part041ServerStandIn server)
        {
            this.server = server;
            // Case Notes, Case Note Templates, Doctor's Notes, Nurse's Notes
            foreach (int menu in new[] { 1056, 1057, 1048, 1039 })
                server.SetUpsellPaid(menu);
        }

        /// <summary>New template on the templates screen: its name, a detail named as given, group note or not; saved.</summary>
        private static void NewTemplate(CaseNotesAdvancedTemplates screen, string name, string detail, bool groupNote)
        {
            Part041Forms.Click(screen, "btnNew_Click");
            Part041Forms.Get<Control>(screen, "txtTemplateName").Text = name;
            Part041Forms.Get<NCheckBox>(screen, "chkGroupNote").Checked = groupNote;
            Part041Forms.Get<Control>(screen, "ntxtUnits").Text = "1";
            var input = Part041Forms.When<BaseTextInputForm>(f =>
            {
                Part041Forms.Get<Control>(f, "txtInput").Text = detail;
                Part041Forms.Click(f, "btnOk_Click");
            });
            Part041Forms.Click(screen, "btnAddDetail_Click");
            input.Check();
            ((CaseNoteTabItem)Part041Forms.Get<TabControl>(screen, "tabNoteText").TabPages[0]).chkRequired.Checked = true;
            Part041Forms.Click(screen, "btnSave_Click");
        }

        /// <summary>A new note on the notes screen from the template of the given index. New is pressed as a user presses it
        /// (greyed, it starts none).</summary>
        private static void StartNote(CaseNotesAdvanced screen, int template)
        {
            var choice = Part041Forms.When<CaseNotesSelectTemplateDialog>(d =>
            {
                Part041Forms.Get<NStandardCombo>(d, "cboTemplate").SelectedIndex = template;
                Part041Forms.Click(d, "btnOK_Click");
            });
            Part041Forms.Get<NButton>(screen, "btnNew").PerformClick();
            choice.Check();
        }

        /// <summary>A new note from the template of the given index, its text as given; saved.</summary>
        private static void NewNote(CaseNotesAdvanced screen, int template, string text)
        {
            StartNote(screen, template);
            ((CaseNoteAdvancedTabItem)Part041Forms.Get<TabControl>(screen, "tabNoteText").TabPages[0]).txtNote1.Text = text;
            Part041Forms.Click(screen, "btnSave_Click");
        }

        [Fact]
        public void ADetailRemovedFromASavedTemplateTakesItsTabAlong()
        {
            using (var dialogs = new Part041Dialogs { Answer = DialogResult.Yes })
            using (var window = new Part041MainWindow(server.Url))
            {
                var templates = (CaseNotesAdvancedTemplates)window.Open(window.Leaf("mnuAdvCaseNoteTemplates"));
                dialogs.Use = f => f is BaseTextInputForm;
                NewTemplate(templates, "Two Part Session", "Opening", false);
                Part041Forms.Click(templates, "btnEdit_Click");
                var input = Part041Forms.When<BaseTextInputForm>(f =>
                {
                    Part041Forms.Get<Control>(f, "txtInput").Text = "Closing";
                    Part041Forms.Click(f, "btnOk_Click");
                });
                Part041Forms.Click(templates, "btnAddDetail_Click");
                input.Check();
                Part041Forms.Click(templates, "btnSave_Click");

                // the saved second detail removed (its confirmation answered Yes): its tab and its detail both go
                Part041Forms.Click(templates, "btnEdit_Click");
                var tabs = Part041Forms.Get<TabControl>(templates, "tabNoteText");
                tabs.SelectedIndex = 1;
                Part041Forms.Click(templates, "btnRemoveCurrentDetail_Click");
                var template = (AdvancedCaseNoteTemplate)Part041Forms.Get<BindingSource>(templates, "bs").Current;
                Assert.Equal(new[] { "Opening" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                Assert.Equal(new[] { "Opening" }, template.TemplateNoteDetailCollection.Select(d => d.Name));
                Assert.Equal(new[] { "Confirm Delete: This will completely remove this detail item, are you sure?" }, dialogs.Shown);
            }
        }

        [Fact]
        public void ATemplateAndItsGroupVariantAreListedAndTwoNotesWrittenFromItAreListedAndReopenedEachWithItsOwnText()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)

                var templates = (CaseNotesAdvancedTemplates)window.Open(window.Leaf("mnuAdvCaseNoteTemplates"));
                NewTemplate(templates, "Individual Session", "Progress", false);
                NewTemplate(templates, "Group Session", "Group Progress", true);
                messages.None();

                templates.RefreshScreen();
                var listed = ((BindingSource)Part041Forms.Get<BindingSource>(templates, "bs")).Cast<AdvancedCaseNoteTemplate>().ToList();
                // after the seed's review note template, which review notes take
                Assert.Equal(new[] { "Treatment Plan Review", "Individual Session", "Group Session" }, listed.Select(t => t.Description));
                Assert.Equal(new[] { false, false, true }, listed.Select(t => t.GroupNote));

                // a note from the first template (listed after the review template), for a patient: an empty one is
                // refused by the screen, a written one is saved, listed and reopened
                int nora = Part041Patients.AddAndSelect(window, server, "Nora", "Notes", "N-3001");
                var notes = (CaseNotesAdvanced)window.Open(window.Leaf("mnuAdvCaseNotes"));
                messages.None();
                NewNote(notes, 1, "");
                Assert.Contains(messages, m => m.Contains("One or more detail records are required"));
                Part041Forms.Click(notes, "btnCancel_Click");
                messages.Clear();
                NewNote(notes, 1, "Discussed coping skills.");
                // a second through New, enabled again once the first is saved
                NewNote(notes, 1, "Set the first goals.");
                messages.None();

                // reopened: read again, as when the patient is chosen again
                window.Form.SetPatient(0);
                notes.RefreshScreen();
                var bs = Part041Forms.Get<BindingSource>(notes, "bs");
                var saved = bs.Cast<AdvancedCaseNote>().ToList();
                Assert.Equal(new[] { "Individual Session", "Individual Session" }, saved.Select(n => n.CaseNoteTypeDescription));
                Assert.Equal(new[] { System.DateTime.Today, System.DateTime.Today }, saved.Select(n => n.NoteDate.Date));
                Assert.Equal(new[] { System.DateTime.Today, System.DateTime.Today }, saved.Select(n => n.EntryDate.Date));

                // each note, chosen in the list, shows its own text in its section's tab
                var grid = Part041Forms.Get<Xceed.Grid.GridControl>(notes, "grdDetails");
                var shown = grid.DataRows.Cast<Xceed.Grid.DataRow>().Select(row =>
                {
                    grid.CurrentRow = row;
                    Assert.Same(row.SourceObject, bs.Current);
                    return ((CaseNoteAdvancedTabItem)Part041Forms.Get<TabControl>(notes, "tabNoteText").TabPages[0]).txtNote1.Text;
                }).ToList();
                Assert.Equal(new[] { "Discussed coping skills.", "Set the first goals." }, shown.OrderBy(t => t));

                // opened again from its menu on the patient: the note shown read-only and Save hidden, until Edit
                Part041Forms.Click(window.Form.dwManager, "CloseButton_Click");
                window.Form.SetPatient(nora);
                notes = (CaseNotesAdvanced)window.Open(window.Leaf("mnuAdvCaseNotes"));
                Func<TextBox> section = () => ((CaseNoteAdvancedTabItem)Part041Forms.Get<TabControl>(notes, "tabNoteText").TabPages[0]).txtNote1;
                Assert.Equal(new[] { false, true }, new[] { Part041Forms.Get<NButton>(notes, "btnSave").Visible, section().ReadOnly });
                // edited and saved, the note keeps its entry date, its first save's
                var edited = (AdvancedCaseNote)Part041Forms.Get<BindingSource>(notes, "bs").Current;
                string text = section().Text + " Reviewed.";
                Part041Forms.Get<NButton>(notes, "btnEdit").PerformClick();
                section().Text = text;
                Part041Forms.Get<NButton>(notes, "btnSave").PerformClick();
                var kept = Part041Forms.Get<BindingSource>(notes, "bs").Cast<AdvancedCaseNote>().Single(n => n.NoteHeaderID == edited.NoteHeaderID);
                Assert.Equal(new object[] { text, edited.EntryDate }, new object[] { kept.NoteDetailCollection[0].NoteText, kept.EntryDate });
                // the screen closed on a new note asks whether to save it
                StartNote(notes, 1);
                Part041Forms.Click(window.Form.dwManager, "CloseButton_Click");
                Assert.Equal(new[] { "Save Changes?: Changes have been made. Do you wish to save these changes?" }, messages);
            }
        }

        [Theory]
        [InlineData("mnuNurseNote", 5)]
        [InlineData("mnuDoctorNote", 6)]
        public void NurseAndDoctorNotesOpenOnTheirOwnNoteListWithoutAskingForANewNote(string menu, int loadMode)
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                messages.Clear(); // what the window's setup showed (not this area's screens)
                var asked = Part041Forms.When<CaseNotesSelectTemplateDialog>(d => { });

                var notes = (CaseNotesAdvanced)window.Open(window.Leaf(menu));

                messages.None();
                Assert.Throws<System.InvalidOperationException>(() => asked.Check());
                // CaseNotesAdvanced.FormLoadModes: NursingNotes 5, PhysicianNotes 6
                Assert.Equal(loadMode, Part041Forms.Get<int>(notes, "formLoadMode"));
            }
        }
    }
}
