/*
 * Extends a selection-form item with a job role id and a short description, used as a selectable
 * user.
 */
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared.Classes.Email
{
    public class UserSelection : SelectionFormItem
    {

        private int _jobRoleId;
        private string _shortDescription;

        public int JobRoleID
        {
            get { return this._jobRoleId; }
            set { this._jobRoleId = value; }
        }

        public string ShortDescription
        {
            get { return this._shortDescription; }
            set { this._shortDescription = value; }
        }

        public UserSelection() : base() { }

        /// <summary>
        /// Key, DisplayId and Description are inherited and set through their setters, while the
        /// two new values go straight into the fields.
        /// </summary>
        public UserSelection(string key, string display_id, string description, int jobRoleId, string shortDescription)
        {
            this.Key = key;
            this.DisplayId = display_id;
            this.Description = description;
            this._jobRoleId = jobRoleId;
            this._shortDescription = shortDescription;

        }

        /// <summary>
        /// Copies the three base values and sets JobRoleID to 0 and ShortDescription to an empty
        /// string, since a plain item carries neither.
        /// </summary>
        public static UserSelection FromSelectionFormItem(SelectionFormItem item)
        {
            return new UserSelection()
            {
                Key = item.Key,
                DisplayId = item.DisplayId,
                Description = item.Description,
                JobRoleID = 0,
                ShortDescription = ""
            };
        }
    }
}
