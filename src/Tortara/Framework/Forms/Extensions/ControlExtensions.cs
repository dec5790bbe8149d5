/*
 * Removes every handler attached to a control's Click event by reading its non-public Events list
 * through reflection and deleting the entry stored under the Click key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace Tortara.Framework.Forms.Extensions
{
    public static class ControlExtensions
    {
        public static void RemoveClickEvent<T>(this T control) where T : Control
        {
            if (control == null)
                throw new ArgumentNullException("control");

            // get the Click event field (.NET's name, else Mono's)
            FieldInfo eventClick = typeof(Control).GetField("EventClick", BindingFlags.NonPublic | BindingFlags.Static)
                ?? typeof(Control).GetField("ClickEvent", BindingFlags.NonPublic | BindingFlags.Static);

            // get the event list
            EventHandlerList ev_ls = (EventHandlerList)typeof(T).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(control, null);

            // The key is a static field, so GetValue ignores the control; removing the stored
            // delegate clears all its handlers at once.
            ev_ls.RemoveHandler(eventClick.GetValue(control), ev_ls[eventClick.GetValue(control)]);
        }
    }
}
