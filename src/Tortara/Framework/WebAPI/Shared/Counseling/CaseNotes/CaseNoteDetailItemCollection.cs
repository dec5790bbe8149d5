/*
 * A BindingList of case note detail items. Its copy constructor builds a new item from each source
 * item, and a null source gives an empty list.
 */
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared.Counseling.CaseNotes
{
    public class CaseNoteDetailItemCollection : BindingList<CaseNoteDetailItem>
    {
        public CaseNoteDetailItemCollection() : base()
        {

        }

        public CaseNoteDetailItemCollection(CaseNoteDetailItemCollection CN)
        {
            if (CN != null)
            {
                foreach (CaseNoteDetailItem item in CN)
                {
                    this.Add(new CaseNoteDetailItem(item));
                }
            }            
        }
    }
}
