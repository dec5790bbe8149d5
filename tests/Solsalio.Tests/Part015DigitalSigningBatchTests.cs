using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Linq;
using Solsalio.Common.Forms;
using Tortara.Framework.WebAPI.Core.Shared;
using Tortara.Framework.WebAPI.Core.Shared.Preferences;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Who may sign a batch entry (Solsalio.Common.Forms DigitalSigningBatchItem.IsSignableByUser): the first
    /// matching rule decides. DigitalSigning's template download reads a template kept on the file server, and
    /// Tortara.Framework.Common DigitalSigning.SignObject keys a captured signature's image to its signature (its
    /// calls answered by the data end of Part024ReportTests).
    /// </summary>
    public class Part015DigitalSigningBatchTests : IClassFixture<Part024ReportTests.DataEnd>
    {
        private readonly Part024ReportTests.DataEnd end;

        public Part015DigitalSigningBatchTests(Part024ReportTests.DataEnd end)
        {
            this.end = end;
        }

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

        [Fact]
        public void A_captured_signature_image_is_keyed_to_the_signature_it_signs()
        {
            lock (end.Rows)
            {
                end.Outputs["common_save_image_p"] = new List<NetSqlParameter> { new NetSqlParameter("@imageID", 55) };
                end.Rows["common_signatures_sign_p"] = new DataTable("Table");
                end.Rows["common_image_update_key_p"] = new DataTable("Table");
            }

            // signature type 3 (captured), object key 42, signed by user 7, signature 77
            using (var signature = new Bitmap(200, 60))
                Tortara.Framework.Common.DigitalSigning.SignObject("server", 3, 42, 3, 1, 7, DateTime.Today,
                    Tortara.Framework.Remote.Shared.Enumerators.ImageTypes.SignatureImage, signature, 77);

            // the image, then its new key
            string request;
            lock (end.Rows)
                request = end.Requests["common_image_update_key_p"];
            Assert.Equal(new[] { "55", "77" }, XElement.Parse(request).Descendants()
                .Single(e => e.Name.LocalName == "ParameterValues").Elements().Select(e => e.Value));
        }
    }
}
