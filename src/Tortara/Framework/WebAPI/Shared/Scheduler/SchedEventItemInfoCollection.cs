/*
 * Holds SchedEventItemInfo objects in a generic list and finds one by its EventItemQueueId through
 * a LINQ query.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortara.Framework.WebAPI.Shared.Scheduler
{
	/// <summary>
	/// Summary description for SchedEventItemInfoCollection.
	/// </summary>
	public class SchedEventItemInfoCollection : List<SchedEventItemInfo>, IDisposable
	{
		#region Data - Member Variables
		private string CLASS_NAME = "SchedEventItemInfoCollection";	

		#endregion


		#region Constructors
		public SchedEventItemInfoCollection() : base()
		{
		}
		#endregion
		
		#region Destructors
		public void Dispose()
		{
		}
		#endregion
		
		#region Methods
		public SchedEventItemInfo GetSchedEventItem(int schedEventItemId)
		{
			try
			{
				// Returns null when no item has the id. SingleOrDefault throws
				// InvalidOperationException when two or more items share it, and the catch
				// rethrows that exception unchanged.
				return this.Where(s => s.EventItemQueueId == schedEventItemId).SingleOrDefault<SchedEventItemInfo>();
			}
			catch(Exception)
			{
				throw;
			}
		}		
		#endregion
	}
}
