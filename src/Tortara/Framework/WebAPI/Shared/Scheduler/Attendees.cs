/*
 * Scheduler attendee collection that can build attendees from data rows and clone itself.
 */
using Tortara.Framework.WebAPI.Core.Shared;
using System;
using System.Data;

namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
	public class Attendees : SelectionFormCollection, ICloneable
	{
		private string CLASS_NAME = "Attendees";

		public Attendees() : base() { }

		/// <summary>
		/// Convert.ToString turns DBNull cells into empty strings; ShortDescription stays null.
		/// </summary>
		private Attendee CreateAttendee(DataRow dr, int groupDetailId)
		{
			try
			{
				return new Attendee()
				{
					Key = Convert.ToString(dr["key_id"]),
					DisplayId = Convert.ToString(dr["id"]),
					Description = Convert.ToString(dr["description"]),
					GroupDetailID = groupDetailId
				};
			}
			catch (Exception)
			{

				throw;
			}
		}
		/// <summary>
		/// Adds each item, in enumeration order, to a new Attendees; the items themselves are not
		/// cloned here.
		/// </summary>
		public object Clone()
		{
			try
			{
				Attendees objectClone = new Attendees();

				foreach (SelectionFormItem item in this)
				{
					objectClone.Add(item);
				}

				return objectClone;
			}
			catch (Exception)
			{
				throw;
			}
		}
	}
}
