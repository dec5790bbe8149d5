/*
 * Works the signing dialogs and their small companion dialogs through their own buttons. Work sets
 * a hook on the dialog helper that takes the PopupDialog the main window opens, runs the test's
 * work against the screen inside it on a later turn of the message loop, then cancels the dialog;
 * the work copies the screen's private collections into locals the test asserts on afterwards.
 * Details some tests need are saved through the signature detail service before the dialog opens.
 * The helper's Shown list is compared with the refusal texts each test expects. The last three
 * tests build the expiration-date and cancel-reason dialogs directly, show them and press their
 * buttons.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Tortara.Framework.Forms;
using Tortara.Framework.WebAPI.Authentication.Shared;
using Tortara.Framework.WebAPI.Client.ServiceWrappers.DigitalSigning;
using Tortara.Framework.WebAPI.Shared;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client: the document rules of the dialogs DocumentManager and SignatureManager open,
    /// driven through their own buttons: a document's expiration date (set, kept or removed) and
    /// the reason a signature is cancelled with; a signature detail saved or added on Object Detail (SignatureDetailSetup)
    /// leaves the other details as they were; Signature Manager keeps a pad type chosen in an edit and leaves a signature
    /// whose edit it refused as a duplicate as it was, and refuses a second rule for a job role beside another role's;
    /// it closes on Save and Close once the save is done, and stays open with its change when the save fails.
    /// </summary>
    public class Part041DocumentsAreaTests : IClassFixture<Part041ServerStandIn>
    {
        /// <summary>
        /// The fixture is shared by every test of the class, so records saved by one test remain
        /// for the others; seeded details use their own object ids.
        /// </summary>
        private readonly Part041ServerStandIn server;

        public Part041DocumentsAreaTests(Part041ServerStandIn server)
        {
            this.server = server;
        }

        /// <summary>Shows a signing dialog (a screen in a PopupDialog) and works it once it shows.</summary>
        private void Work(Part041Dialogs dialogs, Part041MainWindow window, string type, object argument, Action<SdiChildDoc> work)
        {
            dialogs.Use = box =>
            {
                if (!(box is PopupDialog))
                    return false;
                // worked once the timer's turn is over, so the message boxes it opens are closed in turn
                box.BeginInvoke(new Action(() =>
                {
                    work(Part041Screens.Field<SdiChildDoc>(box, "popupDoc"));
                    box.DialogResult = DialogResult.Cancel;
                }));
                return true;
            };
            window.Form.Show();
            window.Form.ShowDialogDoc(type, "Signing", 0, false, 0, 0, argument);
        }

        /// <summary>
        /// Sets a combo on the screen's form, then writes every binding of the box at once, so the
        /// bound record holds the value before Save without waiting for the control to be
        /// validated.
        /// </summary>
        private static void Pick(Control screen, string combo, object value)
        {
            var box = Find<ComboBox>(screen.FindForm(), combo);
            box.SelectedValue = value;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        [Fact]
        public void A_signature_detail_edited_and_saved_leaves_the_job_role_of_the_detail_listed_first()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                // an object's details: the first signed by a job role, the second by a specific user
                foreach (var detail in new[] {
                    new SignatureDetail { signatureObjectId = 901, sequenceNumber = 1, description = "Counselor", signatureSigneeTypeId = 3, securityJobRoleId = 2, signatureTypeId = 5, required = true, active = true },
                    new SignatureDetail { signatureObjectId = 901, sequenceNumber = 2, description = "Front desk", signatureSigneeTypeId = 5, specificUserId = 1, signatureTypeId = 5, required = true, active = true } })
                    Task.Run(() => SignatureDetailServiceWrapper.SaveDetail(detail)).Wait();
                SignatureDetailCollection listed = null;
                Work(dialogs, window, "Solsalio.Client.SignatureDetailSetup", new SignatureObject { object_id = 901, object_type_id = 10, object_type_description = "Linked Documents", object_subtype_description = "Policy" }, setup =>
                {
                    // the second chosen, edited and saved
                    Part041Screens.Field<BindingSource>(setup, "bs").Position = 1;
                    Find<NButton>(setup.FindForm(), "btnEdit").PerformClick();
                    Part041BillingWindow.Type(setup, "txtDescription", "Front desk clerk");
                    Find<NButton>(setup.FindForm(), "btnSave").PerformClick();
                    listed = Part041Screens.Field<SignatureDetailCollection>(setup, "_signatureDetailCollection");
                });

                // The edit must rename only the second detail and keep the order of the two.
                Assert.Equal(new[] { "Counselor", "Front desk clerk" }, listed.Select(d => d.description));
                // The first detail must still carry its job role after the second is saved.
                Assert.Equal(2, listed[0].securityJobRoleId);
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_signature_detail_added_is_listed_beside_the_detail_shown_before()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                var first = new SignatureDetail { signatureObjectId = 902, sequenceNumber = 1, description = "Counselor", signatureSigneeTypeId = 2, signatureTypeId = 5, required = true, active = true };
                // One detail is seeded on its own object, so the list shown holds only it.
                Task.Run(() => SignatureDetailServiceWrapper.SaveDetail(first)).Wait();
                SignatureDetailCollection listed = null;
                Work(dialogs, window, "Solsalio.Client.SignatureDetailSetup", new SignatureObject { object_id = 902, object_type_id = 10, object_type_description = "Linked Documents", object_subtype_description = "Policy" }, setup =>
                {
                    Find<NButton>(setup.FindForm(), "btnNew").PerformClick();
                    Part041BillingWindow.Type(setup, "txtDescription", "Patient");
                    // Signee and signature type are picked through Pick, so the new detail's bound
                    // record carries them to the save.
                    Pick(setup, "cboSigneeType", 1);
                    Pick(setup, "cboSignatureType", 5);
                    Find<NButton>(setup.FindForm(), "btnSave").PerformClick();
                    listed = Part041Screens.Field<SignatureDetailCollection>(setup, "_signatureDetailCollection");
                });

                // The added detail must be listed after the one that was already there.
                Assert.Equal(new[] { "Counselor", "Patient" }, listed.Select(d => d.description));
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void A_signature_edit_refused_as_a_duplicate_is_not_shown_again_after_cancel()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                string shown = null;
                Work(dialogs, window, "Solsalio.Client.SignatureManager", new SignableEntity { SignatureObjectType = SignatureObjectTypes.LinkedDocuments, KeyId = 1 }, manager =>
                {
                    // a patient's signature added beside the user's
                    Find<NButton>(manager.FindForm(), "btnNew").PerformClick();
                    Part041BillingWindow.Type(manager, "txtDescription", "Patient");
                    Pick(manager, "cboSigneeType", 1);
                    Pick(manager, "cboSignatureType", 5);
                    Find<NButton>(manager.FindForm(), "btnSave").PerformClick();
                    // edited to the user's description: refused, then cancelled
                    Find<NButton>(manager.FindForm(), "btnEdit").PerformClick();
                    Part041BillingWindow.Type(manager, "txtDescription", "User");
                    // Saving the edit to "User" is refused as a duplicate, and Cancel then leaves
                    // the edit.
                    Find<NButton>(manager.FindForm(), "btnSave").PerformClick();
                    Find<NButton>(manager.FindForm(), "btnCancel").PerformClick();
                    shown = Find<Control>(manager.FindForm(), "txtDescription").Text;
                });

                Assert.Equal(new[] { "Duplicate Signature Detected: A signee with this description already exists" }, dialogs.Shown);
                // After Cancel the description box must show the saved "Patient" again, not the
                // refused text.
                Assert.Equal("Patient", shown);
            }
        }

        [Fact]
        public void A_job_role_rule_added_again_is_refused_when_another_role_has_a_rule_too()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                int roleRules = 0;
                Work(dialogs, window, "Solsalio.Client.SignatureManager", new SignableEntity { SignatureObjectType = SignatureObjectTypes.LinkedDocuments, KeyId = 1 }, manager =>
                {
                    // a Nurse rule, a Counselor rule, then the Counselor again
                    foreach (var (description, role) in new[] { ("Nurse", 1), ("Counselor", 2), ("Counselor again", 2) })
                    {
                        Find<NButton>(manager.FindForm(), "btnNew").PerformClick();
                        Part041BillingWindow.Type(manager, "txtDescription", description);
                        Pick(manager, "cboSigneeType", 3);
                        Pick(manager, "cboJobRole", role);
                        Pick(manager, "cboSignatureType", 5);
                        Find<NButton>(manager.FindForm(), "btnSave").PerformClick();
                    }
                    // Counts the job-role signatures kept: the Nurse and first Counselor rules
                    // give 2, so the third was not added.
                    roleRules = Part041Screens.Field<System.Collections.Generic.List<DigitalSignature>>(manager, "_signatures").Count(s => s.SigneeTypeId == 3);
                });

                // Exactly one refusal, whose text ends with a line break, must appear.
                Assert.Equal(new[] { "Duplicate Signature Detected: There is already a signing rule for this job role.\n" }, dialogs.Shown);
                Assert.Equal(2, roleRules);
            }
        }

        [Fact]
        public void A_signature_edited_to_a_signature_pad_keeps_the_pad_type_chosen()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                DigitalSignature edited = null;
                Work(dialogs, window, "Solsalio.Client.SignatureManager", new SignableEntity { SignatureObjectType = SignatureObjectTypes.CaseNote, KeyId = 5 }, manager =>
                {
                    // the password signature edited to a signature pad (Topaz)
                    Find<NButton>(manager.FindForm(), "btnEdit").PerformClick();
                    Pick(manager, "cboSignatureType", 3);
                    Pick(manager, "cboSignaturePadType", 1);
                    Find<NButton>(manager.FindForm(), "btnSave").PerformClick();
                    // Single requires that the edit changed the one signature in place rather than
                    // adding another.
                    edited = Part041Screens.Field<System.Collections.Generic.List<DigitalSignature>>(manager, "_signatures").Single();
                });

                // Both the signature type and the pad type chosen must be kept.
                Assert.Equal(new[] { 3, 1 }, new[] { edited.SignatureTypeId, edited.SignaturePadTypeID });
                Assert.Empty(dialogs.Shown);
            }
        }

        [Fact]
        public void Save_and_close_failing_on_the_server_leaves_the_manager_open_with_its_change_and_saves_when_tried_again()
        {
            using (var dialogs = new Part041Dialogs())
            using (var window = new Part041MainWindow(server.Url))
            {
                var closed = new System.Collections.Generic.List<int>();
                Work(dialogs, window, "Solsalio.Client.SignatureManager", new SignableEntity { SignatureObjectType = SignatureObjectTypes.LinkedDocuments, KeyId = 1 }, manager =>
                {
                    int closings = 0;
                    // Counts closings of the dialog's form, so the test sees whether Save and
                    // Close closed it.
                    manager.FindForm().FormClosing += (s, e) => closings++;
                    Find<NButton>(manager.FindForm(), "btnNew").PerformClick();
                    Part041BillingWindow.Type(manager, "txtDescription", "Patient");
                    Pick(manager, "cboSigneeType", 1);
                    Pick(manager, "cboSignatureType", 5);
                    // The first Save stores the new signature while the server is reachable.
                    Find<NButton>(manager.FindForm(), "btnSave").PerformClick();
                    // Save and Close while the server is out of reach, then again once it answers
                    string url = MasterAuthTokenSingleton.Instance.BaseURL;
                    // Pointing the shared base URL at an unreachable address makes the next save
                    // fail.
                    MasterAuthTokenSingleton.Instance.BaseURL = "http://127.0.0.1:1/";
                    Find<NButton>(manager.FindForm(), "btnSave").PerformClick();
                    // Pumps messages for up to 30 seconds until the failure's message box appears.
                    for (DateTime until = DateTime.Now.AddSeconds(30); dialogs.Shown.Count == 0 && DateTime.Now < until;)
                        Application.DoEvents();
                    // The URL is put back before retrying, and the closing count so far (0 when
                    // the failed save kept the dialog open) is recorded.
                    MasterAuthTokenSingleton.Instance.BaseURL = url;
                    closed.Add(closings);
                    Find<NButton>(manager.FindForm(), "btnSave").PerformClick();
                    // Pumps for up to 30 seconds until the dialog closes after the retried save.
                    for (DateTime until = DateTime.Now.AddSeconds(30); closings == 0 && DateTime.Now < until;)
                        Application.DoEvents();
                    closed.Add(closings);
                });

                Assert.Single(dialogs.Shown);
                // One message overall, no closing after the failure and one closing after the
                // retry.
                Assert.Equal(new[] { 0, 1 }, closed);
            }
        }

        /// <summary>
        /// Searches all nested controls and takes the first match; with none found, indexing [0]
        /// throws.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ExpirationDateIsKeptUntilTheBoxIsUntickedThenSavedAsNone()
        {
            DateTime date = new DateTime(2026, 6, 30);
            // The dialog is opened with an existing expiration date.
            using (ExpirationDateDialog dialog = new ExpirationDateDialog(date))
            {
                dialog.Show();
                NCheckBox hasDate = Find<NCheckBox>(dialog, "chkHasExpirationDate");
                NJanusCalendar picker = Find<NJanusCalendar>(dialog, "dteExpirationDate");
                // A date given at construction ticks the box and enables the picker showing that
                // date.
                Assert.True(hasDate.Checked);
                Assert.True(picker.Enabled);
                Assert.Equal(date, Convert.ToDateTime(picker.BindableValue));

                // Unticking the box disables the picker, and Save must then return OK with DBNull
                // as the date.
                hasDate.Checked = false;
                Assert.False(picker.Enabled);
                Find<NButton>(dialog, "btnSave").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.True(Convert.IsDBNull(dialog.ExpirationDate));   // the picker's "no date", saved as NULL

            }
        }

        [Theory]
        [InlineData(null)]
        [InlineData("")]
        public void NoExpirationDateLeavesTheBoxUntickedAndCancelSetsNothing(string initial)
        {
            // Both null and an empty string count as no date.
            using (ExpirationDateDialog dialog = new ExpirationDateDialog(initial))
            {
                dialog.Show();
                Assert.False(Find<NCheckBox>(dialog, "chkHasExpirationDate").Checked);
                Assert.False(Find<NJanusCalendar>(dialog, "dteExpirationDate").Enabled);

                // Closing without saving must give Cancel and leave ExpirationDate null, not
                // DBNull.
                Find<NButton>(dialog, "bnClose").PerformClick();

                Assert.Equal(DialogResult.Cancel, dialog.DialogResult);
                Assert.Null(dialog.ExpirationDate);
            }
        }

        [Theory]
        [InlineData("", false)]        // refused: the dialog stays open and shows the warning
        [InlineData("Wrong patient", true)]
        [InlineData("   ", true)]      // only an empty reason is refused
        public void CancelReasonMustNotBeEmpty(string reason, bool accepted)
        {
            using (SignatureCancelReason dialog = new SignatureCancelReason())
            {
                dialog.Show();
                NLabel required = Find<NLabel>(dialog, "lblRequired");
                // The reason typed is the one value varied between the three cases.
                Find<NSimpleTextBox>(dialog, "txtReason").Text = reason;

                Find<NButton>(dialog, "btnSave").PerformClick();

                // An empty reason leaves DialogResult at None, Reason null and the required label
                // visible; a blank of spaces is accepted and returned unchanged.
                Assert.Equal(accepted ? DialogResult.OK : DialogResult.None, dialog.DialogResult);
                Assert.Equal(accepted ? reason : null, dialog.Reason);
                Assert.Equal(!accepted, required.Visible);
            }
        }
    }
}
