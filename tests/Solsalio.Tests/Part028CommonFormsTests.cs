using System.Data;
using System.Windows.Forms;
using Tortara.Framework.Common.Forms;
using Tortara.Framework.Controls;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// What Tortara.Framework.Common.Forms checks and imports for the screens: an e-mail address as the address and employee screens check it
    /// (ServerUtility), a document's phone field imported into a phone box (PDFFileImport, its rows from
    /// documents_get_element_data_p answered by the data end of Part024ReportTests), and the sibling a new
    /// Treatment Plans node goes after (Tree).
    /// </summary>
    public class Part028CommonFormsTests : IClassFixture<Part024ReportTests.DataEnd>
    {
        private readonly Part024ReportTests.DataEnd end;

        public Part028CommonFormsTests(Part024ReportTests.DataEnd end)
        {
            this.end = end;
        }

        [Fact]
        public void AnAddressWithAHyphenInItsDomainOrALongerSuffixIsAnEmailAddress()
        {
            Assert.True(ServerUtility.IsValidEmailAddress("rivera@north-clinic.org"));
            Assert.True(ServerUtility.IsValidEmailAddress("rivera@clinic.health"));
        }

        [Fact]
        public void ATenDigitPhoneIsImportedAsTheAreaCodeInParenthesesAndTheNumber()
        {
            var rows = new DataTable("Table");
            foreach (string column in new[] { "signed_status", "element_name", "element_value" })
                rows.Columns.Add(column);
            rows.Rows.Add("", "Phone", "5551234567");
            lock (end.Rows)
                end.Rows["documents_get_element_data_p"] = rows;
            var phone = new NMaskedTextBox { PDFMappingName = "phone" };
            var panel = new Panel();
            panel.Controls.Add(phone);

            new PDFFileImport(12, "server").ImportToFields(panel);

            Assert.Equal("(555)123-4567", phone.Text);
        }

        [Fact]
        public void TheLastNodeOfTheTypeAskedForIsFoundBehindANodeOfAnotherType()
        {
            // a goal's children as Treatment Plans tags them: a method, then two outcomes
            var goal = new TreeNode("Goal: ");
            foreach (string tag in new[] { "42-3-3-7-0-False", "42-3-5-8-0-False", "42-3-5-9-0-False" })
                goal.Nodes.Add(new TreeNode { Tag = tag });

            Assert.Equal(2, Tree.GetLastNodeIndexOfType(goal.Nodes, 5));
        }
    }
}
