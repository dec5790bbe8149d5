/*
 * Holds one announcement as plain get/set properties, plus a read-only type description worked out
 * from the type id. It also provides a List-based collection of announcements with no extra
 * members.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared
{
	public class Announcement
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
        private string announcement_type_desc;
        
        

		#region public Accessors

		public int ID
		{
			get { return id;}
			set {id = value;}
		}
		
		public int AnnouncementTypeID
		{
			get { return announcement_type_id;}
            set { announcement_type_id = value; }
        }

        public string AnnouncementTypeDesc
        {
            get 
            {
                // Type 1 gives "Static" and type 2 gives "Scrolling". Any other id, including 0 on
                // a new announcement, gives an empty string. There is no setter, so the text can
                // only change through AnnouncementTypeID.
                if (announcement_type_id == 1)
                    return "Static";
                else if (announcement_type_id == 2)
                    return "Scrolling";
                else
                    return "";
            }
        }
		public DateTime StartDate
		{
			get { return start_date;}
			set {start_date = value;}
		}

		public DateTime EndDate
		{
			get { return end_date;}
			set {end_date = value;}
		}

		public DateTime EntryDate
		{
			get { return entry_date;}
			set {entry_date = value;}
		}

		public DateTime ModifiedDate
		{
			get { return modified_date;}
			set {modified_date = value;}
		}

		public string AnnouncementText
		{
			get { return announcement_text;}
			set {announcement_text = value;}
		}
		
		public int EnteredBy
		{
			get { return entered_by;}
			set {entered_by = value;}
		}

		public int ModifiedBy
		{
			get { return modified_by;}
			set {modified_by = value;}
		}
        public int SiteID { get; set; }
        public AnnouncmentSiteDisplayType SiteDisplayType { get; set; }

        public string IconResouceName { get; set; }

		#endregion	
		
		/// <summary>
		/// Ids stay 0 and dates DateTime.MinValue until set, so AnnouncementTypeDesc is empty for a
		/// fresh object.
		/// </summary>
		public Announcement()
		{
		}
	}

    /// <summary>
    /// Plain List of announcements with no added behaviour.
    /// </summary>
    public class AnnouncementCollection : List<Announcement>
    {
        public AnnouncementCollection()
        { }
    }
}
