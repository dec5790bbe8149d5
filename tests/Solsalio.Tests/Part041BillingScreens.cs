using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Tortara.Framework.Forms;

namespace Solsalio.Tests
{
    /// <summary>
    /// Test-only helpers for the billing screens (Solsalio.Client): the stand-in and the main window
    /// once per test class with the billing menus paid, a screen opened from its menu, its
    /// controls by field name, a value typed or picked and a button clicked as a user does, and
    /// the dialogs that show meanwhile (recorded and answered; a dialog screen acted on first).
    /// </summary>
    public sealed class Part041BillingWindow : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public Part041ServerStandIn Server { get; private set; }
        public Part041MainWindow Window { get; private set; }

        public Part041BillingWindow()
        {
            Server = new Part041ServerStandIn();
            // the Accounting menus, and the rates and payment rate change under Administration
            foreach (int menuID in Enumerable.Range(1006, 20).Concat(new[] { 1107, 1108, 1122, 1123, 1124, 1160 }))
                Server.SetUpsellPaid(menuID);
            Window = new Part041MainWindow(Server.Url);
            // shown, as the screens' bindings take what is typed into controls that are on screen
            Window.Form.Show();
        }

        /// <summary>Opens a menu leaf (by its name) as a click on it does, after the screens open
        /// before are closed; the screen it shows.</summary>
        public T Open<T>(string menu) where T : class
        {
            foreach (var document in Window.Form.dwManager.Documents.ToList())
                document.Hide();
            return (T)Window.Open(Window.MenuLeaves().Single(l => l.AccessibleName == menu));
        }

        public static T Get<T>(object screen, string field)
        {
            for (Type t = screen.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(screen);
            }
            throw new MissingFieldException(screen.GetType().Name, field);
        }

        /// <summary>Types a text into a control of the screen and leaves it, as a user does (its
        /// bindings take the value).</summary>
        public static void Type(object screen, string control, string text)
        {
            var box = Get<Control>(screen, control);
            box.Text = text;
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        /// <summary>Picks the item of a combo of the screen that shows this text.</summary>
        public static void Pick(object screen, string combo, string text)
        {
            var box = Get<ComboBox>(screen, combo);
            box.SelectedIndex = box.FindStringExact(text);
            foreach (Binding binding in box.DataBindings)
                binding.WriteValue();
        }

        /// <summary>Clicks a button of the screen when it is enabled, as a user can; false when not.</summary>
        public static bool Click(object screen, string button)
        {
            var control = Get<Control>(screen, button);
            if (!control.Enabled)
                return false;
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { EventArgs.Empty });
            return true;
        }

        /// <summary>The rows of a table as "value|value|..." lines.</summary>
        public static List<string> Rows(DataTable table)
        {
            return table.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => Convert.ToString(v)))).ToList();
        }

        /// <summary>Runs an action while every modal dialog that shows is recorded ("caption: text")
        /// and answered; a dialog screen (PopupDialog) is first handed to onScreen, another dialog
        /// that is no message box to onForm, then closed if it is still open.</summary>
        public static List<string> Dialogs(Action action, DialogResult answer = DialogResult.OK, Action<SdiChildDoc> onScreen = null, Action<Form> onForm = null)
        {
            var shown = new List<string>();
            var handled = new HashSet<Form>();
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !handled.Contains(f)).ToList())
                    {
                        handled.Add(f);
                        var text = f.GetType().GetField("msgbox_text", Any) ?? f.GetType().GetField("fullText", Any);
                        shown.Add(f.Text + ": " + text?.GetValue(f));
                        if (f is PopupDialog && onScreen != null || text == null && onForm != null)
                        {
                            // acted on from the dialog's own loop, so that the timer answers the
                            // message boxes the screen shows meanwhile
                            Form popup = f;
                            popup.BeginInvoke((Action)(() =>
                            {
                                if (popup is PopupDialog && onScreen != null)
                                    onScreen(Get<SdiChildDoc>(popup, "popupDoc"));
                                else
                                    onForm(popup);
                                if (popup.Visible)
                                    popup.DialogResult = DialogResult.Cancel;
                            }));
                        }
                        else
                            f.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        public void Dispose()
        {
            Window.Dispose();
            Server.Dispose();
        }
    }
}
