/*
 * Describes one service window and the workstation tied to it, plus a list type for sets of them
 * as returned by GetCurrentWindows. Most setters store the value and raise PropertyChanged named
 * by CallerMemberName. WindowID and WindowDesc only store the value, so bound views are not told
 * when they change.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Tortara.QueueView.Shared
{

    public class WindowDefinition : INotifyPropertyChanged
    {
        private int window_id;
        private string window_desc;
        private string workstation_name;
        private DateTime entry_date;
        private DateTime modified_date;
        private int entered_by;
        private int modified_by;
        /// <summary>
        /// Defaults to false, so a new WindowDefinition is inactive until Active is set.
        /// </summary>
        private bool active;

        public int WindowID
        {
            get { return window_id; }
            set { window_id = value; }
        }

        public string WindowDesc
        {
            get { return window_desc; }
            set { window_desc = value; }
        }

        public string WorkstationName
        {
            get { return workstation_name; }
            set
            {
                workstation_name = value;
                OnPropertyChanged();
            }
        }

        public DateTime EntryDate
        {
            get { return entry_date; }
            set
            {
                entry_date = value;
                OnPropertyChanged();
            }
        }

        public DateTime ModifiedDate
        {
            get { return modified_date; }
            set
            {
                modified_date = value;
                OnPropertyChanged();
            }
        }

        public int EnteredBy
        {
            get { return entered_by; }
            set
            {
                entered_by = value;
                OnPropertyChanged();
            }
        }

        public int ModifiedBy
        {
            get { return modified_by; }
            set
            {
                modified_by = value;
                OnPropertyChanged();
            }
        }

        public bool Active
        {
            get { return active; }
            set
            {
                active = value;
                OnPropertyChanged();
            }
        }

        public WindowDefinition()
        { }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// With no subscribers PropertyChanged is null and nothing is raised. Otherwise handlers
        /// receive the calling property's name, e.g. "Active".
        /// </summary>
        private void OnPropertyChanged([CallerMemberName]string caller = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(caller));
            }
        }
    }
    /// <summary>
    /// Plain List subclass with no added members; adding or removing windows raises no events.
    /// </summary>
    public class WindowDefinitionCollection : System.Collections.Generic.List<WindowDefinition>
    {
        public WindowDefinitionCollection()
        { }
    }
}
