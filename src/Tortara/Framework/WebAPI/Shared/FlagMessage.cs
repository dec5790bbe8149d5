using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared
{
    // This class holds a single Flag or Scheduler message
    public class FlagMessage : System.ICloneable
    {
        public int ID { get; set; }

        public FlagMessage() { }

        #region Properties

        private string _phoneExtension;

        public string PhoneExtension
        {
            get { return this._phoneExtension; }
            set { this._phoneExtension = value; }
        }

        public string EnteredByWithStaffExtension
        {
            // Reads FlagedByWithTime, so it shows only the name whenever FlagStartDate is null.
            get { return FlagedByWithTime + Environment.NewLine + "Ext: " + this.PhoneExtension; }
        }

        private int _patientId;

        public int PatientId
        {
            get { return this._patientId; }
            set { this._patientId = value; }
        }

        private string _patientDisplayId = null;

        public string PatientDisplayId
        {
            get { return this._patientDisplayId; }
            set { this._patientDisplayId = value; }
        }

        private int _severity;

        public int Severity
        {
            get { return this._severity; }
            set { this._severity = value; }
        }

        private int _enteredById;

        public int EnteredById
        {
            get { return this._enteredById; }
            set { this._enteredById = value; }
        }

        private string _enteredByDisplayId = null;

        public string EnteredByDisplayId
        {
            get { return this._enteredByDisplayId; }
            set { this._enteredByDisplayId = value; }
        }

        private string _enteredByFullName = null;

        public string EnteredByFullName
        {
            get { return this._enteredByFullName; }
            set { this._enteredByFullName = value; }
        }

        private int _flagType;

        public int FlagType
        {
            get { return this._flagType; }
            set { this._flagType = value; }
        }

        private string _flagNotes = null;

        public string FlagNotes
        {
            get { return this._flagNotes; }
            set { this._flagNotes = value; }
        }

        private CommonEnumerators.FlagMessagesType _flagMessageType;

        public CommonEnumerators.FlagMessagesType FlagMessageType
        {
            get { return this._flagMessageType; }
            set { this._flagMessageType = value; }
        }

        private DateTime _flagDate = DateTime.MinValue;

        public DateTime FlagDate
        {
            get { return this._flagDate; }
            set { this._flagDate = value; }
        }

        private int _displaySequence;

        public int DisplaySequence
        {
            get { return this._displaySequence; }
            set { this._displaySequence = value; }
        }

        private int _schedulerFlagKey;

        public int SchedulerFlagKey
        {
            get { return this._schedulerFlagKey; }
            set { this._schedulerFlagKey = value; }
        }

        private bool _hasMultipleAttendees = false;

        public bool HasMultipleAttendees
        {
            get { return this._hasMultipleAttendees; }
            set { this._hasMultipleAttendees = value; }
        }

        private string _key = null;

        public string key
        {
            // Same composition as Flag.key, with null FlagNotes adding nothing; it changes
            // whenever CreatedDate or FlagNotes change.
            get { return this._key = this.PatientId.ToString() + "-" + this.CreatedDate.ToString() + this.FlagNotes; }
            set { this._key = value; }
        }

        private DateTime _createdDate = DateTime.MinValue;

        public DateTime CreatedDate
        {
            get { return this._createdDate; }
            set { this._createdDate = value; }
        }

        private bool _isSystem = false;

        public bool isSystem
        {
            get { return this._isSystem; }
            set { this._isSystem = value; }
        }

        private string flagStartDate = null;

        public string FlagStartDate
        {
            get { return this.flagStartDate; }
            set { this.flagStartDate = value; }
        }

        private string flagedByWithTime;

        /// <summary>
        /// FlagStartDate is text and starts null; a null value shows only the name, and a non-empty
        /// value that is not a date makes Convert throw. Parsing uses the current culture, matching
        /// the ToShortDateString text written by the Add overloads.
        /// </summary>
        public string FlagedByWithTime
        {
            get
            {
                if (!string.IsNullOrWhiteSpace(this.FlagStartDate))
                    return EnteredByFullName + " " + Convert.ToDateTime(this.FlagStartDate).ToShortDateString();
                else
                    return EnteredByFullName;
            }
        }
        #endregion Properties

        #region Interface Implementations
        /// <summary>
        /// Copies ID, EnteredByFullName, CreatedDate, isSystem, FlagStartDate and
        /// PhoneExtension too, so a clone's key and FlagedByWithTime match the source.
        /// </summary>
        public object Clone()
        {
            return new FlagMessage()
            {
                DisplaySequence = this.DisplaySequence,
                EnteredByDisplayId = this.EnteredByDisplayId,
                EnteredById = this.EnteredById,
                FlagDate = this.FlagDate,
                FlagMessageType = this.FlagMessageType,
                FlagNotes = this.FlagNotes,
                FlagType = this.FlagType,
                HasMultipleAttendees = this.HasMultipleAttendees,
                PatientDisplayId = this.PatientDisplayId,
                PatientId = this.PatientId,
                SchedulerFlagKey = this.SchedulerFlagKey,
                Severity = this.Severity,
                ID = this.ID,
                EnteredByFullName = this.EnteredByFullName,
                CreatedDate = this.CreatedDate,
                isSystem = this.isSystem,
                FlagStartDate = this.FlagStartDate,
                PhoneExtension = this.PhoneExtension
            };
        }
        #endregion Interface Implementations
    }

    /// <summary>
    /// This collection represents information pertaining to a Patients Flags. This combines both scheduler and flag messages, and provides
    /// utility methods to deal with maintaining correct display information.
    /// </summary>
    public class FlagMessageCollection : List<FlagMessage>
    {
        #region Constants

        private string CLASS_NAME = "FlagMessageCollection";

        #endregion Constants

        #region Constructors and Destructors
        public FlagMessageCollection()
        { }

        public FlagMessageCollection(IEnumerable<FlagMessage> messages)
            : base(messages)
        {
        }
        #endregion Constructors and Destructors

        #region Methods

        #region Private Documentation
        /// <summary>
        /// Overloaded Version of Add - Takes in the new Flag and appends it to the collection.
        /// </summary>
        /// <param name="pFlag">The Flag to add to the current collection.</param>
        #endregion Private Documentation
        public virtual void Add(Flag pFlag)
        {
            try
            {
                FlagMessage fMsgInfo = new FlagMessage();
                fMsgInfo.PatientId = pFlag.PatientId;
                fMsgInfo.Severity = pFlag.SeverityType;
                fMsgInfo.EnteredById = pFlag.ModifiedBy;
                fMsgInfo.FlagType = pFlag.FlagType;
                fMsgInfo.FlagNotes = pFlag.Notes;
                fMsgInfo.FlagMessageType = CommonEnumerators.FlagMessagesType.enuRegularFlag;
                fMsgInfo.FlagDate = pFlag.CreatedDate;
                fMsgInfo.DisplaySequence = pFlag.DisplaySequence;
                fMsgInfo.SchedulerFlagKey = pFlag.FlagId;
                fMsgInfo.EnteredByDisplayId = pFlag.ModifiedByDisplayId;
                fMsgInfo.HasMultipleAttendees = false;
                fMsgInfo.isSystem = pFlag.System;
                fMsgInfo.EnteredByFullName = pFlag.ModifiedByFullName;
                fMsgInfo.CreatedDate = pFlag.CreatedDate;
                // Stored as short-date text in the current culture; a Flag whose start date was
                // never set yields DateTime.MinValue text.
                fMsgInfo.FlagStartDate = pFlag.FlagStartDate.ToShortDateString();
                fMsgInfo.ID = pFlag.FlagId;
                // Resolves to the List<FlagMessage> Add because the argument type is FlagMessage,
                // not a recursive call.
                this.Add(fMsgInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// when adding and old format scheduler flag the ID Should be the EventInstanceID
        /// </summary>
        /// <param name="pSchedEventItemInfo">The scheduled event to add to the current collection.</param>
        public virtual void Add(Scheduler.SchedEventItemInfo pSchedEventItemInfo)
        {
            try
            {
                FlagMessage fMsgInfo = new FlagMessage();
                fMsgInfo.EnteredByDisplayId = pSchedEventItemInfo.AssignedByName;
                fMsgInfo.PatientId = pSchedEventItemInfo.EventItemQueueId;
                fMsgInfo.Severity = pSchedEventItemInfo.ReminderSeverityId;
                fMsgInfo.EnteredById = pSchedEventItemInfo.AssignedById;
                fMsgInfo.FlagType = 0;
                fMsgInfo.FlagNotes = pSchedEventItemInfo.SubstitutedCommentText;
                fMsgInfo.FlagMessageType = CommonEnumerators.FlagMessagesType.enuSchedulerFlag;
                fMsgInfo.FlagDate = pSchedEventItemInfo.StartDueDateTime;
                fMsgInfo.DisplaySequence = pSchedEventItemInfo.DisplaySequence;
                fMsgInfo.SchedulerFlagKey = pSchedEventItemInfo.EventItemQueueId;
                fMsgInfo.HasMultipleAttendees = pSchedEventItemInfo.HasMultipleAttendees;
                fMsgInfo.EnteredByFullName = pSchedEventItemInfo.AssignedByName;
                fMsgInfo.FlagStartDate = pSchedEventItemInfo.StartDueDateTime.ToShortDateString();
                fMsgInfo.ID = pSchedEventItemInfo.EventInstanceId;
                // add the new message info object to the collection
                this.Add(fMsgInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Private Documentation

        /// <summary>
        /// Overloaded Version of Delete - Takes in the flag to remove and wipes it from the collection.
        /// </summary>
        /// <param name="pFlag">The Flag to remove from the collection.</param>
        #endregion Private Documentation
        public virtual void Delete(Flag pFlag)
        {
            try
            {
                // Entries are matched on ID, which Add sets to the FlagId. SingleOrDefault throws if more
                // than one entry matches. When nothing matches, Remove(null) just returns false.
                FlagMessage fMsgInfo = this.Where(i => i.FlagType == pFlag.FlagType && i.ID == pFlag.FlagId).SingleOrDefault();
                this.Remove(fMsgInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Private Documentation
        /// <summary>
        /// Overloaded Version of Delete - Takes in the scheduled event to remove and wipes it from the collection.
        /// </summary>
        /// <param name="pSchedEventItemInfo">The Old Schedule Event to remove from the collection.</param>
        #endregion Private Documentation
        public virtual void Delete(Scheduler.SchedEventItemInfo pSchedEventItemInfo)
        {
            try
            {
                // Same ID match and SingleOrDefault behaviour as Delete(Flag), filtered to
                // FlagType 0 entries.
                FlagMessage fMsgInfo = this.Where(i => i.FlagType == 0 && i.ID == pSchedEventItemInfo.EventInstanceId).SingleOrDefault();
                this.Remove(fMsgInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Private Documentation
        /// <summary>
        /// Sorts the messages in the collection based on Severity & modified date - first by all messages of a given severity, then passes the list down this sorting that occurs stores the info
        /// </summary>
        #endregion Private Documentation
        public virtual void SortNewestToOldest()
        {
            IDictionary<int, IList<FlagMessage>> newSort = null;
            int displaySequence = 0;

            if (this.Count > 0)
            {
                newSort = new Dictionary<int, IList<FlagMessage>>(this.Count);

                foreach (int severity in this.Select(f => f.Severity).Distinct())
                    newSort.Add(severity, this.Where(sFlag => sFlag.Severity.Equals(severity)).ToList());

                // Clearing is safe here because every message already sits in a group of newSort.
                this.Clear();

                foreach (KeyValuePair<int, IList<FlagMessage>> sm in newSort.OrderBy(sm => sm.Key))
                {
                    foreach (FlagMessage sFlagM in sm.Value.OrderByDescending(m => m.FlagDate))
                    {
                        sFlagM.DisplaySequence = displaySequence;
                        this.Add(sFlagM);
                        displaySequence++;
                    }
                }
            }
        }
        #endregion Methods
    }
}
