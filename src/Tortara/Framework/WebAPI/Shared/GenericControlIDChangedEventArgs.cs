/*
 * Event data that carries a control's old and new ID strings; the constructor sets them, but
 * public setters leave them writable afterwards.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Generic control id changed event.
    /// </summary>
    public class GenericControlIDChangedEventArgs : EventArgs
    {
        public GenericControlIDChangedEventArgs(string oldID, string newID)
        {
            OldID = oldID;
            NewID = newID;
        }

        public string OldID { get; set; }
        public string NewID { get; set; }
    }
}
