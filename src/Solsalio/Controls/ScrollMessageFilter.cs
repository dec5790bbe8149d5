/*
 * Sends mouse wheel messages to the control under the cursor instead of the focused one, once it
 * is added as an application message filter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Solsalio.Controls
{
    public class ScrollMessageFilter : IMessageFilter
    {

        [DllImport("user32.dll")]
        static extern IntPtr WindowFromPoint(Point pt);
        [DllImport("user32.dll")]
        static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == 0x20a)
            {
                // WM_MOUSEWHEEL, find the control at screen position m.LParam
                var pos = new Point(unchecked((short)m.LParam.ToInt64()), unchecked((short)(m.LParam.ToInt64() >> 16)));
                IntPtr hWnd = WindowFromPoint(pos);
                // Forwards the message only when the window under the cursor is a different
                // control of this application; returning true then stops the original message from
                // reaching the focused control.
                if (hWnd != IntPtr.Zero && hWnd != m.HWnd && Control.FromHandle(hWnd) != null)
                {
                    SendMessage(hWnd, m.Msg, m.WParam, m.LParam);
                    return true;
                }
            }
            return false;
        }
    }
}
