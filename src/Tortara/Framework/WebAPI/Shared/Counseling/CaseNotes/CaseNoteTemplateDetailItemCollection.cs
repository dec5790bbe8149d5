/*
 * A BindingList of case note template details. Its copy constructor fills it with a new copy of
 * each source item, so edits to the copies leave the source untouched. A null source throws in the
 * foreach.
 */
using System;
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes
{
    public class CaseNoteTemplateDetailItemCollection : BindingList<CaseNoteTemplateDetailItem>
    {
        private const string CLASS_NAME = "CaseNoteTemplateDetailItemCollection";

        public CaseNoteTemplateDetailItemCollection() : base()
        {

        }

        public CaseNoteTemplateDetailItemCollection(CaseNoteTemplateDetailItemCollection item)
        {
            try
            {
                foreach (CaseNoteTemplateDetailItem o in item)
                {
                    this.Add(new CaseNoteTemplateDetailItem(o));
                }                
            }
            catch (Exception )
            {
                throw;
            }
        }
    }
}
