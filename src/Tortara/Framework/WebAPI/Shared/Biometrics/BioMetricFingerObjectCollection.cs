/*
 * A BindingList of finger objects, so bound views are told when items change.
 */
using System.ComponentModel;

namespace Tortara.Framework.WebAPI.Shared.Biometrics
{
    public class BioMetricFingerObjectCollection : BindingList<BioMetricFingerObject>
    {
        public BioMetricFingerObjectCollection() : base() { }
    }
}
