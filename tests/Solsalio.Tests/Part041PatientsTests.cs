using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// A patient for the tests of other areas: saved as the Patient Profile saves it
    /// (PatientInfoServiceWrapper.SavePatient), listed in the patient bar and selected.
    /// </summary>
    public static class Part041Patients
    {
        public static int AddAndSelect(Part041MainWindow window, Part041ServerStandIn server, string first, string last, string displayId)
        {
            var patient = new PatientInfo { FirstName = first, LastName = last, DisplayID = displayId, Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "1/2/1980" };
            patient = Task.Run(() => PatientInfoServiceWrapper.SavePatient(server.Url, patient)).Result;
            // the patient bar queues work on the main window, as the program shows it
            window.Form.Show();
            window.Form.LoadPatientSearchCombo(false, true, false);
            window.Form.SetPatient(patient.PatientID);
            return patient.PatientID;
        }
    }

    /// <summary>
    /// Closes every modal dialog as soon as it shows (a message box with the answer given), and
    /// keeps its caption and text.
    /// </summary>
    public sealed class Part041Dialogs : IDisposable
    {
        private readonly Timer timer = new Timer { Interval = 100 };

        public List<string> Shown { get; } = new List<string>();

        public DialogResult Answer { get; set; } = DialogResult.OK;

        public Part041Dialogs()
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
                {
                    var text = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        ?? box.GetType().GetField("fullText", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    Shown.Add(box.Text + ": " + text?.GetValue(box));
                    box.DialogResult = Answer;
                }
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }

    /// <summary>
    /// 041 area B, patients and front desk: a patient saved is listed in the patient bar, found
    /// and selected, and the patient screens open on it.
    /// </summary>
    public class Part041PatientsTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        public Part041PatientsTests(Part041ServerStandIn server)
        {
            this.server = server;
        }

        [Fact]
        public void The_patient_bar_lists_patients_by_last_name_and_by_id_and_the_one_chosen_is_selected_on_the_open_screen()
        {
            server.SetUpsellPaid(1077);
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int ann = Part041Patients.AddAndSelect(window, server, "Ann", "Bar", "BAR1");
                int bob = Part041Patients.AddAndSelect(window, server, "Bob", "Bar", "BAR2");
                Assert.Equal(bob, window.Form.CurrentPatientID);
                var comments = (ISolsalioForm)OpenMenu(window, "mnuComments");
                Assert.Equal(bob, comments.PatientID);

                ComboBox bar = window.Form.cboPatientSearch.ComboBox;
                Func<string, int> choose = text =>
                {
                    bar.SelectedIndex = Enumerable.Range(0, bar.Items.Count).Single(i => bar.GetItemText(bar.Items[i]) == text);
                    return window.Form.CurrentPatientID;
                };
                Assert.Equal(ann, choose("Bar, Ann (BAR1)"));
                Assert.Equal("BAR1-Bar, Ann", window.Form.CurrentPatientDisplayName);
                Assert.Equal(ann, comments.PatientID);

                MenuItem(window.Form, "mnuSearchByPatientID").PerformClick();
                Assert.Equal(bob, choose("BAR2 (Bar, Bob)"));
                Assert.Equal("BAR2", window.Form.CurrentDisplayID);
                Assert.Equal(bob, comments.PatientID);
                Assert.Empty(dialogs.Shown);
            }
        }

        private static T Find<T>(Control screen, string name) where T : Control
        {
            return (T)screen.Controls.Find(name, true).Single();
        }

        private static ToolStripMenuItem MenuItem(Form form, string name)
        {
            return (ToolStripMenuItem)form.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
        }

        private static void Click(Control screen, string button)
        {
            Find<Button>(screen, button).PerformClick();
        }

        /// <summary>A value entered as a user does: typed, then left (the control's bindings take it).</summary>
        private static void Type(Control screen, string name, string text)
        {
            var box = Find<Control>(screen, name);
            box.Text = text;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        private static void Choose(Control screen, string combo)
        {
            var box = Find<ComboBox>(screen, combo);
            if (box.Items.Count > 0 && box.SelectedIndex < 0)
                box.SelectedIndex = 0;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        private static void Enter(Control screen, string first, string last, string displayId, DateTime birth, string street)
        {
            Type(screen, "txtFirstName", first);
            Type(screen, "txtLastName", last);
            Type(screen, "txtDisplayID", displayId);
            Type(screen, "txtSSN", "123-45-6789");
            Type(screen, "txtFirstLinePatientAddress", street);
            Type(screen, "txtCityPatientAddress", "Springfield");
            Type(screen, "txtPostCodePatientAddress", "12345");
            Find<Tortara.Framework.Controls.NJanusCalendar>(screen, "dteBirthDate").BindableValue = birth;
            foreach (string combo in new[] { "cboGender", "cboRace", "cboMaritalStatus", "cboCounselor", "cboModality", "cboEmploymentStatus", "cboHomeClinic" })
                Choose(screen, combo);
        }

        private static Control OpenMenu(Part041MainWindow window, string menu)
        {
            return (Control)window.Open(window.MenuLeaves().Single(l => l.AccessibleName == menu));
        }

        [Fact]
        public void Patient_profile_saves_new_patients_refuses_a_missing_field_and_a_used_id_and_shows_each_again()
        {
            server.SetUpsellPaid(26);
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                window.Form.Show();
                Control screen = OpenMenu(window, "mnuPatientProfile");

                // a required field left empty: refused, nothing saved
                Click(screen, "btnNew");
                Enter(screen, "Ann", "", "PR100", new DateTime(1980, 1, 2), "1 Main St");
                Click(screen, "btnSave");
                Assert.Equal(new[] { "Required Field: Required Fields Missing" }, dialogs.Shown);
                Assert.Equal(0, window.Form.CurrentPatientID);

                Type(screen, "txtLastName", "Able");
                Click(screen, "btnSave");
                Assert.Equal("Patient Info Saved: The patient record for PR100 has been saved.", dialogs.Shown.Last());
                int ann = window.Form.CurrentPatientID;
                Assert.NotEqual(0, ann);

                // a display ID already used: refused (the patient bar cleared first: the screen lets the ID of
                // the patient it shows pass)
                window.Form.SetPatient(0);
                Click(screen, "btnNew");
                Enter(screen, "Bob", "Baker", "PR100", new DateTime(1975, 6, 30), "2 Oak Ave");
                Click(screen, "btnSave");
                Assert.StartsWith("Unique Patient ID Needed: The Patient ID you entered already exists.", dialogs.Shown.Last());
                Assert.Equal(0, window.Form.CurrentPatientID);

                Type(screen, "txtDisplayID", "PR200");
                Click(screen, "btnSave");
                int bob = window.Form.CurrentPatientID;
                Assert.NotEqual(ann, bob);
                Assert.Equal("PR200-Baker, Bob", window.Form.CurrentPatientDisplayName);

                // each shows again what was saved
                foreach (var (id, first, last, displayId, birth, street) in new[] { (ann, "Ann", "Able", "PR100", "01/02/1980", "1 Main St"), (bob, "Bob", "Baker", "PR200", "06/30/1975", "2 Oak Ave") })
                {
                    window.Form.SetPatient(id);
                    screen = OpenMenu(window, "mnuPatientProfile");
                    Assert.Equal(first, Find<Control>(screen, "txtFirstName").Text);
                    Assert.Equal(last, Find<Control>(screen, "txtLastName").Text);
                    Assert.Equal(displayId, Find<Control>(screen, "txtDisplayID").Text);
                    Assert.Equal(birth, Find<Control>(screen, "dteBirthDate").Text);
                    Assert.Equal(street, Find<Control>(screen, "txtFirstLinePatientAddress").Text);
                }
            }
        }
    }
}
