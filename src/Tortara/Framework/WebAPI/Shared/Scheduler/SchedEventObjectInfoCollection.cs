/*
 * Holds SchedEventObjectInfo objects in a generic list and finds one by its
 * ScheduledEventObjectId.
 */
using System;
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
	/// <summary>
	/// Summary description for SchedEventObjectInfoCollection.
	/// </summary>
	public class SchedEventObjectInfoCollection : List<SchedEventObjectInfo>
	{
		#region Data - Member Variables
		private string CLASS_NAME = "SchedEventObjectInfoCollection";	

		#endregion


		#region Constructors
		public SchedEventObjectInfoCollection() : base()
		{
		}
		#endregion

		
		#region Methods
		public SchedEventObjectInfo GetSchedEventObject(int schedEventObjectId)
		{
			try
			{
				// Linear scan that returns the first item with the id, so with duplicates the
				// earlier item wins. Returns null when none matches.
				foreach(SchedEventObjectInfo sei in this)
				{
					if(sei.ScheduledEventObjectId == schedEventObjectId)
					{
						return sei;
					}
				}
				return null;
			}
			catch(Exception)
			{
				throw;
			}
		}
		#endregion
	}
}
