using System.Collections.Generic;

namespace Tortara.Framework.Common
{
    /// <summary>
    /// Generic combobox item class containing name/value pairs in a Dictionary style object.
    /// </summary>
    public class NComboBoxItem
    {
        public NComboBoxItem()
        {
        }

	    public NComboBoxItem(string text, object value)
        {
            this.Text = text;
            this.Value = value;            
        }

        /// <summary>
        /// Combo boxes show ToString, so the item appears as its Text.
        /// </summary>
        public override string ToString()
        {
            return this.Text;
        }

        public string Text { get; set; }

        public object Value { get; set; }
    }
}
