/*
 * Holds a key, display id and description; SelectionFormCollection finds items by Key.
 */
namespace Tortara.Framework.WebAPI.Core.Shared
{
    public class SelectionFormItem
    {
        private string _key;
        private string _displayID;
        private string _description;

        public string Key
        {
            get => _key;
            set => _key = value;
        }

        public string DisplayId
        {
            get => _displayID;
            set => _displayID = value;
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        /// <summary>
        /// Returns a new item with the same three strings; strings are immutable, so later changes
        /// to either item do not affect the other.
        /// </summary>
        public SelectionFormItem Clone()
        {
            return new SelectionFormItem
            {
                Description = this.Description,
                DisplayId = this.DisplayId,
                Key = this.Key
            };
        }
    }
}
