using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Solsalio.Tests
{
    /// <summary>
    /// Test-only helpers of the scheduling, notes, plans and groups tests: a screen's fields and
    /// handlers by name, the menu leaf of a name, and a modal dialog answered while the screen waits on it.
    /// </summary>
    internal static class Part041Forms
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static ToolStripMenuItem Leaf(this Part041MainWindow window, string name)
        {
            return window.MenuLeaves().Single(l => l.AccessibleName == name);
        }

        public static T Get<T>(object target, string field)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, Any | BindingFlags.DeclaredOnly);
                if (f != null)
                    return (T)f.GetValue(target);
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }

        /// <summary>Runs a method of the screen (a click handler gets the screen and empty event arguments).</summary>
        public static object Call(object target, string method, params object[] arguments)
        {
            MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == method && x.GetParameters().Length == arguments.Length);
            try
            {
                return m.Invoke(target, arguments);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        /// <summary>
        /// Enters a value in a control as a user would: the property set, then written to the data the
        /// control is bound to, as leaving the control does.
        /// </summary>
        public static void Enter(Control control, string property, object value)
        {
            control.GetType().GetProperty(property).SetValue(control, value);
            foreach (Binding binding in control.DataBindings.Cast<Binding>().Where(b => b.PropertyName == property))
                binding.WriteValue();
        }

        /// <summary>The first control of a type on a form or under a control.</summary>
        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T found)
                    return found;
                T below = Find<T>(c);
                if (below != null)
                    return below;
            }
            return null;
        }

        /// <summary>
        /// Answers the next modal dialog that holds a control (or is a form) of type T: the action runs
        /// on it once it shows; a dialog the action left open without a result is cancelled. Errors of the
        /// action are kept and thrown by Check.
        /// </summary>
        public static Answer When<T>(Action<T> act) where T : Control
        {
            var answer = new Answer();
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !seen.Contains(f)).ToList())
                {
                    T target = f as T ?? Find<T>(f);
                    if (target == null)
                        continue;
                    timer.Stop();
                    try
                    {
                        act(target);
                    }
                    catch (Exception x)
                    {
                        answer.Error = x;
                    }
                    if (f.Visible && f.DialogResult == DialogResult.None)
                        f.DialogResult = DialogResult.Cancel;
                    answer.Done = true;
                    return;
                }
            };
            timer.Start();
            answer.Timer = timer;
            return answer;
        }

        /// <summary>
        /// Closes every error or message box while a test runs (they are modal and would hold it; made
        /// before the main window, it closes those its setup shows)
        /// and keeps their captions and texts, until disposed.
        /// </summary>
        public static MessageList Messages()
        {
            var texts = new MessageList();
            texts.Timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Visible && (f.GetType().Name == "ErrorDisplay" || f.GetType().Name == "MessageBoxForm")).ToList())
                {
                    // an error's full text; a message box's caption and text (Mono's message box draws its text)
                    FieldInfo full = f.GetType().GetField("fullText", Any) ?? f.GetType().GetField("msgbox_text", Any);
                    texts.Add(f.Text + ": " + Convert.ToString(full?.GetValue(f)));
                    f.DialogResult = DialogResult.Cancel;
                    f.Close();
                }
            };
            texts.Timer.Start();
            return texts;
        }

        public sealed class MessageList : List<string>, IDisposable
        {
            public readonly Timer Timer = new Timer { Interval = 150 };

            /// <summary>Fails with the texts shown, if any.</summary>
            public void None()
            {
                Xunit.Assert.True(Count == 0, string.Join("\n", this));
            }

            public void Dispose()
            {
                Timer.Stop();
            }
        }

        public sealed class Answer
        {
            public Timer Timer;
            public bool Done;
            public Exception Error;

            /// <summary>Stops waiting; throws what the action threw, or fails when no dialog came.</summary>
            public void Check()
            {
                Timer.Stop();
                if (Error != null)
                    throw Error;
                if (!Done)
                    throw new InvalidOperationException("no dialog of the kind was shown");
            }
        }
    }
}
