/*
 * Detects user inactivity in the current Windows session. A WinForms timer polls the last-input
 * tick count from Windows, and once idle time exceeds the threshold it raises OnInactive and then
 * stops. StartMonitoring arms the timer, and Reset restarts it after an event has fired.
 */
using System;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Tortara.Framework.ExceptionManagement;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// The ClientActivityMonitor class is used to check if a users activity has ceased. 
    /// </summary>
    public class ClientActivityMonitor
    {
        private const string CLASS_NAME = "ClientActivityMonitor";

        /// <summary>
        /// Windows fills the struct with the tick count of the last keyboard or mouse input in the
        /// session.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern Boolean GetLastInputInfo(ref LASTINPUTINFO plii);

        public event InactiveHandler OnInactive;

        public delegate void InactiveHandler(object sender, EventArgs e);

        private Timer _timer = new Timer();

        private LASTINPUTINFO _lastInfo;

        /// <summary>
        /// The same number is the idle limit in seconds in the tick check and the timer interval in
        /// milliseconds in StartMonitoring. For example, 600 means more than 600 s idle, checked
        /// every 0.6 s.
        /// </summary>
        private int _inactiveThreshold;

        /// <summary>
        /// Blocks the event while true. Nothing in this class sets it to true; StartMonitoring and
        /// Reset clear it.
        /// </summary>
        private bool _alreadyInactive;

        private struct LASTINPUTINFO
        {
            public uint cbSize;
            public uint dwTime;
        }

        public bool AlreadyInactive
        {
            get { return _alreadyInactive; }
            set { _alreadyInactive = value; }
        }

        public int InactiveThreshold
        {
            get { return _inactiveThreshold; }
            set { _inactiveThreshold = value; }
        }

        public ClientActivityMonitor(int inactiveThresholdTime)
        {
            InactiveThreshold = inactiveThresholdTime;
        }

        private void _timer_Tick(object sender, EventArgs e)
        {
            const string CLASS_METHOD = "_timer_Tick";

            try
            {
                // The size field has to be set before the call, or Windows will not fill the
                // struct.
                _lastInfo.cbSize = (uint)Marshal.SizeOf(_lastInfo);
                GetLastInputInfo(ref _lastInfo);
                // dwTime is the tick count of the last input in milliseconds, so curTime is idle
                // time in seconds. Environment.TickCount wraps after about 24.9 days, so both
                // values are taken as unsigned and the difference stays correct across the wrap.
                long curTime =  unchecked((uint)Environment.TickCount - _lastInfo.dwTime) / 1000;
                if (curTime > InactiveThreshold && AlreadyInactive == false)
                {
                    // With no subscriber, the timer keeps running and the check repeats on every
                    // tick. With a subscriber, the timer stops after the event, so it fires only
                    // once until Reset is called.
                    if (OnInactive != null)
                    {
                        OnInactive(this, new EventArgs());
                        _timer.Stop();
                    }
                }
            }
            catch (TortaraException ne)
            {
                // Errors are shown here rather than thrown, because a tick handler has no caller
                // to catch them.
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                Error.Show(ne);
            }
            catch (SqlException sql)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, sql));
            }
            catch (Exception ex)
            {
                Error.Show(new TortaraException("", CLASS_NAME, CLASS_METHOD, ex));
            }
        }

        /// <summary>
        /// Thie method starts the timer.
        /// </summary>
        public void StartMonitoring()
        {
            const string CLASS_METHOD = "StartMonitoring";

            try
            {
                AlreadyInactive = false;
                _timer.Interval = InactiveThreshold;
                // Each call adds another Tick handler, so calling StartMonitoring twice runs the
                // check twice per tick.
                _timer.Tick += new EventHandler(_timer_Tick);
                _timer.Start();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }
        }

        /// <summary>
        /// Resets the AlreadyInactive flag so the OnInactive event will be triggered when the timer ticks.
        /// </summary>
        public void Reset()
        {
            const string CLASS_METHOD = "Reset";

            try
            {
                AlreadyInactive = false;
                // Restarts the existing timer without adding a handler, so it depends on
                // StartMonitoring having run first.
                _timer.Start();
            }
            catch (TortaraException ne)
            {
                ne.CallStack.Push(CLASS_NAME, CLASS_METHOD);
                throw ne;
            }
            catch (SqlException sql)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, sql);
            }
            catch (Exception ex)
            {
                throw new TortaraException("", CLASS_NAME, CLASS_METHOD, ex);
            }
        }
    }
}
