/*
 * Event data carrying one status text, set through the constructor or assigned later through the
 * Status property.
 */
using DPFP.Capture;
using System;

namespace Tortara.Framework.Biometrics
{
    public class StatusChangedEventArgs : EventArgs
    {
        public string Status
        {
            get;
            set;
        }

        public StatusChangedEventArgs()
        { }

        public StatusChangedEventArgs(string status)
        {
            Status = status;
        }
    }
}
