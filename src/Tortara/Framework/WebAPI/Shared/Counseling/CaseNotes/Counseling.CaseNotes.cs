/*
 * Defines the case note header, a bindable note list filtered by property text, a note template of
 * per-type settings, and a template list with lookups. Note and template copy themselves on
 * BeginEdit, write the copy back on CancelEdit and drop it on EndEdit; both lists give each new
 * item an empty detail collection. Filtering starts in the Filter setter, which captures every
 * item seen into unfilteredListValue and parses the text into filtersValuePairs, then ApplyFilters
 * narrows the captured items clause by clause through ApplyFilter and refills the list. Notes also
 * act as leaf tree nodes keyed by level, note type and header id.
 */
namespace Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes
{
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Serves as its own equality comparer, so an instance can be handed to a Dictionary or HashSet
    /// to compare notes by the fields Equals checks.
    /// </summary>
    public class AdvancedCaseNote : IEditableObject, ITreeNode, IEqualityComparer<AdvancedCaseNote>
    {
        private const string CLASS_NAME = "AdvancedCaseNote";

        private int _note_hdr_id;
        private DateTime _noteDate;
        private int _noteType;
        private string _case_note_type_desc;
        private int _patient_ID;
        private int _user_id;
        private decimal _billableUnits;
        private int _group_definition_id;
        private bool _attended;
        private int _group_note_id;
        private string _group_name;
        private DateTime _entryDate;
        private string _startTime;
        private string _endTime;
        private bool _countAsSession;
        private int _change_counter;
        private string _full_name;
        private int _modifiedBy;
        private int _assess_instance_id;
        private int _assess_id;
        private int _signed;
        private bool _billable;
        private int _serviceProvidedBy;
        private bool _deleted;
        /// <summary>
        /// Both cancellation ids are nullable; Equals compares them with lifted ==, so null matches
        /// only null.
        /// </summary>
        private int? _cancellationReasonId;
        private int? _cancellationCommentsId;
        private int image_index;
        private CaseNoteDetailItemCollection _note_detail_Collection;

        /// <summary>
        /// NoteUuid, UserSaasGuid and SiteGuid are copied by the copy constructor, but only
        /// NoteUuid takes part in Equals and the hash; a null NoteUuid adds 0 to the hash.
        /// </summary>
        public Guid? NoteUuid { get; set; }
        public Guid? UserSaasGuid { get; set; }
        public Guid? SiteGuid { get; set; }
        /// <summary>
        /// SiteID is compared in Equals, so a snapshot from the copy constructor, which leaves it
        /// at 0, equals its source only when the source's SiteID is 0.
        /// </summary>
        public int SiteID { get; set; }

        public bool Billable
        {
            get { return _billable; }
            set { _billable = value; }
        }

        public int ModifiedBy
        {
            get { return _modifiedBy; }
            set { _modifiedBy = value; }
        }

        public string UserName
        {
            get { return _full_name; }
            set { _full_name = value; }
        }

        public string GroupName
        {
            get { return _group_name; }
            set { _group_name = value; }
        }

        public int GroupNoteID
        {
            get { return _group_note_id; }
            set { _group_note_id = value; }
        }

        public string CaseNoteTypeDescription
        {
            get { return _case_note_type_desc; }
            set { _case_note_type_desc = value; }
        }

        public int UserID
        {
            get { return _user_id; }
            set { _user_id = value; }
        }

        public int PatientID
        {
            get { return _patient_ID; }
            set { _patient_ID = value; }
        }

        /// <summary>
        /// The setter accepts any collection. AddNewCore and CancelEdit both assign new instances,
        /// so a reference taken earlier then points at a collection the note no longer holds.
        /// </summary>
        public CaseNoteDetailItemCollection NoteDetailCollection
        {
            get { return _note_detail_Collection; }
            set { _note_detail_Collection = value; }
        }

        /// <summary>
        /// PatientID, NoteTypeID, GroupNoteID, ChangeCtr and NoteUuid feed the hash. Changing any
        /// of them while the note is a key in a Dictionary or HashSet leaves it in the wrong
        /// bucket.
        /// </summary>
        public int ChangeCtr
        {
            get { return _change_counter; }
            set { _change_counter = value; }
        }

        public int NoteHeaderID
        {
            get { return _note_hdr_id; }
            set { _note_hdr_id = value; }
        }

        /// <summary>
        /// Shown in Description through ToString() and compared by calendar day in Equals.
        /// </summary>
        public DateTime NoteDate
        {
            get { return _noteDate; }
            set { _noteDate = value; }
        }

        public DateTime EntryDate
        {
            get { return _entryDate; }
            set { _entryDate = value; }
        }

        /// <summary>
        /// Start and end times are kept as free text, not parsed; Equals compares them as strings
        /// ignoring case, so "9:00" and "09:00" differ.
        /// </summary>
        public string StartTime
        {
            get
            {
                return _startTime;
            }
            set
            {
                _startTime = value;
            }
        }

        public string EndTime
        {
            get
            {
                return _endTime;
            }
            set
            {
                _endTime = value;
            }
        }

        public int NoteTypeID
        {
            get { return _noteType; }
            set { _noteType = value; }
        }

