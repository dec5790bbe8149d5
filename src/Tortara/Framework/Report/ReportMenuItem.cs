/*
 * Holds a value string and a display string for one menu item; both start null.
 */
namespace Tortara.Framework.Report
{
    public class ReportMenuItem
    {
        private string _valueMember;
        private string _displayMember;
    
        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; }
        }
    
        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value; }
        }
    }
}
