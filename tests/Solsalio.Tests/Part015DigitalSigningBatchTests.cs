using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Who may sign a batch entry (Solsalio.Common.Forms DigitalSigningBatchItem.IsSignableByUser): the first
    /// matching rule decides. DigitalSigning's template download reads a template kept on the file server.
    /// </summary>
    public class Part015DigitalSigningBatchTests
    {
        [Theory]
        // anyone may sign, whoever owns it and whatever the signee type
        [InlineData(1, 9, 3, false, 5, true)]
        // required of the user: only the designated user
        [InlineData(2, 5, 1, false, 5, true)]
        [InlineData(2, 9, 1, true, 5, false)]
        // required of a designated supervisor: only when the entry is signable for him
        [InlineData(2, 9, 3, true, 5, true)]
        [InlineData(2, 9, 3, false, 5, false)]
        [InlineData(0, 9, 3, false, 5, false)]
        // any other combination may be signed
        [InlineData(0, 9, 1, false, 5, true)]
        public void A_batch_entry_is_signable_by_the_rules_in_order(int signedByUserPatient, int toBeSignedBy, int signeeTypeId, bool signable, int userId, bool expected)
        {
            var item = new DigitalSigningBatchItem
            {
                SignedByUserPatient = signedByUserPatient,
                ToBeSignedBy = toBeSignedBy,
                SigneeTypeID = signeeTypeId,
                Signable = signable
            };

            Assert.Equal(expected, item.IsSignableByUser(userId));
        }

        [Fact]
        public void A_template_kept_on_the_file_server_is_copied_to_the_work_folder()
        {
            // database storage off (the stand-in's setting): the template is in the stored-document root's TEMPLATES folder
            string root = Path.Combine(Path.GetTempPath(), "signing-" + Guid.NewGuid().ToString("N"));
            string work = Path.Combine(root, "WorkArea");
            Directory.CreateDirectory(Path.Combine(root, "TEMPLATES"));
            byte[] template = { 37, 80, 68, 70, 45, 49 };
            File.WriteAllBytes(Path.Combine(root, "TEMPLATES", "Intake.pdf"), template);
            var app = (App)FormatterServices.GetUninitializedObject(typeof(App));
            typeof(Tortara.Framework.Common.Forms.App).GetField("_preferences", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(app,
                new Preferences(new List<Preference>
                {
                    new Preference { ID = 10090, PreferenceName = "StoreLinkDocumentsInDB", PreferenceValue = "False" },
                    new Preference { ID = 10011, PreferenceName = "LinkDocumentDatabaseSizeLimit", PreferenceValue = "10" }
                }));

            typeof(DigitalSigning).GetMethod("DownloadTemplate", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null,
                new object[] { work, "Intake.pdf", Path.Combine(work, "Intake.pdf"), root + @"\TEMPLATES", "http://127.0.0.1", app, 0, "", 0 });

            Assert.Equal(template, File.ReadAllBytes(Path.Combine(work, "Intake.pdf")));
            Directory.Delete(root, true);
        }
    }
}
