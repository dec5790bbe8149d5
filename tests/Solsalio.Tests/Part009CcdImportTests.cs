/*
 * Drives a CCD import in two ways: through the Patient Profile screen of a running main window,
 * and directly into a panel holding one mapped text box. The first test cannot fill the import
 * dialog by direct calls, so a timer answers it. On each tick the timer looks for the dialog among
 * the open forms and fills its controls by reflection. Both tests write the same temporary file,
 * which Dispose deletes along with the server object.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tortara.Framework.Common;
using Tortara.Framework.Controls;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Tortara.Framework.Common CCDFileImport as Patient Profile joins it: a new patient's Import, "Import From CCD" and
    /// a CCD file fill the fields the importer maps from the document's patient.
    /// </summary>
    public class Part009CcdImportTests : IDisposable
    {
        /// <summary>
        /// Binding flags that let Field reach private controls as well as public ones.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// The recordTarget part carries the patient's address, phone, name and demographics. The
        /// single section carries escaped dosing XML as its text.
        /// </summary>
        private const string Ccd = @"<?xml version=""1.0"" encoding=""UTF-8""?>
<ClinicalDocument xmlns=""urn:hl7-org:v3"">
  <recordTarget><patientRole>
    <addr><streetAddressLine>1 Main St</streetAddressLine><city>Springfield</city><state>CA</state><postalCode>90210</postalCode><county>Orange</county><country>US</country></addr>
    <telecom use=""HP"" value=""5551234567""/>
    <patient>
      <name><given>Carla</given><family>Dosewell</family></name>
      <administrativeGenderCode code=""F""/><birthTime value=""19800315""/>
      <maritalStatusCode code=""S""/><raceCode code=""2106-3""/>
    </patient>
  </patientRole></recordTarget>
  <component><structuredBody><component><section>
    <code code=""10160-0""/>
    <text>&lt;dosing&gt;&lt;order&gt;&lt;schedule&gt;0111110&lt;/schedule&gt;&lt;doseAmount&gt;80&lt;/doseAmount&gt;&lt;doseDescription&gt;Liquid&lt;/doseDescription&gt;&lt;drugDescription&gt;Methadone&lt;/drugDescription&gt;&lt;/order&gt;&lt;/dosing&gt;</text>
  </section></component></structuredBody></component>
</ClinicalDocument>";

        private readonly Part041ServerStandIn server = new Part041ServerStandIn();
        /// <summary>
        /// One fixed path in the temp folder, shared by both tests and removed in Dispose.
        /// </summary>
        private readonly string file = Path.Combine(Path.GetTempPath(), "Part009Patient.xml");

        public void Dispose()
        {
            File.Delete(file);
            server.Dispose();
        }

        /// <summary>
        /// Reads a field by name, whether or not it is public. GetField returns null for an unknown
        /// name, so a renamed control shows up here as a NullReferenceException.
        /// </summary>
        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, Any).GetValue(target);
        }

        [Fact]
        public void ACcdFileImportedIntoANewPatientsProfileFillsTheNamesItsPatientGives()
        {
            File.WriteAllText(file, Ccd);
            server.SetUpsellPaid(26);
            using (var window = new Part041MainWindow(server.Url))
            {
                // the import dialog as a user answers it: the CCD source, the file, Import
                var timer = new Timer { Interval = 100 };
                // Each 100 ms tick looks for a visible ImportFileDialog. Until one is open the
                // tick returns and the timer tries again.
                timer.Tick += (s, e) =>
                {
                    Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "ImportFileDialog" && f.Visible);
                    if (dialog == null)
                        return;
                    // Picks source index 1, sets the file through the dialog's FilePath property,
                    // then clicks Import in the dialog.
                    Field<ComboBox>(dialog, "cboSource").SelectedIndex = 1;
                    dialog.GetType().GetProperty("FilePath").SetValue(dialog, file);
                    Field<Button>(dialog, "btnImport").PerformClick();
                };
                // The timer runs on the UI message loop, which lets it answer the dialog opened by
                // the Import click further down.
                timer.Start();
                Part041Patients.AddAndSelect(window, server, "Ann", "Other", "CCD0");
                object screen = window.Open(window.MenuLeaves().Single(l => l.AccessibleName == "mnuPatientProfile"));
                // A new, empty profile is what the import fills.
                Field<Button>(screen, "btnNew").PerformClick();

                // Lets pending messages from the New click run before Import is clicked.
                Application.DoEvents();
                Field<Button>(screen, "btnImport").PerformClick();
                // Disposed after the import so no later tick clicks through a dialog.
                timer.Dispose();

                Assert.Equal("Carla", Field<Control>(screen, "txtFirstName").Text);
                Assert.Equal("Dosewell", Field<Control>(screen, "txtLastName").Text);
            }
        }

        [Fact]
        public void ACcdWithoutMedicationsStillFillsThePatientsNames()
        {
            // the same patient's document without its medications section, so without dosing notes
            int start = Ccd.IndexOf("<component>"), end = Ccd.LastIndexOf("</component>") + "</component>".Length;
            // Cuts from the first <component> through the last </component>, removing the whole
            // structured body so only the patient part remains.
            File.WriteAllText(file, Ccd.Remove(start, end - start));
            var panel = new Panel();
            // The mapping name firstName is the key the importer matches to the patient's given
            // name.
            var firstName = new NSimpleTextBox { PDFMappingName = "firstName" };
            panel.Controls.Add(firstName);

            new CCDFileImport(file).ImportToFields(panel);

            Assert.Equal("Carla", firstName.Text);
        }
    }
}
