using System;
using System.Windows.Forms;
using Solsalio.Client;
using Tortara.Framework.Controls;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// Solsalio.Client: the document rules of the dialogs DocumentManager and SignatureManager open,
    /// driven through their own buttons: a document's expiration date (set, kept or removed) and
    /// the reason a signature is cancelled with.
    /// </summary>
    public class Part041DocumentsAreaTests
    {
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ExpirationDateIsKeptUntilTheBoxIsUntickedThenSavedAsNone()
        {
            DateTime date = new DateTime(2026, 6, 30);
            using (ExpirationDateDialog dialog = new ExpirationDateDialog(date))
            {
                dialog.Show();
                NCheckBox hasDate = Find<NCheckBox>(dialog, "chkHasExpirationDate");
                NJanusCalendar picker = Find<NJanusCalendar>(dialog, "dteExpirationDate");
                Assert.True(hasDate.Checked);
                Assert.True(picker.Enabled);
                Assert.Equal(date, Convert.ToDateTime(picker.BindableValue));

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
            using (ExpirationDateDialog dialog = new ExpirationDateDialog(initial))
            {
                dialog.Show();
                Assert.False(Find<NCheckBox>(dialog, "chkHasExpirationDate").Checked);
                Assert.False(Find<NJanusCalendar>(dialog, "dteExpirationDate").Enabled);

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
                Find<NSimpleTextBox>(dialog, "txtReason").Text = reason;

                Find<NButton>(dialog, "btnSave").PerformClick();

                Assert.Equal(accepted ? DialogResult.OK : DialogResult.None, dialog.DialogResult);
                Assert.Equal(accepted ? reason : null, dialog.Reason);
                Assert.Equal(!accepted, required.Visible);
            }
        }
    }
}