        public bool CountAsSession
        {
            get { return _countAsSession; }
            set { _countAsSession = value; }
        }

        public decimal BillableUnits
        {
            get { return _billableUnits; }
            set { _billableUnits = value; }
        }

        public int GroupID
        {
            get { return _group_definition_id; }
            set { _group_definition_id = value; }
        }

        public bool Attended
        {
            get { return _attended; }
            set { _attended = value; }
        }

        public int AssessInstanceID
        {
            get { return _assess_instance_id; }
            set { _assess_instance_id = value; }
        }

        public int AssessID
        {
            get { return _assess_id; }
            set { _assess_id = value; }
        }

        public int Signed
        {
            get { return _signed; }
            set { _signed = value; }
        }

        public int ServiceProvidedBy
        {
            get { return _serviceProvidedBy; }
            set { _serviceProvidedBy = value; }
        }

        public bool Deleted
        {
            get { return _deleted; }
            set { _deleted = value; }
        }

        public int? CancellationReasonId
        {
            get { return _cancellationReasonId; }
            set { _cancellationReasonId = value; }
        }

        public int? CancellationCommentsId
        {
            get { return _cancellationCommentsId; }
            set { _cancellationCommentsId = value; }
        }

        /// <summary>
        /// Snapshot taken by BeginEdit and read by CancelEdit; inTxn marks an open edit so a nested
        /// BeginEdit does not replace it.
        /// </summary>
        private AdvancedCaseNote _backupData;
        private bool inTxn = false;

        /// <summary>
        /// Starts with an empty detail collection so details can be added without a null check.
        /// </summary>
        public AdvancedCaseNote()
        {
            this.NoteDetailCollection = new CaseNoteDetailItemCollection();
            this.image_index = 5;
        }

        /// <summary>
        /// Copy constructor used for the undo snapshot in BeginEdit. The detail collection is
        /// rebuilt through its own copy constructor, so the copy does not share that collection
        /// instance with the source. ModifiedBy and SiteID are not copied and keep their
        /// defaults in the copy.
        /// </summary>
        public AdvancedCaseNote(AdvancedCaseNote CN)
        {
            this.Attended = CN.Attended;
            this.Billable = CN.Billable;
            this.BillableUnits = CN.BillableUnits;
            this.CaseNoteTypeDescription = CN.CaseNoteTypeDescription;
            this.ChangeCtr = CN.ChangeCtr;
            this.CountAsSession = CN.CountAsSession;
            this.EndTime = CN.EndTime;
            this.GroupID = CN.GroupID;
            this.GroupName = CN.GroupName;
            this.GroupNoteID = CN.GroupNoteID;
            this.NoteDate = CN.NoteDate;
            this.EntryDate = CN.EntryDate;
            this.NoteDetailCollection = new CaseNoteDetailItemCollection(CN.NoteDetailCollection);
            this.NoteHeaderID = CN.NoteHeaderID;
            this.NoteTypeID = CN.NoteTypeID;
            this.PatientID = CN.PatientID;
            this.StartTime = CN.StartTime;
            this.UserID = CN.UserID;
            this.UserName = CN.UserName;
            this.AssessInstanceID = CN.AssessInstanceID;
            this.AssessID = CN.AssessID;
            this.Signed = CN.Signed;
            this.ServiceProvidedBy = CN.ServiceProvidedBy;
            this.Deleted = CN.Deleted;
            this.CancellationReasonId = CN.CancellationReasonId;
            this.CancellationCommentsId = CN.CancellationCommentsId;

            this.NoteUuid = CN.NoteUuid;
            this.UserSaasGuid = CN.UserSaasGuid;
            this.SiteGuid = CN.SiteGuid;
            this.Image_Index = CN.Image_Index;
        }

        /// <summary>
        /// A non-note or null argument becomes null, and Equals(this, null) returns false because
        /// this is never null.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as AdvancedCaseNote;
            return this.Equals(other);
        }

        public bool Equals(AdvancedCaseNote obj)
        {
            return this.Equals(this, obj);
        }

        /// <summary>
        /// Two nulls are equal and one null is not. Only the fields in the expression below count:
        /// NoteHeaderID, UserID, UserName, GroupName, CaseNoteTypeDescription, Signed,
        /// ServiceProvidedBy, Deleted, ModifiedBy, the two other guids and the detail collection
        /// can differ between equal notes.
        /// </summary>
        public bool Equals(AdvancedCaseNote a, AdvancedCaseNote b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            if (a != null && b != null)
            {
                // Dates go through ToShortDateString, so the time of day is ignored: two notes
                // dated the same day at 09:00 and 17:30 compare equal. BillableUnits uses decimal
                // equality, so 1.0 and 1.00 match.
                return a.AssessID == b.AssessID &&
                       a.AssessInstanceID == b.AssessInstanceID &&
                       a.Attended == b.Attended &&
                       a.Billable == b.Billable &&
                       a.BillableUnits == b.BillableUnits &&
                       a.CancellationCommentsId == b.CancellationCommentsId &&
                       a.CancellationReasonId == b.CancellationReasonId &&
                       a.ChangeCtr == b.ChangeCtr &&
                       a.CountAsSession == b.CountAsSession &&
                       string.Equals(a.EndTime, b.EndTime, StringComparison.InvariantCultureIgnoreCase) &&
                       string.Equals(a.EntryDate.ToShortDateString(), b.EntryDate.ToShortDateString(), StringComparison.InvariantCultureIgnoreCase) &&
                       a.GroupID == b.GroupID &&
                       a.GroupNoteID == b.GroupNoteID &&
                       string.Equals(a.NoteDate.ToShortDateString(), b.NoteDate.ToShortDateString(), StringComparison.InvariantCultureIgnoreCase) &&
                       a.NoteTypeID == b.NoteTypeID &&
                       a.NoteUuid == b.NoteUuid &&
                       a.PatientID == b.PatientID &&
                       a.SiteID == b.SiteID &&
                       string.Equals(a.StartTime, b.StartTime, StringComparison.InvariantCultureIgnoreCase);
            }

            // Reached when exactly one argument is null.
            return false;
        }

