using System;
using System.Data;
using Tortara.Framework.WebAPI.Shared.Scheduler;
using Tortara.Framework.WebAPI.Client.ServiceWrappers;
using System.Threading.Tasks;

namespace Tortara.Framework.WebAPI.Common.Scheduler
{
	public static class SchedulerCommonTasks
	{
		/// <summary>
		/// Replaces the event's attendee collection with one parsed from a stored "~"-separated
		/// list whose entries each hold five "|"-separated fields; the server argument is not used.
		/// </summary>
		public static void LoadAttendeeList(SchedEventItemInfo schedEventItem, string server)
		{
			try
			{
				Attendees attendeeList = new Tortara.Framework.WebAPI.Shared.Scheduler.Attendees();
				// Task.Run blocks on .Result so the async call can be waited on without
				// deadlocking on a caller's synchronisation context.
				using (DataSet ds = Task.Run(() => RemoteDataAccessServiceWrapper.GetData("sched_get_attendee_list_by_id_p", false, new object[] { schedEventItem.AttendeeListId })).Result)
				{
					// When no row comes back the event still gets an empty list, not its old one.
					if (ds.Tables[0].Rows.Count > 0)
					{
						string attendeeDelim = "~";
						string itemDelim = "|";
						string rawAttendeeList = Convert.ToString(ds.Tables[0].Rows[0][0]);
						if (rawAttendeeList.Length > 0)
						{
							/* Split the raw list into a string array using attendee delimiter as split character */
							string[] attendeeArray = rawAttendeeList.Split(attendeeDelim.ToCharArray());
							/* Iterate through the returned list and add a selection form item to the attendee collection for each */
							for (int i = 0; i < attendeeArray.GetLength(0); i++) 
							{
								// Empty entries, as from a leading, trailing or doubled "~", are
								// skipped.
								if (attendeeArray[i].Length > 0)
								{
									/* Split the raw attendee into a string array using item delimiter */
									string[] itemArray = attendeeArray[i].Split(itemDelim.ToCharArray());
									// Split always yields at least one element, so this passes for
									// any entry; an entry with fewer than five fields throws
									// IndexOutOfRangeException and a non-numeric fourth field
									// throws FormatException.
									if (itemArray.GetLength(0) > 0)
									{
										/* Create a new attendee object from the items provided */
										Attendee tmpAttendee = new Attendee(itemArray[0], itemArray[1], itemArray[2], Convert.ToInt32(itemArray[3]), itemArray[4]);
										/* Add an attendee list item to the attendee list */
										attendeeList.Add(tmpAttendee);
									}
								}
							}
						}
					}
					/* Set the reference attendee list to the new list */
					schedEventItem.AttendeeCollection = attendeeList;
				}	
			}
			catch (Exception) 
			{
				throw;
			}
		}
	}
}
