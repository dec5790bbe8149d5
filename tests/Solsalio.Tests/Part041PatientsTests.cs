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
            // the patient bar queues work on the main window, which has its window handle once shown
            _ = window.Form.Handle;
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
                    Console.WriteLine("DIALOG " + Shown.Last());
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
        public void A_saved_patient_is_listed_in_the_patient_bar_and_selected()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int id = Part041Patients.AddAndSelect(window, server, "Patty", "Probe", "P-1001");

                Assert.Equal(id, window.Form.CurrentPatientID);
                Assert.Equal("P-1001", window.Form.CurrentDisplayID);
                Assert.Equal("Probe, Patty", window.Form.CurrentPatientDisplayName);
                Assert.Empty(dialogs.Shown);
                Assert.Contains(window.Form.dvActivePatients.Cast<DataRowView>(), r => (int)r["patient_id"] == id && (string)r["patient_search_name"] == "Probe, Patty (P-1001)");
            }
        }
    }
}
