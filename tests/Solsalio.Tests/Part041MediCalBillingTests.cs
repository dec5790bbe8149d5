/*
 * Drives the Medi-Cal Billing screen through one billing window fixture that xUnit shares across
 * the three cases, so data saved by one case is still there for the next. Each case runs its
 * screen work inside Dialogs, which returns the texts of the message boxes shown while the work
 * ran. Patients are created and selected first, then reloaded through the patient service, given a
 * race and a CID, and saved back. A case opens the screen, picks program, provider and service
 * code, views the history, adds entries with Save All, and reopens the screen to read the stored
 * rows from its dsMain data set.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Xunit;
using static Solsalio.Tests.Part041BillingWindow;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client Medi-Cal Billing: an entry added for a patient in a month's history is listed
    /// in that history when the screen is opened again.
    /// </summary>
    public class Part041MediCalBillingTests : IClassFixture<Part041BillingWindow>
    {
        /// <summary>
        /// One instance serves every case in this class, so the billing history and the rates
        /// accumulate across them.
        /// </summary>
        private readonly Part041BillingWindow billing;

        public Part041MediCalBillingTests(Part041BillingWindow billing)
        {
            this.billing = billing;
        }

        /// <summary>Opens the screen and views the history of the program, provider and service
        /// code chosen (the month and year the screen offers: last month).</summary>
        private MediCalBilling ViewExisting()
        {
            // Called both before adding and again after Save All, so the rows read after saving
            // come from a freshly opened screen rather than the one that added them.
            MediCalBilling medical = billing.Open<MediCalBilling>("mnuMediCalBilling");
            Pick(medical, "cboBillingProgram", "Narcotic Treatment Program");
            Pick(medical, "cboBillingProvider", "Main Billing");
            Pick(medical, "cboServiceCode", "Methadone Dosing");
            Assert.True(Click(medical, "btnViewExisting"));
            return medical;
        }

        [Fact]
        public void An_entry_saved_for_a_patient_is_listed_in_its_history_on_reopening()
        {
            // The patient id returned here is the value expected later in the entry's patient_id
            // column.
            int id = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Mia", "Medi", "P-4001");
            // The service call runs on a pool thread and the test thread blocks on its result; the
            // same pattern is used for each service call below.
            var patient = Task.Run(() => PatientInfoServiceWrapper.GetPatient(billing.Server.Url, id)).Result;
            // Only these two fields change, so the rest of the profile keeps what AddAndSelect
            // saved.
            patient.RaceID = 2201;
            patient.CID = "90000001";
            Task.Run(() => PatientInfoServiceWrapper.SavePatient(billing.Server.Url, patient)).Wait();

            // Assigned inside the Dialogs action and asserted after it returns.
            DataRow entry = null;
            var shown = Dialogs(() =>
            {
                // the service's rate as Billing Services Rates keeps it
                BillingServiceFunctionCodeRates rates = billing.Open<BillingServiceFunctionCodeRates>("mnuBillingServiceRates");
                // The rates are saved before the billing screen opens, so the entry saved below is
                // priced with them.
                Assert.True(Click(rates, "btnEdit"));
                Type(rates, "txtUOSRates", "19.80");
                Type(rates, "txtUOSAdminRate", "1.65");
                Assert.True(Click(rates, "btnSave"));

                MediCalBilling medical = ViewExisting();
                Assert.True(Click(medical, "btnAdd"));
                // the patient's ID typed, then the units: the screen fills the entry's patient
                Type(medical, "txtPatientId", "P-4001");
                // Focus moves to the units box before its value is set, so the patient ID box has
                // already been left.
                Get<NumericUpDown>(medical, "updUnitsService").Focus();
                Get<NumericUpDown>(medical, "updUnitsService").Value = 4;
                Assert.True(Click(medical, "btnSaveAll"));

                // Single fails if the month's history holds anything other than exactly this one
                // entry.
                entry = Get<DataSet>(ViewExisting(), "dsMain").Tables[0].Rows.Cast<DataRow>().Single();
            });
            // 4 units at the service's rate saved (19.80 less 1.65 admin)
            Assert.Equal(new object[] { id, "P-4001", "Medi, Mia", "Male", 1, 4, 72.6m },
                new object[] { entry["patient_id"], entry["display_id"], entry["patient_name"], entry["gender_desc"], entry["claim_id"], entry["units_of_service"], entry["dollars_claimed"] });
            // Save All empties the entry's fields: the emptied patient ID box, left, finds no patient
            Assert.Empty(shown);
        }

        [Fact]
        public void An_entry_with_no_patient_is_refused_and_not_saved()
        {
            int listed = 0, relisted = 0;
            var shown = Dialogs(() =>
            {
                MediCalBilling medical = ViewExisting();
                // The count before the add is compared below with the count after reopening; equal
                // counts mean nothing was stored.
                listed = Get<DataSet>(medical, "dsMain").Tables[0].Rows.Count;
                Assert.True(Click(medical, "btnAdd"));
                Get<NumericUpDown>(medical, "updUnitsService").Value = 4;
                Assert.True(Click(medical, "btnSaveAll"));
                relisted = Get<DataSet>(ViewExisting(), "dsMain").Tables[0].Rows.Count;
            });
            // Exactly one message is expected, and only the required-field one.
            Assert.Equal(new[] { "Required Fields: A required field is missing, please enter the field and save again" }, shown);
            Assert.Equal(listed, relisted);
        }

        [Fact]
        public void A_second_entry_saves_with_no_error_shown()
        {
            // Each display ID is a separate patient, so each can have its own entry in one
            // history.
            foreach (string displayId in new[] { "TB-6616", "TB-6617" })
            {
                int id = Part041Patients.AddAndSelect(billing.Window, billing.Server, "Tess", "Bill", displayId);
                var patient = Task.Run(() => PatientInfoServiceWrapper.GetPatient(billing.Server.Url, id)).Result;
                patient.RaceID = 2201;
                // The CID is "9000" joined with the new id as text, so each patient gets a
                // distinct value; for example, id 17 gives "900017".
                patient.CID = "9000" + id;
                Task.Run(() => PatientInfoServiceWrapper.SavePatient(billing.Server.Url, patient)).Wait();
            }
            // the history of the year before, apart from the other case's entry
            MediCalBilling YearBefore()
            {
                MediCalBilling screen = billing.Open<MediCalBilling>("mnuMediCalBilling");
                Pick(screen, "cboBillingProgram", "Narcotic Treatment Program");
                Pick(screen, "cboBillingProvider", "Main Billing");
                Pick(screen, "cboServiceCode", "Methadone Dosing");
                // The year box is read as the screen fills it, lowered by one (2026 becomes 2025)
                // and typed back before View Existing.
                Type(screen, "ntxtYearService", (int.Parse(Get<Control>(screen, "ntxtYearService").Text) - 1).ToString());
                Assert.True(Click(screen, "btnViewExisting"));
                return screen;
            }

            List<string> listed = null;
            var shown = Dialogs(() =>
            {
                MediCalBilling medical = YearBefore();
                // Each tuple is a display ID and its units; both entries are added and saved one
                // after the other on the same open screen.
                foreach (var entry in new[] { ("TB-6616", 3), ("TB-6617", 5) })
                {
                    Assert.True(Click(medical, "btnAdd"));
                    Type(medical, "txtPatientId", entry.Item1);
                    Get<NumericUpDown>(medical, "updUnitsService").Focus();
                    Get<NumericUpDown>(medical, "updUnitsService").Value = entry.Item2;
                    Assert.True(Click(medical, "btnSaveAll"));
                }
                // Each stored row is turned into "display_id units" text, for example "TB-6616 3".
                listed = Get<DataSet>(YearBefore(), "dsMain").Tables[0].Rows.Cast<DataRow>().Select(r => r["display_id"] + " " + r["units_of_service"]).ToList();
            });
            // Assert.Equal compares in order, so TB-6616 must be listed before TB-6617.
            Assert.Equal(new[] { "TB-6616 3", "TB-6617 5" }, listed);
            Assert.Empty(shown);
        }
    }
}
