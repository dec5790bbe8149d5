using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;
using Tortara.Framework.Forms;
using Xunit;

namespace Solsalio.Tests
{
    /// <summary>
    /// A screen outside the product assembly: its namespace names this test assembly, so
    /// SdiForm.CreateDoc reaches it by loading the assembly the namespace names. It records what
    /// the main window hands it.
    /// </summary>
    public class Part026ProbeDoc : SdiChildDoc
    {
        public List<object[]> Shown = new List<object[]>();
        public List<object[]> Refreshed = new List<object[]>();

        public override void Display(params object[] arguments)
        {
            Shown.Add(arguments);
        }

        public override void RefreshScreen(params object[] arguments)
        {
            Refreshed.Add(arguments);
        }
    }

    /// <summary>
    /// The main window's document rules (Tortara.Framework.Forms SdiForm): the document key "type;title;instance;id",
    /// opening a screen once and reusing it for another instance of the same type and title, and
    /// finding the screen's class by its type name in the one product assembly or in the
    /// assembly its namespace names.
    /// </summary>
    public class Part026SdiFormTests
    {
        private const string Probe = "Solsalio.Tests.Part026ProbeDoc";

        [Fact]
        public void ShowDoc_OpensAScreenOnceAndReusesItForAnotherInstanceOfTheSameTitle()
        {
            using (var form = new SdiForm())
            {
                var first = (Part026ProbeDoc)form.ShowDoc(Probe, "Orders", "42", "0", false, false, false, new object[] { "a" });

                // New windows are keyed without their instance part.
                Assert.Equal(Probe + ";Orders;;0", first.Tag);
                Assert.Equal(Probe, first.Name);
                Assert.Equal(new object[] { "a" }, Assert.Single(first.Shown));
                Assert.False(first.IsSingleInstance);

                // Another instance of the same type and title finds the open window through the
                // empty-instance key and is refreshed with the new arguments, not displayed again.
                var again = form.ShowDoc(Probe, "Orders", "43", "0", false, false, false, new object[] { "b" });
                Assert.Same(first, again);
                Assert.Single(first.Shown);
                Assert.Equal(new object[] { "b" }, Assert.Single(first.Refreshed));

                // Another title is another document; a null instance marks it single-instance.
                var other = (Part026ProbeDoc)form.ShowDoc(Probe, "Invoices", null, "0", false, false, false, new object[] { "c" });
                Assert.NotSame(first, other);
                Assert.True(other.IsSingleInstance);
                Assert.Equal(2, form.dwManager.Documents.Count);
            }
        }

        [Fact]
        public void AScreensButtonUnderAClosedMessageBoxIsRepaintedEnabled()
        {
            using (var form = new SdiForm())
            {
                // shown, as the program's window is (else Mono's box disables none); the button in a panel, as the screens' are
                form.Show();
                var screen = (Part026ProbeDoc)form.ShowDoc(Probe, "Orders", null, "0", false, false, false, new object[0]);
                var button = new Button();
                var panel = new Panel();
                panel.Controls.Add(button);
                screen.Controls.Add(panel);
                bool? drawnEnabled = null;
                button.Invalidated += (s, e) => drawnEnabled = button.Enabled;
                using (var timer = new Timer { Interval = 100 })
                {
                    timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList().ForEach(f => f.Close());
                    timer.Start();
                    MessageBox.Show("Log truncated");
                }
                Assert.True(drawnEnabled);
            }
        }

        [Theory]
        [InlineData("Tortara.Framework.Forms.LoginForm", typeof(LoginForm))]
        [InlineData(Probe, typeof(Part026ProbeDoc))]
        public void CreateDoc_FindsTheScreenByItsTypeName(string typeName, System.Type expected)
        {
            using (var form = new SdiForm())
            {
                MethodInfo createDoc = typeof(SdiForm).GetMethod("CreateDoc", BindingFlags.NonPublic | BindingFlags.Instance);

                var doc = (SdiChildDoc)createDoc.Invoke(form, new object[] { typeName, true, false, false });

                Assert.IsType(expected, doc);
                Assert.True(doc.IsLockableForm);
            }
        }

        [Theory]
        [InlineData("Tortara.Framework.Forms.NoSuchScreen")]
        [InlineData("No.Such.Assembly.Screen")]
        public void ShowDoc_OfAnUnknownScreenFailsAsATortaraExceptionAndOpensNothing(string typeName)
        {
            using (var form = new SdiForm())
            {
                Assert.Throws<TortaraException>(() => form.ShowDoc(typeName, "Missing", null, "0", false, false, false, new object[0]));
                Assert.Equal(0, form.dwManager.Documents.Count);
            }
        }
    }
}
