using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared
{
    /// <summary>
    /// Patient flag record. The parameterless constructor leaves strings null and dates at
    /// DateTime.MinValue.
    /// </summary>
    public class Flag : ICloneable
    {
        #region Variables

        private int _id;
        private int _patientId;
        private int _severityType;
        private string _severityDescription;
        private int _modifiedBy;
        private DateTime _createdDate;
        private DateTime _modifiedDate;
        private DateTime _dueDate;
        private DateTime _expirationDate;
        private int _interval;
        private int _flagType;
        private string _flagTypeDescription;
        private string _notes;
        private bool _deleted;
        private bool _system;
        private string _modifiedByDisplayId;
        private string _modifiedByFullName;
        private int _changeCounter;
        private bool _isTemporary;
        private string _key;
        private DateTime flagStartDate;

        #endregion Variables

        #region Constructors & Destructors

        public Flag() { }

        #region Private Documentation

        /// <summary>
        /// Constructor - Version 1
        /// </summary>
        /// <param name="piFlagId">The value for FlagId</param>
        /// <param name="piPatientId">The value for PatientId</param>
        /// <param name="piSeverityType">The value for SeverityType</param>
        /// <param name="psSeverityDescription">The value for SeverityDescription</param>
        /// <param name="piModifiedBy">The value for ModifiedBy</param>
        /// <param name="pCreatedDate">The value for CreatedDate</param>
        /// <param name="pModifiedDate">The value for ModifiedDate</param>
        /// <param name="pDueDate">The value for DueDate</param>
        /// <param name="pExpirationDate">The value for ExpirationDate</param>
        /// <param name="piInterval">The value for Interval</param>
        /// <param name="piFlagType">The value for FlagType</param>
        /// <param name="psFlagTypeDescription">The value for FlagTypeDescription</param>
        /// <param name="psNotes">The value for Notes</param>
        /// <param name="pbDeleted">The value for Deleted</param>
        /// <param name="pbSystem">The value for System</param>
        /// <param name="psModifiedByDisplayId">The value for ModifiedByDisplayId</param>
        /// <param name="piChangeCounter">The value for ChangeCounter</param>
        #endregion Private Documentation
        public Flag(int piFlagId, int piPatientId, int piSeverityType, string psSeverityDescription, int piModifiedBy, DateTime pCreatedDate, DateTime pModifiedDate,
            DateTime pDueDate, DateTime pExpirationDate, int piInterval, int piFlagType, string psFlagTypeDescription, string psNotes, bool pbDeleted,
            bool pbSystem, string psModifiedByDisplayId, int piChangeCounter)
        {
            // assign all of the provided values
            this.FlagId = piFlagId;
            this.PatientId = piPatientId;
            this.SeverityType = piSeverityType;
            this.SeverityDescription = psSeverityDescription;
            this.ModifiedBy = piModifiedBy;
            this.ModifiedDate = pModifiedDate;
            this.DueDate = pDueDate;
            this.ExpirationDate = pExpirationDate;
            this.Interval = piInterval;
            this.FlagType = piFlagType;
            this.FlagTypeDescription = psFlagTypeDescription;
            this.Notes = psNotes;
            this.Deleted = pbDeleted;
            this.System = pbSystem;
            this.ModifiedByDisplayId = psModifiedByDisplayId;
            this.ChangeCounter = piChangeCounter;
            // Both constructors leave DisplaySequence, isTemporary and FlagStartDate at their
            // defaults.
            CreatedDate = pCreatedDate;
        }

        #region Private Documentation

        /// <summary>
        /// Constructor - Version 2
        /// </summary>
        /// <param name="piFlagId">The value for FlagId</param>
        /// <param name="piPatientId">The value for PatientId</param>
        /// <param name="piSeverityType">The value for SeverityType</param>
        /// <param name="psSeverityDescription">The value for SeverityDescription</param>
        /// <param name="piModifiedBy">The value for ModifiedBy</param>
        /// <param name="pCreatedDate">The value for CreatedDate</param>
        /// <param name="pModifiedDate">The value for ModifiedDate</param>
        /// <param name="pDueDate">The value for DueDate</param>
        /// <param name="pExpirationDate">The value for ExpirationDate</param>
        /// <param name="piInterval">The value for Interval</param>
        /// <param name="piFlagType">The value for FlagType</param>
        /// <param name="psFlagTypeDescription">The value for FlagTypeDescription</param>
        /// <param name="psNotes">The value for Notes</param>
        /// <param name="pbDeleted">The value for Deleted</param>
        /// <param name="pbSystem">The value for System</param>
        /// <param name="psModifiedByDisplayId">The value for ModifiedByDisplayId</param>
        /// <param name="psModifiedByName">The value for ModifiedByName</param>
        /// <param name="piChangeCounter">The value for ChangeCounter</param>
        #endregion Private Documentation
        public Flag(int piFlagId, int piPatientId, int piSeverityType, string psSeverityDescription, int piModifiedBy, DateTime pCreatedDate, DateTime pModifiedDate,
            DateTime pDueDate, DateTime pExpirationDate, int piInterval, int piFlagType, string psFlagTypeDescription, string psNotes, bool pbDeleted,
            bool pbSystem, string psModifiedByDisplayId, string psModifiedByName, int piChangeCounter)
        {
            // assign all of the provided values
            this.FlagId = piFlagId;
            this.PatientId = piPatientId;
            this.SeverityType = piSeverityType;
            this.SeverityDescription = psSeverityDescription;
            this.ModifiedBy = piModifiedBy;
            this.ModifiedDate = pModifiedDate;
            this.DueDate = pDueDate;
            this.ExpirationDate = pExpirationDate;
            this.Interval = piInterval;
            this.FlagType = piFlagType;
            this.FlagTypeDescription = psFlagTypeDescription;
            this.Notes = psNotes;
            this.Deleted = pbDeleted;
            this.System = pbSystem;
            this.ModifiedByDisplayId = psModifiedByDisplayId;
            this.ChangeCounter = piChangeCounter;
            this.ModifiedByFullName = psModifiedByName;
            CreatedDate = pCreatedDate;

        }
        #endregion Constructors & Destructors

        #region Properties

        /// <summary>
        /// Gets/sets the FlagId value
        /// </summary>
        public int FlagId
        {
            get { return this._id; }
            set { this._id = value; }
        }

        /// <summary>
        /// Gets/sets the PatientId value
        /// </summary>
        public int PatientId
        {
            get { return this._patientId; }
            set { this._patientId = value; }
        }

        /// <summary>
        /// Gets/sets the SeverityType value
        /// </summary>
        public int SeverityType
        {
            get { return this._severityType; }
            set { this._severityType = value; }
        }

        /// <summary>
        /// Gets/sets the SeverityDescription value
        /// </summary>
        public string SeverityDescription
        {
            get { return this._severityDescription; }
            set { this._severityDescription = value; }
        }

        /// <summary>
        /// Gets/sets the ModifiedBy value
        /// </summary>
        public int ModifiedBy
        {
            get { return this._modifiedBy; }
            set { this._modifiedBy = value; }
        }
        public int DisplaySequence { get; set; }
        /// <summary>
        /// Gets/sets the CreatedDate value
        /// </summary>
        public DateTime CreatedDate
        {
            get { return this._createdDate; }
            set { this._createdDate = value; }
        }

        /// <summary>
        /// Gets/sets the ModifiedDate value
        /// </summary>
        public DateTime ModifiedDate
        {
            get { return this._modifiedDate; }
            set { this._modifiedDate = value; }
        }

        /// <summary>
        /// Gets/sets the DueDate value
        /// </summary>
        public DateTime DueDate
        {
            get { return this._dueDate; }
            set { this._dueDate = value; }
        }

        /// <summary>
        /// Gets/sets the ExpirationDate value
        /// </summary>
        public DateTime ExpirationDate
        {
            get { return this._expirationDate; }
            set { this._expirationDate = value; }
        }

        /// <summary>
        /// Gets/sets the Interval value
        /// </summary>
        public int Interval
        {
            get { return this._interval; }
            set { this._interval = value; }
        }

        /// <summary>
        /// Gets/sets the FlagType value
        /// </summary>
        public int FlagType
        {
            get { return this._flagType; }
            set { this._flagType = value; }
        }

        /// <summary>
        /// Gets/sets the FlagTypeDescription value
        /// </summary>
        public string FlagTypeDescription
        {
            get { return this._flagTypeDescription; }
            set { this._flagTypeDescription = value; }
        }

        /// <summary>
        /// Gets/sets the Notes value
        /// </summary>
        public string Notes
        {
            get { return this._notes; }
            set { this._notes = value; }
        }

        /// <summary>
        /// Gets/sets the Deleted value
        /// </summary>
        public bool Deleted
        {
            get { return this._deleted; }
            set { this._deleted = value; }
        }

        /// <summary>
        /// Gets/sets the System value
        /// </summary>
        public bool System
        {
            get { return this._system; }
            set { this._system = value; }
        }

        /// <summary>
        /// Gets/sets the ModifiedByDisplayId value
        /// </summary>
        public string ModifiedByDisplayId
        {
            get { return this._modifiedByDisplayId; }
            set { this._modifiedByDisplayId = value; }
        }

        /// <summary>
        /// Gets/sets the ModifiedByFullName value
        /// </summary>
        public string ModifiedByFullName
        {
            get { return this._modifiedByFullName; }
            set { this._modifiedByFullName = value; }
        }

        /// <summary>
        /// Gets/sets the ChangeCounter value
        /// </summary>
        public int ChangeCounter
        {
            get { return this._changeCounter; }
            set { this._changeCounter = value; }
        }

        /// <summary>
        /// Gets/sets the temporary flag value
        /// </summary>
        public bool isTemporary
        {
            get { return this._isTemporary; }
            set { this._isTemporary = value; }
        }

        /// <summary>
        /// Gets/sets the key value
        /// </summary>
        public string key
        {
            // Rebuilt on every read from PatientId, CreatedDate and Notes, so the setter's value
            // is always overwritten. The date text follows the current culture, and a null Notes
            // adds nothing. Example: patient 12 with notes "Fall risk" gives
            // "12-" + the date text + "Fall risk", with no separator before the notes.
            get { return this._key = this.PatientId.ToString() + "-" + this.CreatedDate.ToString() + this.Notes; }
            set { this._key = value; }
        }

        /// <summary>
        /// Gets/sets the flag start date
        /// </summary>
        public DateTime FlagStartDate
        {
            get { return this.flagStartDate; }
            set { this.flagStartDate = value; }
        }
        #endregion Properties

        #region Interface Implementations
        /// <summary>
        /// Copies only the listed fields; DisplaySequence reverts to its default.
        /// </summary>
        object System.ICloneable.Clone()
        {
            return new Flag()
            {
                FlagId = this.FlagId,
                PatientId = this.PatientId,
                SeverityType = this.SeverityType,
                SeverityDescription = this.SeverityDescription,
                ModifiedBy = this.ModifiedBy,
                ModifiedDate = this.ModifiedDate,
                DueDate = this.DueDate,
                ExpirationDate = this.ExpirationDate,
                Interval = this.Interval,
                FlagType = this.FlagType,
                FlagTypeDescription = this.FlagTypeDescription,
                Notes = this.Notes,
                Deleted = this.Deleted,
                System = this.System,
                ModifiedByDisplayId = this.ModifiedByDisplayId,
                ChangeCounter = this.ChangeCounter,
                CreatedDate = this.CreatedDate,
                ModifiedByFullName = this.ModifiedByFullName,
                isTemporary = this.isTemporary,
                FlagStartDate = this.FlagStartDate
            };
        }
        #endregion Interface Implementations
    }

    // This class holds a collection of Flags
    public class FlagCollection : List<Flag>
    {
        #region Constants

        private string CLASS_NAME = "FlagCollection";

        #endregion Constants

        #region Constructors and Destructors
        public FlagCollection()
        { }
        #endregion Constructors and Destructors

        #region Methods

        #region Private Documentation

        /// <summary>
        /// Returns a Flag with a matching ID and key.
        /// </summary>
        /// <param name="flagId">The id of the flag you want to search for.</param>
        /// <param name="flagKey">The key of the flag you want to search for.</param>
        /// <returns>The flag with a matching ID and key or NULL if not found.</returns>
        #endregion Private Documentation
        public Flag GetFlag(Int32 flagId, string flagKey)
        {
            try
            {
                // loop thru all flags
                foreach (Flag flag in this)
                {
                    // compare on ID and key
                    if (flag.FlagId == flagId && flag.key == flagKey)
                        // send back flag with a matching ID
                        return flag;
                }

                // send back null if no flag exists
                return null;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Private Documentation

        /// <summary>
        /// Add a temporary Flag
        /// </summary>
        #endregion Private Documentation
        public virtual void AddTemporaryFlag(Flag NewFlag)
        {
            try
            {
                NewFlag.isTemporary = true;
                NewFlag.FlagStartDate = DateTime.Now;
                this.Add(NewFlag);
            }
            catch (Exception)
            {
                throw;

            }
        }

        #region Private Documentation

        /// <summary>
        /// Add a collection of Flags, and set the Temporary property to true
        /// </summary>
        #endregion Private Documentation
        public virtual void AddTemporaryFlags(FlagCollection NewFlagCollection)
        {
            try
            {
                foreach (Flag flag in NewFlagCollection)
                {
                    flag.isTemporary = true;
                    flag.FlagStartDate = DateTime.Now;
                    this.Add(flag);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region Private Documentation

        /// <summary>
        /// Remove a temporary flag
        /// </summary>
        #endregion Private Documentation
        public virtual void RemoveTemporaryFlag(Flag flag)
        {
            for (int i = 0; i < this.Count; i++)
            {
                // Removing inside this loop shifts later items down while i still advances, so the
                // item right after a removed one is not checked.
                if (this[i].key == flag.key)
                {
                    if (this[i].isTemporary)
                        this.Remove(this[i]);
                    else
                        throw new Exception("Cannot remove flag: Specified flag is not a temporary flag.");
                }
            }
        }

        #endregion Methods
    }
}
