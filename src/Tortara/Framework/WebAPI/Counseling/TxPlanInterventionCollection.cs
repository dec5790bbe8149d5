/*
 * Provides a bindable list of interventions whose Members property copies them, in order, into a
 * new tree node collection on each read.
 */
using System.ComponentModel;
using Tortara.Framework.WebAPI.Shared;

namespace Tortara.Framework.WebAPI.Counseling
{
    public class TxPlanInterventionCollection : BindingList<TxPlanIntervention>, ITreeNodeCollectionInterface
    {
        private const string CLASS_NAME = "TxPlanInterventionCollection";
        public TxPlanInterventionCollection()
        {
		}

        #region ITreeNodeCollection Members

        public ITreeNodeCollection Members
        {
            get
            {
                ITreeNodeCollection retVal = new ITreeNodeCollection();
                foreach (TxPlanIntervention plan in this)
                {
                    retVal.Add(plan);
                }

                return retVal;
            }
        }

        #endregion
    }
}
