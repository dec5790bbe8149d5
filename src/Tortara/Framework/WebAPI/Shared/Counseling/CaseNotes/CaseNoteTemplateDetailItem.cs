/*
 * Makes a case note template detail support IEditableObject, so bound controls can undo edits.
 * BeginEdit saves a copy of the five properties, CancelEdit restores them from that copy, and
 * EndEdit drops it. inTxn ties the three steps together: a second BeginEdit before the edit ends
 * keeps the first snapshot. CancelEdit or EndEdit without a pending edit does nothing. The
 * interface methods are explicit, so they can be reached only through an IEditableObject
 * reference.
 */
using System;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes
{
    public class CaseNoteTemplateDetailItem : IEditableObject
    {
        private const string CLASS_NAME = "CaseNoteTemplateDetailItem";

        private int _case_note_type_id;
        private int _sequence_id;
        private string _name;
        private string _template_text;
        private bool _required;

        CaseNoteTemplateDetailItem _backupData;
        bool inTxn = false;

        public CaseNoteTemplateDetailItem()
        {

        }

        /// <summary>
        /// Copies all five properties. This is also how BeginEdit takes its snapshot, so any new
        /// property must be added here and in CancelEdit to be restored.
        /// </summary>
        public CaseNoteTemplateDetailItem(CaseNoteTemplateDetailItem item)
        {
            try
            {           
                this.CaseNoteTypeID = item.CaseNoteTypeID;
                this.Name = item.Name;
                this.Required = item.Required;
                this.SequenceID = item.SequenceID;
                this.TemplateText = item.TemplateText;
            }
            catch (Exception)
            {
                throw;
            }
        }

        public int CaseNoteTypeID
        {
            get { return _case_note_type_id; }
            set { _case_note_type_id = value; }
        }

        public int SequenceID
        {
            get { return _sequence_id; }
            set { _sequence_id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public string TemplateText
        {
            get { return _template_text; }
            set { _template_text = value; }
        }

        public bool Required
        {
            get { return _required; }
            set { _required = value; }
        }
        void IEditableObject.BeginEdit()
        {
            // Returning here keeps the snapshot from the first BeginEdit, so a later cancel
            // restores the state from before the whole edit.
            if (inTxn)
                return;

            // Save a copy of the object's current state.
            _backupData = new CaseNoteTemplateDetailItem(this);
            inTxn = true;
        }

        void IEditableObject.CancelEdit()
        {
            if (!inTxn)
                return;

            // Each property is written back one by one from the snapshot taken in BeginEdit.
            this.CaseNoteTypeID = _backupData.CaseNoteTypeID;
            this.Name = _backupData.Name;
            this.Required = _backupData.Required;
            this.SequenceID = _backupData.SequenceID;
            this.TemplateText = _backupData.TemplateText;
            inTxn = false;
        }

        void IEditableObject.EndEdit()
        {
            if (inTxn)
            {
                // The snapshot is replaced with an empty item, so the edited values become final.
                _backupData = new CaseNoteTemplateDetailItem();
                inTxn = false;
            }
        }
    }
}
