using System;
using Solsalio.Remote.Shared.Inventory;

namespace Solsalio.Remote.Shared.Inventory
{
	/// <summary>
	/// This Class Holds a List of SplitInventory. It allows you to quickly access those tyles of objecs and perform
	/// additional functionality on each object in the List.
	/// </summary>
	public class SplitInventoryCollection:System.Collections.Generic.List<Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory>, ICloneable
	{
		private string CLASS_NAME = "SplitInventoryCollection";

		public SplitInventoryCollection() 
		{}


		#region RETURN SPLIT INDEX RECORD
		/// <summary>
		/// Returns the Split at the index.
		/// </summary>
		public Tortara.Framework.WebAPI.Inventory.Shared.SplitInventory GetIndex(int Index)
		{
			try
			{
				// An index outside 0..Count-1 makes the List indexer throw
				// ArgumentOutOfRangeException, and that exception reaches the caller unchanged.
				return this[Index] ;
			}
			catch(System.Exception)
			{
				throw ;
			}
		}
		#endregion

		#region INTERFACE IMPLEMENTATION


		public object Clone()
		{
			// The copy is shallow. It is a new list, but it holds the same SplitInventory
			// instances, so changing an item through the clone also changes it in the source.
			try
			{
                SplitInventoryCollection oClone = new SplitInventoryCollection();
                for (int i = 0; i < this.Count; i++)
                {
                    oClone.Add(this[i]);
                }
                return oClone;
			}
			catch(System.Exception)
			{
				throw ;
			}
		}

		#endregion


	}
}
