using System;
using System.Windows.Forms;
using Tortara.Framework.Forms;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// The framework forms whose designer code reads its images, icons and texts from the form's
    /// embedded resources (026 .resx under the manifest names ComponentResourceManager asks for)
    /// are built without a missing resource.
    /// </summary>
    public class Part026FormResourcesTests
    {
        [Theory]
        [InlineData(typeof(NightlyProcess))]
        [InlineData(typeof(FrameworkWebControl))]
        [InlineData(typeof(FrameworkWebControl2))]
        [InlineData(typeof(ImageZoom))]
        [InlineData(typeof(BaseEmailForm))]
        public void Forms_ReadTheirDesignerResources(Type form)
        {
            using (var control = (Control)Activator.CreateInstance(form))
            {
                Assert.NotNull(control);
            }
        }

        [Fact]
        public void NightlyProcess_StartsWithAnEmptyLogDateAndItsDesignerText()
        {
            using (var form = new NightlyProcess())
            {
                var date = (Tortara.Framework.Controls.NJanusCalendar)FindControl(form, "dteLogEntryDate");
                Assert.Equal(DBNull.Value, date.BindableValue);
                Assert.NotEqual("", FindControl(form, "lblDisplayMessage").Text);
            }
        }

        [Fact]
        public void TextInput_ReadsItsIcon()
        {
            using (var form = new BaseTextInputForm("Name", "Caption"))
            {
                Assert.NotNull(form.Icon);
            }
        }

        private static Control FindControl(Control parent, string name) => parent.Controls.Find(name, true)[0];
    }
}
