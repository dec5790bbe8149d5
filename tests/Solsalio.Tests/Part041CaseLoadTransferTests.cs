/*
 * Moves a case load from one counselor to another through the Case Load Transfer dialog. A patient
 * is first saved for counselor 1 through the web API wrapper, and then the main window is shown.
 * Because the dialog is modal, the test's steps are registered with When before the menu opens it.
 * Inside the dialog the test lists counselor 1's patients, transfers all of them to counselor 2
 * and saves. It then lists counselor 2's load and counselor 1's load again.
 */
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client case loads: the patients Case Load Transfer moves to another counselor, as the screen lists
    /// that counselor's case load again.
    /// </summary>
    public class Part041CaseLoadTransferTests : IClassFixture<Part041ServerStandIn>
    {
        private readonly Part041ServerStandIn server;

        public Part041CaseLoadTransferTests(Part041ServerStandIn server)
        {
            this.server = server;
            // Case Load Transfer
            server.SetUpsellPaid(1096);
        }

        [Fact]
        public void PatientsTransferredToAnotherCounselorAreListedInThatCounselorsCaseLoad()
        {
            using (var messages = Part041Forms.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                // The save runs on a pool thread and the test blocks until it finishes, so the
                // patient exists before the window is shown.
                Task.Run(() => PatientInfoServiceWrapper.SavePatient(server.Url, new PatientInfo
                    { FirstName = "Ana", LastName = "Ruiz", DisplayID = "C-200", Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "1/2/1980", CounselorID = 1 })).Wait();
                window.Form.Show();
                // Clears the messages from the window's startup, so only the transfer's message is
                // compared later.
                messages.Clear();

                // These stay null until the dialog's callback runs; they are asserted only after
                // the check has confirmed that it ran.
                object[] before = null, after = null, left = null;
                // the screen (an internal class) is a modal dialog
                var transfer = Part041Forms.When<System.Windows.Forms.Form>(f =>
                {
                    Assert.Equal("CaseLoadTransfer", f.GetType().Name);
                    // Setting SelectedValue reloads the From list; column 1 of each row holds the
                    // patient's display id, such as "C-200".
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(f, "cboFromCounselor"), "SelectedValue", 1);
                    before = Part041Forms.Get<DataSet>(f, "dsFromCounselor").Tables[0].Rows.Cast<DataRow>().Select(r => r[1]).ToArray();
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(f, "cboToCounselor"), "SelectedValue", 2);
                    Part041Forms.Click(f, "btnTransferAll_Click");
                    Part041Forms.Click(f, "btnSave_Click");

                    // After the save, counselor 2 is chosen as From, so the list shows the load
                    // that was moved to them.
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(f, "cboFromCounselor"), "SelectedValue", 2);
                    after = Part041Forms.Get<DataSet>(f, "dsFromCounselor").Tables[0].Rows.Cast<DataRow>().Select(r => r[1]).ToArray();
                    Part041Forms.Enter(Part041Forms.Get<System.Windows.Forms.Control>(f, "cboFromCounselor"), "SelectedValue", 1);
                    left = Part041Forms.Get<DataSet>(f, "dsFromCounselor").Tables[0].Rows.Cast<DataRow>().Select(r => r[1]).ToArray();
                });
                window.Open(window.Leaf("mnuCaseLoadTransfer"));
                // Check throws if the dialog never appeared, so the assertions below cannot pass
                // on arrays that were never filled.
                transfer.Check();

                Assert.Equal(new object[] { "C-200" }, before);
                Assert.Equal(new[] { "Transfer Successful: Case Load Transferred Successfully" }, messages);
                Assert.Equal(new object[] { "C-200" }, after);
                Assert.Empty(left);
            }
        }
    }
}
