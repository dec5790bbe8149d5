using System.Data;
using System.Linq;
using System.Threading.Tasks;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using Tortara.Framework.WebAPI.Shared.PatientProfile;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client area F, case loads: the patients Case Load Transfer moves to another counselor, as the screen lists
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
            using (var messages = AreaF.Messages())
            using (var window = new Part041MainWindow(server.Url))
            {
                Task.Run(() => PatientInfoServiceWrapper.SavePatient(server.Url, new PatientInfo
                    { FirstName = "Ana", LastName = "Ruiz", DisplayID = "C-200", Active = true, SiteID = 1, HomeClinicID = 1, BirthDate = "1/2/1980", CounselorID = 1 })).Wait();
                window.Form.Show();
                messages.Clear();

                object[] before = null, after = null, left = null;
                // the screen (an internal class) is a modal dialog
                var transfer = AreaF.When<System.Windows.Forms.Form>(f =>
                {
                    Assert.Equal("CaseLoadTransfer", f.GetType().Name);
                    AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(f, "cboFromCounselor"), "SelectedValue", 1);
                    before = AreaF.Get<DataSet>(f, "dsFromCounselor").Tables[0].Rows.Cast<DataRow>().Select(r => r[1]).ToArray();
                    AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(f, "cboToCounselor"), "SelectedValue", 2);
                    AreaF.Click(f, "btnTransferAll_Click");
                    AreaF.Click(f, "btnSave_Click");

                    AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(f, "cboFromCounselor"), "SelectedValue", 2);
                    after = AreaF.Get<DataSet>(f, "dsFromCounselor").Tables[0].Rows.Cast<DataRow>().Select(r => r[1]).ToArray();
                    AreaF.Enter(AreaF.Get<System.Windows.Forms.Control>(f, "cboFromCounselor"), "SelectedValue", 1);
                    left = AreaF.Get<DataSet>(f, "dsFromCounselor").Tables[0].Rows.Cast<DataRow>().Select(r => r[1]).ToArray();
                });
                window.Open(window.Leaf("mnuCaseLoadTransfer"));
                transfer.Check();

                Assert.Equal(new object[] { "C-200" }, before);
                Assert.Equal(new[] { "Transfer Successful: Case Load Transferred Successfully" }, messages);
                Assert.Equal(new object[] { "C-200" }, after);
                Assert.Empty(left);
            }
        }
    }
}
