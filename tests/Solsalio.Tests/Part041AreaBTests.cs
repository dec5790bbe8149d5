using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.WebAPI.Shared.DocumentManagement;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Client area B (patients, front desk, administration): what the patient chart's export
    /// asks for before it calls the server.
    /// </summary>
    public class Part041AreaBTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Theory]
        [InlineData(false, false, ChartExportMode.FullPDF)]
        [InlineData(true, true, ChartExportMode.ZipDirectory)]
        public void Chart_export_dialog_gives_the_chosen_mode_and_takes_a_password_only_when_ticked(bool zip, bool usePassword, ChartExportMode expected)
        {
            using (var dialog = new PatientChartExportDialog())
            {
                Assert.False(Find<TextBoxBase>(dialog, "txtPassword").Enabled);

                Find<RadioButton>(dialog, zip ? "rdoZipDirectory" : "rdoFullPDF").Checked = true;
                Find<CheckBox>(dialog, "chkUsePassword").Checked = usePassword;
                Find<TextBoxBase>(dialog, "txtPassword").Text = "s3cret";

                Assert.Equal(expected, dialog.ExportMode);
                Assert.Equal(usePassword, dialog.UsePassword);
                Assert.Equal(usePassword, Find<TextBoxBase>(dialog, "txtPassword").Enabled);
                Assert.Equal("s3cret", dialog.Password);
            }
        }
    }
}