        /// <summary>
        /// Built from fields compared in Equals, so notes that Equals calls equal share a hash.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // unchecked makes overflow wrap even if the project enables checked arithmetic.
                // Example: PatientID 1, the other ints 0 and NoteUuid null give 528, 16368,
                // 507408, 15729648 and finally 487619088.
                int hash = 17;
                hash = (hash * 31) + this.PatientID;
                hash = (hash * 31) + this.NoteTypeID;
                hash = (hash * 31) + this.GroupNoteID;
                hash = (hash * 31) + this.ChangeCtr;
                hash = (hash * 31) + this.NoteUuid.GetHashCode();
                return hash;
            }
        }

        /// <summary>
        /// Unlike Equals, which accepts null, this throws ArgumentNullException for a null note.
        /// </summary>
        public int GetHashCode(AdvancedCaseNote caseNote)
        {
            if (caseNote == null)
            {
                throw new ArgumentNullException(nameof(caseNote));
            }

            return caseNote.GetHashCode();
        }

        void IEditableObject.BeginEdit()
        {
            // Only the first BeginEdit of an open edit takes a snapshot; later calls are ignored
            // until EndEdit or CancelEdit.
            if (!this.inTxn)
            {
                this._backupData = new AdvancedCaseNote(this);
                this.inTxn = true;
            }
        }

        /// <summary>
        /// Restores only the fields listed here. The guids and SiteID keep their edited values. The detail collection
        /// is copied again, so later edits do not reach the snapshot. Without a prior BeginEdit
        /// this does nothing.
        /// </summary>
        void IEditableObject.CancelEdit()
        {
            if (this.inTxn)
            {
                this.Attended = this._backupData.Attended;
                this.BillableUnits = this._backupData.BillableUnits;
                this.CaseNoteTypeDescription = this._backupData.CaseNoteTypeDescription;
                this.ChangeCtr = this._backupData.ChangeCtr;
                this.CountAsSession = this._backupData.CountAsSession;
                this.EndTime = this._backupData.EndTime;
                this.GroupID = this._backupData.GroupID;
                this.GroupName = this._backupData.GroupName;
                this.GroupNoteID = this._backupData.GroupNoteID;
                this.NoteDate = this._backupData.NoteDate;
                this.EntryDate = this._backupData.EntryDate;
                this.NoteDetailCollection = new CaseNoteDetailItemCollection(this._backupData.NoteDetailCollection);
                this.NoteHeaderID = this._backupData.NoteHeaderID;
                this.NoteTypeID = this._backupData.NoteTypeID;
                this.PatientID = this._backupData.PatientID;
                this.StartTime = this._backupData.StartTime;
                this.UserID = this._backupData.UserID;
                this.UserName = this._backupData.UserName;
                this.AssessInstanceID = this._backupData.AssessInstanceID;
                this.AssessID = this._backupData.AssessID;
                this.Signed = this._backupData.Signed;
                this.Billable = this._backupData.Billable;
                this.ServiceProvidedBy = this._backupData.ServiceProvidedBy;
                this.Deleted = this._backupData.Deleted;
                this.CancellationReasonId = this._backupData.CancellationReasonId;
                this.CancellationCommentsId = this._backupData.CancellationCommentsId;
                // Clearing inTxn lets the next BeginEdit take a fresh snapshot; the old one stays
                // in _backupData until then.
                this.inTxn = false;
            }
        }

        void IEditableObject.EndEdit()
        {
            // Edited values are kept and the snapshot is swapped for a blank note, which allocates
            // its own empty detail collection; without an open edit nothing happens.
            if (this.inTxn)
            {
                _backupData = new AdvancedCaseNote();
                this.inTxn = false;
            }
        }

        /// <summary>
        /// Null children make each note a leaf in the tree.
        /// </summary>
        public ITreeNodeCollection Children
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Dash-separated key of 0, Level, a fixed 6 or, for NoteTypeID 8, a 7, then Item_Type_ID,
        /// the header id and Is_Deleted. Example: NoteTypeID 3 and header 42 give
        /// "0-3-6-3-42-False"; NoteTypeID 8 gives "0-3-7-8-42-False".
        /// </summary>
        public string Key_ID
        {
            get
            {
                string lvKey = "";
                if (this.NoteTypeID != 8)
                {
                    lvKey = "0-" + this.Level.ToString() + "-" + 6.ToString() + "-" + this.Item_Type_ID.ToString() + "-" + this._note_hdr_id.ToString() + "-" + Is_Deleted.ToString();
                }
                else
                {
                    lvKey = "0-" + this.Level.ToString() + "-" + 7.ToString() + "-" + this.Item_Type_ID.ToString() + "-" + this._note_hdr_id.ToString() + "-" + Is_Deleted.ToString();
                }

                return lvKey;
            }
        }

        /// <summary>
        /// Fixed at 3 for every note; it feeds Key_ID.
        /// </summary>
        public int Level
        {
            get { return 3; }
        }

        /// <summary>
        /// Labels type 8 as a review note and any other type as a case note; NoteDate.ToString()
        /// uses the current culture, so the text varies with locale.
        /// </summary>
        public string Description
        {
            get
            {
                try
                {
                    string icDesc = "";
                    if (this.NoteTypeID == 8)
                    {
                        icDesc = "Review Note: ( " + this.NoteDate.ToString() + ", " + this.CaseNoteTypeDescription + " )";
                    }
                    else
                    {
                        icDesc = "Case Note: ( " + this.NoteDate.ToString() + ", " + this.CaseNoteTypeDescription + " )";
                    }
                    return icDesc;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns false whatever Deleted holds, so Key_ID ends in "False" for every note.
        /// </summary>
        public bool Is_Deleted
        {
            get { return false; }
        }

        /// <summary>
        /// Mirrors NoteTypeID, so Key_ID repeats the note type in its fourth part.
        /// </summary>
        public int Item_Type_ID
        {
            get { return this.NoteTypeID; }
        }


        public int Image_Index
        {
            set
            {
                this.image_index = value;
            }

            get
            {
                return 0;
            }
        }
    }

    /// <summary>
    /// A BindingList of notes that supports in-place filtering through IBindingListView but reports
    /// no advanced sorting. Filtering replaces the list contents; items removed by a filter survive
    /// only in unfilteredListValue.
    /// </summary>
    public class AdvancedCaseNoteCollection : BindingList<AdvancedCaseNote>, ITreeNodeCollectionInterface, IBindingListView
    {
        private const string CLASS_NAME = "AdvancedCaseNoteCollection";
        /// <summary>
        /// Maps a property name to its expected text and is rebuilt on every Filter set. Naming the
        /// same property twice makes Dictionary.Add throw ArgumentException, which takes the
        /// setter's catch path.
        /// </summary>
        private Dictionary<string, string> filtersValuePairs = new Dictionary<string, string>();
        /// <summary>
        /// Current filter text; empty when no filter is set, or null after RemoveFilter.
        /// </summary>
        private string filterString = "";
        /// <summary>
        /// Each time a filter is set, current items not yet held here are added, so items added
        /// to the list later are kept when the filter changes.
        /// </summary>
        public List<AdvancedCaseNote> unfilteredListValue = new List<AdvancedCaseNote>();

        public AdvancedCaseNoteCollection()
        { }

        /// <summary>
        /// Defers to BindingList, which raises AddingNew so a handler may supply the new object.
        /// </summary>
        protected override void OnAddingNew(AddingNewEventArgs e)
        {
            try
            {
                base.OnAddingNew(e);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// BindingList builds the item from the AddingNew handler's NewObject or the parameterless
        /// constructor; an InvalidCastException results if a handler supplies some other type. The
        /// fresh empty detail collection replaces the one the constructor made.
        /// </summary>
        protected override object AddNewCore()
        {
            try
            {
                object obj = base.AddNewCore();
                ((AdvancedCaseNote)obj).NoteDetailCollection = new CaseNoteDetailItemCollection();
                return obj;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region IBindingListView interface

        public void ApplySort(ListSortDescriptionCollection sorts)
        {
        }

        /// <summary>
        /// Setting Filter to null goes through the setter's empty-filter branch, which puts back
        /// every captured item. Once the filter is null, a second call does nothing.
        /// </summary>
        public void RemoveFilter()
        {
            try
            {
                if (this.Filter != null)
                {
                    this.Filter = null;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a new collection from the items currently visible, so with a filter set only
        /// matching notes appear, and later list changes are not reflected in it.
        /// </summary>
        public ITreeNodeCollection Members
        {
            get
            {
                ITreeNodeCollection collection = new ITreeNodeCollection();
                foreach (AdvancedCaseNote Member in this)
                {
                    collection.Add(Member);
                }
                return collection;
            }
        }

        /// <summary>
        /// The filter takes the form "Property = value", or several such clauses joined by "and".
        /// In a multi-clause filter, "&gt;" is also accepted, but it matches on equality of the
        /// string form, just like "=". The "or" and "and" checks are case-sensitive whole-word
        /// matches, so letters inside a longer word in a property name or value do not count.
        /// </summary>
        public string Filter
        {
            get
            { return this.filterString; }
            set
            {
                // Reset before the comparison below, so that check is against an empty string. An
                // empty value clears the filter and puts back every captured item. Any other value,
                // including the same filter set again, is reapplied.
                this.filterString = "";
                this.filtersValuePairs.Clear();

                if (this.filterString != value || value == "")
                {
                    this.filterString = value;
                    // Per-item notifications are muted, and a single Reset is raised at the end.
                    // If an exception is thrown part-way, the full list is put back, the filter is
                    // cleared and events are switched on again.
                    this.RaiseListChangedEvents = false;
                    try
                    {

                    // Captures the full list, adding any items not captured yet.
                    foreach (AdvancedCaseNote item in this.Items)
                    {
                        // ReferenceEquals is used so two distinct notes that Equals calls equal
                        // are both captured. Each check scans the whole captured list, so the cost
                        // of capture grows with both list sizes.
                        if (!this.unfilteredListValue.Exists(x => object.ReferenceEquals(x, item)))
                        {
                            this.unfilteredListValue.Add(item);
                        }
                    }

                    if (string.IsNullOrEmpty(value)) // no filter
                    {
                        this.ClearItems();
                        // Items come back in capture order: notes added while a filter was active
                        // follow every note captured earlier.
                        foreach (AdvancedCaseNote cn in this.unfilteredListValue)
                        {
                            this.Items.Add(cn);
                        }
                        // Stores the value as given, so after RemoveFilter the getter returns null
                        // rather than an empty string.
                        this.filterString = value;
                    }
                    else if (value != "") //filtered
                    {
                        if (Regex.Matches(value, @"\bor\b", RegexOptions.Singleline).Count > 0)
                        {
                            // The throw lands in the catch below, which restores the full list
                            // before rethrowing.
                            throw new NotSupportedException("Or filtering is not currently supported on this object");
                        }
                        else if (Regex.Matches(value, @"\band\b", RegexOptions.Singleline).Count == 0) // case where there's only one filter - mostly the where pat id = x case.
                        {
                            // Reads the Filter getter, which already holds value. Example:
                            // "PatientID = 12" gives key "PatientID" and text "12"; "A = b = c"
                            // keeps only "b"; text with no '=' leaves one part, so indexing [1]
                            // throws IndexOutOfRangeException.
                            string[] filterIndex = this.Filter.Split('=');
                            this.filtersValuePairs.Add(filterIndex[0].Trim(), filterIndex[1].Trim());
                            this.ApplyFilters();
                        }
                        else if (Regex.Matches(value, @"\band\b", RegexOptions.Singleline).Count >= 1)
                        {
                            // Example: "PatientID = 12 and NoteTypeID = 3" splits into "PatientID
                            // = 12 " and " NoteTypeID = 3". '=' is tried before '>', so a clause
                            // such as "Units >= 2" yields key "Units >", which ApplyFilter cannot
                            // find. A clause with neither sign leaves filterIndex null and throws
                            // NullReferenceException.
                            foreach (string val in Regex.Split(value, @"\band\b"))
                            {
                                string[] filterIndex = null;
                                if (val.Contains("="))
                                {
                                    filterIndex = val.Split('=');
                                }
                                else if (val.Contains(">"))
                                {
                                    filterIndex = val.Split('>');
                                }

                                this.filtersValuePairs.Add(filterIndex[0].Trim(), filterIndex[1].Trim());
                            }

                            // Runs once after every clause is parsed, so a malformed clause throws
                            // before ApplyFilters changes the list.
                            this.ApplyFilters();
                        }
                    }

                    }
                    catch (Exception)
                    {
                        this.UndoFilter();
                        this.filterString = "";
                        this.filtersValuePairs.Clear();
                        this.RaiseListChangedEvents = true;
                        OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                        throw;
                    }

                    this.RaiseListChangedEvents = true;
                    OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
                }
            }
        }

        /// <summary>
        /// Starts from every captured item and lets each clause narrow the previous result, so
        /// clauses combine as AND. The list is then emptied and refilled through Add, which runs
        /// BindingList's InsertItem while events stay muted by the setter.
        /// </summary>
        private void ApplyFilters()
        {
            try
            {
                List<AdvancedCaseNote> filteredResult = new List<AdvancedCaseNote>();
                // Copied so narrowing never alters the captured list itself.
                filteredResult.AddRange(this.unfilteredListValue);

                foreach (KeyValuePair<string, string> valuePair in this.filtersValuePairs)
                {
                    filteredResult = this.ApplyFilter(filteredResult, valuePair);
                }

                this.ClearItems();

                foreach (AdvancedCaseNote result in filteredResult)
                {
                    this.Add(result);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes straight to the inner Items list, bypassing BindingList's InsertItem and its
        /// events, and puts back every captured note in capture order.
        /// </summary>
        private void UndoFilter()
        {
            try
            {
                this.Items.Clear();

                foreach (AdvancedCaseNote obj in this.unfilteredListValue)
                {
                    this.Items.Add(obj);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// The property name must match exactly. The property value's ToString is compared with the
        /// filter text, and an empty filter value matches nothing. A property value of null matches
        /// nothing, and an unknown property name throws NotSupportedException.
        /// </summary>
        private List<AdvancedCaseNote> ApplyFilter(List<AdvancedCaseNote> inputList, KeyValuePair<string, string> filter)
        {
            try
            {
                List<AdvancedCaseNote> filteredResult = new List<AdvancedCaseNote>();
                // Values are read through TypeDescriptor, so any public property of
                // AdvancedCaseNote, including Key_ID and Description, can be filtered on.
                PropertyDescriptor filterPropertyDescriptor = TypeDescriptor.GetProperties(typeof(AdvancedCaseNote))[filter.Key.ToString()];

                if (filterPropertyDescriptor != null)
                {
                    for (int i = 0; i < inputList.Count; i++)
                    {
                        // Comparison is ordinal on the ToString form: Attended matches "True" but
                        // not "true", a BillableUnits of 1.50 needs "1.50" rather than "1.5", and
                        // DateTime text depends on the current culture.
                        if (!string.IsNullOrEmpty(filter.Value) && Convert.ToString(filterPropertyDescriptor.GetValue(inputList[i])) == filter.Value.ToString())
                        {
                            filteredResult.Add(inputList[i]);
                        }
                    }

                    return filteredResult;
                }
                else
                {
                    // The exception travels up to the Filter setter's catch, which restores the
                    // full list.
                    throw new NotSupportedException(string.Format("Property {0} was not found on object", filter.Key.ToString()));
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns null; no sort state is kept.
        /// </summary>
        public ListSortDescriptionCollection SortDescriptions
        {
            get { return null; }
        }

        public bool SupportsAdvancedSorting
        {
            get { return false; }
        }

        /// <summary>
        /// Reports filtering support so binding components may use the Filter property.
        /// </summary>
        public bool SupportsFiltering
        {
            get { return true; }
        }

        #endregion IBindingListView Members
    }

    /// <summary>
    /// Template settings for a note type, with IEditableObject snapshot and restore and its own
    /// equality comparer.
    /// </summary>
    public class AdvancedCaseNoteTemplate : IEditableObject, IEqualityComparer<AdvancedCaseNoteTemplate>
    {
        private const string CLASS_NAME = "AdvancedCaseNoteTemplate";

        private int _template_type_id;
        private bool _counselor_note;
        private bool _billable;
        private bool _isSystem;
        private string _description;
        private bool _requireTimes;
        private int _assess_id;
        private AdvancedCaseNoteTemplate _backupData;
        private bool inTxn = false;

        private bool _group_note;
        private int _minutes_per_unit;
        private decimal _billable_units;
        private bool _editable_units;
        private bool _disable_group_smartnote;
        private bool _disable_detail_note_individualize;
        private bool _disable_absentee_individualize;
        private bool _require_smartnote;
        private bool _require_individualize;
        private bool _editable_end_time;
        private bool _allow_decimal;
        private bool _active;
        /// <summary>
        /// The parameterless constructor leaves this null;
        /// AdvancedCaseNoteTemplateCollection.AddNewCore assigns an empty collection to the items
        /// it creates.
        /// </summary>
        private CaseNoteTemplateDetailItemCollection _note_template_detail_Collection;
        private int _days_back;

        public int ModifiedBy
        {
            get;
            set;
        }

        /// <summary>
        /// CancelEdit replaces this with a new copy, so a reference taken earlier stops tracking
        /// the template's details.
        /// </summary>
        public CaseNoteTemplateDetailItemCollection TemplateNoteDetailCollection
        {
            get { return _note_template_detail_Collection; }
            set { _note_template_detail_Collection = value; }
        }

        public string Description
        {
            // Used by ToString and by the string indexer of the template list, which compares it
            // exactly, while Equals ignores case.
            get { return _description; }
            set { _description = value; }
        }

        public bool IsSystem
        {
            get { return _isSystem; }
            set { _isSystem = value; }
        }

        public int TemplateTypeID
        {
            get { return _template_type_id; }
            set { _template_type_id = value; }
        }

        public bool CounselorNote
        {
            get { return _counselor_note; }
            set { _counselor_note = value; }
        }

        public bool Billable
        {
            get { return _billable; }
            set { _billable = value; }
        }

        public bool RequireTimes
        {
            get { return _requireTimes; }
            set { _requireTimes = value; }
        }

        public int AssessID
        {
            get { return _assess_id; }
            set { _assess_id = value; }
        }

        public bool GroupNote
        {
            get { return _group_note; }
            set { _group_note = value; }
        }

        public int MinutesPerUnit
        {
            get { return _minutes_per_unit; }
            set { _minutes_per_unit = value; }
        }

        public decimal BillableUnits
        {
            get { return _billable_units; }
            set { _billable_units = value; }
        }

        public bool EditableUnits
        {
            get { return _editable_units; }
            set { _editable_units = value; }
        }

        public bool DisableGroupSmartNote
        {
            get { return _disable_group_smartnote; }
            set { _disable_group_smartnote = value; }
        }

        public bool DisableDetailNoteIndividualize
        {
            get { return _disable_detail_note_individualize; }
            set { _disable_detail_note_individualize = value; }
        }

        public bool DisableAbsenteeIndividualize
        {
            get { return _disable_absentee_individualize; }
            set { _disable_absentee_individualize = value; }
        }

        public bool RequireSmartNote
        {
            get { return _require_smartnote; }
            set { _require_smartnote = value; }
        }

        public bool RequireIndividualize
        {
            get { return _require_individualize; }
            set { _require_individualize = value; }
        }

        public bool EditableEndTime
        {
            get { return _editable_end_time; }
            set { _editable_end_time = value; }
        }

        public bool AllowDecimal
        {
            get { return _allow_decimal; }
            set { _allow_decimal = value; }
        }

        public Guid? SaasGuid { get; set; }

        /// <summary>
        /// Nullable cap on units; Equals compares it with lifted ==, so null matches only null.
        /// </summary>
        public decimal? MaxUnits { get; set; }

        public int DaysBack
        {
            get { return _days_back; }
            set { _days_back = value; }
        }

        /// <summary>
        /// Copied and restored by the edit methods but ignored by Equals and the hash, so an active
        /// and an inactive template with the same settings compare equal.
        /// </summary>
        public bool Active
        {
            get { return _active; }
            set { _active = value; }
        }

        public AdvancedCaseNoteTemplate()
        { }

        /// <summary>
        /// Used for the undo snapshot. ModifiedBy is not copied, so CancelEdit cannot restore it.
        /// </summary>
        public AdvancedCaseNoteTemplate(AdvancedCaseNoteTemplate temp)
        {
            try
            {
                this.Billable = temp.Billable;
                this.CounselorNote = temp.CounselorNote;
                this.Description = temp.Description;
                this.IsSystem = temp.IsSystem;
                this.TemplateNoteDetailCollection = new CaseNoteTemplateDetailItemCollection(temp.TemplateNoteDetailCollection);
                this.TemplateTypeID = temp.TemplateTypeID;
                this.RequireTimes = temp.RequireTimes;
                this.AssessID = temp.AssessID;
                this.GroupNote = temp.GroupNote;
                this.DisableAbsenteeIndividualize = temp.DisableAbsenteeIndividualize;
                this.DisableDetailNoteIndividualize = temp.DisableDetailNoteIndividualize;
                this.DisableGroupSmartNote = temp.DisableGroupSmartNote;
                this.RequireIndividualize = temp.RequireIndividualize;
                this.RequireSmartNote = temp.RequireSmartNote;
                this.EditableEndTime = temp.EditableEndTime;
                this.SaasGuid = temp.SaasGuid;
                this.MaxUnits = temp.MaxUnits;
                this.DaysBack = temp.DaysBack;
                this.MinutesPerUnit = temp.MinutesPerUnit;
                this.BillableUnits = temp.BillableUnits;
                this.EditableUnits = temp.EditableUnits;
                this.AllowDecimal = temp.AllowDecimal;
                this.Active = temp.Active;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #region IEditableObject Members

        void IEditableObject.BeginEdit()
        {
            // A nested BeginEdit is ignored, so the snapshot stays the one from the first call.
            if (!inTxn)
            {
                // The copy constructor builds a new detail collection from this one, so the
                // snapshot does not share that collection instance with the template.
                this._backupData = new AdvancedCaseNoteTemplate(this);
                inTxn = true;
            }
        }

        void IEditableObject.CancelEdit()
        {
            // Writes back each copied setting and a fresh copy of the snapshot's detail
            // collection, so later edits to the collection do not alter the snapshot; without an
            // open edit nothing happens.
            if (inTxn)
            {
                this.Billable = this._backupData.Billable;
                this.CounselorNote = this._backupData.CounselorNote;
                this.Description = this._backupData.Description;
                this.IsSystem = this._backupData.IsSystem;
                this.TemplateNoteDetailCollection = new CaseNoteTemplateDetailItemCollection(this._backupData.TemplateNoteDetailCollection);
                this.TemplateTypeID = this._backupData.TemplateTypeID;
                this.RequireTimes = this._backupData.RequireTimes;
                this.AssessID = this._backupData.AssessID;
                this.GroupNote = this._backupData.GroupNote;
                this.DisableAbsenteeIndividualize = this._backupData.DisableAbsenteeIndividualize;
                this.DisableDetailNoteIndividualize = this._backupData.DisableDetailNoteIndividualize;
                this.DisableGroupSmartNote = this._backupData.DisableGroupSmartNote;
                this.RequireSmartNote = this._backupData.RequireSmartNote;
                this.RequireIndividualize = this._backupData.RequireIndividualize;
                this.EditableEndTime = this._backupData.EditableEndTime;
                this.SaasGuid = this._backupData.SaasGuid;
                this.MaxUnits = this._backupData.MaxUnits;
                this.DaysBack = this._backupData.DaysBack;
                this.MinutesPerUnit = this._backupData.MinutesPerUnit;
                this.BillableUnits = this._backupData.BillableUnits;
                this.EditableUnits = this._backupData.EditableUnits;
                this.AllowDecimal = this._backupData.AllowDecimal;
                this.Active = this._backupData.Active;
                this.inTxn = false;
            }
        }

        void IEditableObject.EndEdit()
        {
            // Keeps the edited values and swaps the snapshot for a blank template.
            if (inTxn)
            {
                _backupData = new AdvancedCaseNoteTemplate();
                this.inTxn = false;
            }
        }

        #endregion IEditableObject Members

        public override bool Equals(object obj)
        {
            var other = obj as AdvancedCaseNoteTemplate;
            // A null or non-template argument returns false before the comparer runs.
            return other != null && this.Equals(this, other);
        }

        public bool Equals(AdvancedCaseNoteTemplate obj)
        {
            return this.Equals(this, obj);
        }

        /// <summary>
        /// Two nulls are equal. Active, ModifiedBy and the detail collection take no part, and
        /// Description is compared ignoring case but not trimmed, so "Intake " and "intake" differ.
        /// </summary>
        public bool Equals(AdvancedCaseNoteTemplate a, AdvancedCaseNoteTemplate b)
        {
            if (a == null && b == null)
            {
                return true;
            }

            return a != null && b != null
                   && a.AllowDecimal == b.AllowDecimal
                   && a.AssessID == b.AssessID
                   && a.Billable == b.Billable
                   && a.BillableUnits == b.BillableUnits
                   && a.CounselorNote == b.CounselorNote
                   && string.Equals(a.Description, b.Description, StringComparison.InvariantCultureIgnoreCase)
                   && a.DisableAbsenteeIndividualize == b.DisableAbsenteeIndividualize
                   && a.DisableDetailNoteIndividualize == b.DisableDetailNoteIndividualize
                   && a.DisableGroupSmartNote == b.DisableGroupSmartNote
                   && a.EditableEndTime == b.EditableEndTime
                   && a.EditableUnits == b.EditableUnits
                   && a.GroupNote == b.GroupNote
                   && a.IsSystem == b.IsSystem
                   && a.MaxUnits == b.MaxUnits
                   && a.MinutesPerUnit == b.MinutesPerUnit
                   && a.RequireIndividualize == b.RequireIndividualize
                   && a.RequireSmartNote == b.RequireSmartNote
                   && a.RequireTimes == b.RequireTimes
                   && a.SaasGuid == b.SaasGuid
                   && a.TemplateTypeID == b.TemplateTypeID
                   && a.DaysBack == b.DaysBack;
        }

        public override int GetHashCode()
        {
            // Every field here is compared in Equals, so equal templates share a hash. Example:
            // TemplateTypeID 2, the other ints 0 and SaasGuid null give 529, 16399, 508369,
            // 15759439 and then 488542609.
            unchecked
            {
                int hash = 17;
                hash = (hash * 31) + this.TemplateTypeID;
                hash = (hash * 31) + this.AssessID;
                hash = (hash * 31) + this.MinutesPerUnit;
                hash = (hash * 31) + this.DaysBack;
                hash = (hash * 31) + this.SaasGuid.GetHashCode();
                return hash;
            }
        }

        public int GetHashCode(AdvancedCaseNoteTemplate template)
        {
            // Throws for null, unlike Equals, which treats two nulls as equal.
            if (template == null)
            {
                throw new ArgumentNullException(nameof(template));
            }

            return template.GetHashCode();
        }

        /// <summary>
        /// Returns Description untrimmed when it has text, else the type name.
        /// </summary>
        public override string ToString()
        {
            if (!String.IsNullOrWhiteSpace(this.Description))
            {
                return this.Description;
            }
            else
            {
                return base.ToString();
            }
        }
    }

    /// <summary>
    /// A BindingList of templates with lookups by template type id and by description.
    /// </summary>
    public class AdvancedCaseNoteTemplateCollection : BindingList<AdvancedCaseNoteTemplate>
    {
        private const string CLASS_NAME = "AdvancedCaseNoteTemplateCollection";

        public AdvancedCaseNoteTemplateCollection()
        { }

        protected override object AddNewCore()
        {
            try
            {
                // New templates get an empty detail collection, which the parameterless
                // constructor does not provide.
                object obj = base.AddNewCore();
                ((AdvancedCaseNoteTemplate)obj).TemplateNoteDetailCollection = new CaseNoteTemplateDetailItemCollection();
                return obj;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Returns a template, not a position. The loop runs to the end and keeps the last match,
        /// so with duplicate TemplateTypeIDs it can return a different item than this[long], which
        /// stops at the first; null when none match.
        /// </summary>
        public AdvancedCaseNoteTemplate IndexOf(int templateTypeID)
        {
            try
            {
                AdvancedCaseNoteTemplate retVal = null;
                foreach (AdvancedCaseNoteTemplate ancn in this)
                {
                    if (ancn.TemplateTypeID == templateTypeID)
                    {
                        retVal = ancn;
                    }
                }
                return retVal;
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Matches Description with ordinal, case-sensitive ==, unlike the case-insensitive
        /// comparison in Equals; returns the first match or null.
        /// </summary>
        public AdvancedCaseNoteTemplate this[string templateName]
        {
            get
            {
                try
                {
                    foreach (AdvancedCaseNoteTemplate ancn in this)
                    {
                        if (ancn.Description == templateName)
                        {
                            return ancn;
                        }
                    }
                    return null;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Declared in the derived class and reachable from an int by implicit conversion, so
        /// list[5] on a variable of this type binds here rather than to the inherited positional
        /// indexer; through a BindingList&lt;AdvancedCaseNoteTemplate&gt; reference it is
        /// positional. Returns the first match or null.
        /// </summary>
        public AdvancedCaseNoteTemplate this[long templateID]
        {
            get
            {
                try
                {
                    foreach (AdvancedCaseNoteTemplate ancn in this)
                    {
                        if (ancn.TemplateTypeID == templateID)
                        {
                            return ancn;
                        }
                    }
                    return null;
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
