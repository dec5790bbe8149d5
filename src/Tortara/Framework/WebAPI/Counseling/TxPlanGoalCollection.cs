/*
 * Provides a bindable list of goals that can hand its contents to tree code and gives goals added
 * through binding empty child collections.
 */
using System;
using System.ComponentModel;
using Tortara.Framework.WebAPI.Shared;

namespace Tortara.Framework.WebAPI.Counseling
{
    public class TxPlanGoalCollection : BindingList<TxPlanGoal>, ITreeNodeCollectionInterface
    {
        private const string CLASS_NAME = "TxPlanGoalCollection";
        public TxPlanGoalCollection()
        {
		}
		
		/// <summary>
		/// The base call creates and adds the goal first; the three collections are then replaced
		/// with new empty ones.
		/// </summary>
		protected override object AddNewCore()
		{
			try
			{
				TxPlanGoal new_item = base.AddNewCore() as TxPlanGoal;
				new_item.Interventions = new TxPlanInterventionCollection();
				new_item.Methods = new TxPlanMethodCollection();
				new_item.Outcomes = new TxPlanOutcomeCollection();
				return new_item;
			}
			catch (Exception)
			{
				throw;
			}

		}


        #region ITreeNodeCollection Members

        /// <summary>
        /// Copies the goals into a new ITreeNodeCollection on each read, in list order.
        /// </summary>
        public ITreeNodeCollection Members
        {
            get
            {
                ITreeNodeCollection retVal = new ITreeNodeCollection();
                foreach (TxPlanGoal plan in this)
                {
                    retVal.Add(plan);
                }

                return retVal;
            }
        }

        #endregion
    }
    
}
