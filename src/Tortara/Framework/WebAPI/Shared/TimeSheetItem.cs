using System;
using System.ComponentModel;
using Tortara.Framework.WebAPI.Shared.Extensions;

namespace Tortara.Framework.WebAPI.Shared
{ 
    /// <summary>
    /// Stores a timesheet entry's duration once, as MinutesWorked, and shows it split into Hours
    /// and Minutes. Through explicit IEditableObject members, it snapshots itself into _backupData
    /// on BeginEdit, restores the snapshot on CancelEdit and drops it on EndEdit. The inTxn flag
    /// ties these three calls together. TimeSheetItemCollection is a BindingList of these items.
    /// </summary>
    public class TimeSheetItem : IEditableObject
    {
        #region "Property Definitions"
        public int ID { get; set; }
        public string Comment { get; set; }
        public int UserID { get; set; }
        public DateTime? EntryDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
        public int ModifiedBy { get; set; }
        public int ChangeCounter { get; set; }
        public int MinutesWorked { get; set; }
        public DateTime? WorkDate { get; set; }
        public int SiteID { get; set; }
        public bool Deleted { get; set; }
        public string SiteDescription { get; set; }
        public int Hours
        {
            get
            {
                // Integer division: 135 minutes gives Hours 2, and Minutes gives 15. A negative
                // total keeps its sign, so -75 gives -1 and -15.
                return MinutesWorked / 60;
            }
            set
            {
                // Keeps the current minutes. With 135 stored, setting Hours to 3 gives 3*60+15 =
                // 195.
                MinutesWorked = (value * 60) + Minutes;
            }
        }
        public int Minutes
        {
            get
            {
                return MinutesWorked % 60;
            }
            set
            {
                // Keeps the current hours and does not normalize value. With 135 stored, setting
                // Minutes to 90 gives 2*60+90 = 210, which then reads back as Hours 3 and Minutes
                // 30.
                MinutesWorked = (Hours * 60) + value;
            }
        }
        #endregion
        #region "IEditableObject"
        private TimeSheetItem _backupData;
        private bool inTxn;
        public TimeSheetItem()
        {
        }
        /// <summary>
        /// Copies the stored fields, including MinutesWorked, from which Hours and Minutes derive.
        /// SiteDescription is not copied, so an edit snapshot never holds it and CancelEdit leaves
        /// it as edited.
        /// </summary>
        public TimeSheetItem(TimeSheetItem toCopy)
        {
            ChangeCounter = toCopy.ChangeCounter;
            Comment = toCopy.Comment;
            Deleted = toCopy.Deleted;
            EntryDate = toCopy.EntryDate;
            MinutesWorked = toCopy.MinutesWorked;
            ID = toCopy.ID;
            ModifiedBy = toCopy.ModifiedBy;
            ModifiedDate = toCopy.ModifiedDate;
            SiteID = toCopy.SiteID;
            UserID = toCopy.UserID;
            WorkDate = toCopy.WorkDate;
        }
        void IEditableObject.BeginEdit()
        {
            // Only the first BeginEdit of an open edit takes a snapshot. Repeated calls keep the
            // original, so a later cancel returns to the state at that first call.
            if (!inTxn)
            {
                this._backupData = new TimeSheetItem(this);
                inTxn = true;
            }
        }
        void IEditableObject.CancelEdit()
        {
            // Without an open edit this does nothing. Otherwise it copies the snapshot back field
            // by field and closes the edit.
            if (inTxn)
            {
                this.ChangeCounter = _backupData.ChangeCounter;
                this.Comment = _backupData.Comment;
                this.Deleted = _backupData.Deleted;
                this.EntryDate = _backupData.EntryDate;
                this.MinutesWorked = _backupData.MinutesWorked;
                this.ID = _backupData.ID;
                this.ModifiedBy = _backupData.ModifiedBy;
                this.ModifiedDate = _backupData.ModifiedDate;
                this.SiteID = _backupData.SiteID;
                this.UserID = _backupData.UserID;
                this.WorkDate = _backupData.WorkDate;
                this.inTxn = false;
            }
        }
        void IEditableObject.EndEdit()
        {
            if (inTxn)
            {
                // The edited values stay. The snapshot is replaced by a blank item and the edit is
                // closed, so a following CancelEdit does nothing.
                this._backupData = new TimeSheetItem();
                inTxn = false;
            }
        }
        #endregion
    }
    public class TimeSheetItemCollection : BindingList<TimeSheetItem>
    {
        public TimeSheetItemCollection()
        {
        }
    }
}
