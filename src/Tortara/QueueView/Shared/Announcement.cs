/*
 * Holds one announcement record and a list type for sets of them, as returned by
 * IQueueViewDataService.GetCurrentAnnouncements. Most properties keep a private backing field, and
 * their setters store the value and then call OnPropertyChanged, which raises PropertyChanged
 * named after the calling property so data-bound views can refresh. SiteID and SiteDisplayType are
 * auto-properties and raise nothing when set. No setter validates or compares values, so any date
 * range or text is accepted as given.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Tortara.QueueView.Shared
{
    /// <summary>
    /// Values start at 1, so a new Announcement's SiteDisplayType is 0, the enum default, which
    /// matches neither named value until it is set.
    /// </summary>
    public enum AnnouncmentSiteDisplayType
    {
        enuAllSites = 1,
        enuSpecificSite = 2
    }

    public class Announcement : INotifyPropertyChanged
    {
        private int id;
        private int announcement_type_id;
        private DateTime start_date;
        private DateTime end_date;
        private string announcement_text;
        private DateTime entry_date;
        private DateTime modified_date;
        private int entered_by;
        private int modified_by;
        private string icon_name;
        /// <summary>
        /// Unlike the properties below, these two auto-properties raise no PropertyChanged, so a
        /// bound view is not told when they change.
        /// </summary>
        public int SiteID { get; set; }
        public AnnouncmentSiteDisplayType SiteDisplayType { get; set; }
		public Announcement()
        { }

        public string IconName
        {
            get { return icon_name; }
            set
            {
                icon_name = value;
                OnPropertyChanged();
            }
        }

        public int ID
        {
            get { return id; }
            set
            {
                id = value;
                OnPropertyChanged();
            }
        }

        public int AnnouncementTypeID
        {
            get { return announcement_type_id; }
            set
            {
                announcement_type_id = value;
                OnPropertyChanged();
            }
        }

        public DateTime StartDate
        {
            get { return start_date; }
            set
            {
                start_date = value;
                OnPropertyChanged();
            }
        }

        public DateTime EndDate
        {
            get { return end_date; }
            set
            {
                end_date = value;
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

        public string AnnouncementText
        {
            get { return announcement_text; }
            set
            {
                announcement_text = value;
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

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills caller with the name of the member that calls this. For example,
        /// setting IconName raises PropertyChanged with "IconName". With no subscribers the event
        /// is null and nothing is raised.
        /// </summary>
        private void OnPropertyChanged([CallerMemberName]string caller = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged.Invoke(this, new PropertyChangedEventArgs(caller));
            }
        }
    }
    public class AnnouncementCollection : System.Collections.Generic.List<Announcement>
    {
        public AnnouncementCollection()
        { }
    }
}
