/*
 * Selection item for a scheduler attendee that adds a group detail id and a short description to
 * the inherited key, display id and description.
 */
using Tortara.Framework.WebAPI.Core.Shared;

namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
	public class Attendee : SelectionFormItem
	{
		private int _groupDetailId;
		private string _shortDescription;

		public int GroupDetailID { get { return _groupDetailId; } set { _groupDetailId = value; } }
		public string ShortDescription { get { return _shortDescription; } set { _shortDescription = value; } }

		public Attendee() { }

		public Attendee(string key, string display_id, string description, int groupDetailId, string shortDescription)
		{
			Key = key;
			DisplayId = display_id;
			Description = description;
			_groupDetailId = groupDetailId;
			_shortDescription = shortDescription;
		}

		/// <summary>
		/// A null item throws NullReferenceException; the result gets group detail 0 and an empty,
		/// not null, short description.
		/// </summary>
		static public Attendee FromSelectionFormItem(SelectionFormItem item)
		{
			return new Attendee() { Key = item.Key, DisplayId = item.DisplayId, Description = item.Description, GroupDetailID = 0, ShortDescription = "" };
		}
	}
}
