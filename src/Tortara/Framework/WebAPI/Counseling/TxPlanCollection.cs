/*
 * Provides a bindable list of TxPlan objects that also exposes its contents as tree nodes and adds
 * a lookup by plan ID beside the positional indexer. AddNewCore makes rows added through data
 * binding start with empty problem and intervention collections.
 */
using System;
using System.ComponentModel;
using Tortara.Framework.WebAPI.Shared;

namespace Tortara.Framework.WebAPI.Counseling
{
    public class TxPlanCollection : BindingList<TxPlan>, ITreeNodeCollectionInterface
    {
        private const string CLASS_NAME = "TxPlanCollection";
        public TxPlanCollection()
        {
		}
		
		/// <summary>
		/// The base call creates the new item and adds it to the list before returning. The new
		/// collections are assigned afterwards and replace any the item already had.
		/// </summary>
		protected override object AddNewCore()
		{
			try
			{
				TxPlan new_item = base.AddNewCore() as TxPlan;
				new_item.Interventions = new TxPlanInterventionCollection();
				new_item.Problems = new TxPlanProblemCollection();
				return new_item;
			}
			catch (Exception)
			{
				throw;
			}

		}

        #region ITreeNodeCollection Members

        /// <summary>
        /// Copies the plans into a new ITreeNodeCollection on each read, in list order.
        /// </summary>
        public ITreeNodeCollection Members
        {
            get
            {
                ITreeNodeCollection retVal = new ITreeNodeCollection();
                foreach (TxPlan plan in this)
                {
                    retVal.Add(plan);
                }

                return retVal;
            }
        }
        
        /// <summary>
        /// Hides the base indexer so the result is typed as TxPlan. It raises ListChanged
        /// on set.
        /// </summary>
        new public TxPlan this[int position]
        {
            get
            {
                return Items[position];
            }
            set
            {
                base[position] = value;
            }
        }

        /// <summary>
        /// This overload is chosen when the argument is a long: plans[5] reads position 5, while
        /// plans[5L] finds the plan whose ID is 5. Get returns the first match or null. Set
        /// replaces the first match through the base indexer and does nothing if no ID matches.
        /// </summary>
        public TxPlan this[long txPlanID]
        {
            get
            {
                foreach (TxPlan item in this)
                {
                    if ( item.ID == txPlanID)
                    {
                        return item;
                    }
                }

                return null;
            }
            set
            {
                for(int ii = 0; ii < Items.Count; ii++)
                {
                    if (Items[ii].ID == txPlanID)
                    {
                        base[ii] = value;
                        break;
                    }
                }
            }
        }

        #endregion
    }
    
}
