/*
 * Gives ITxPlanOwnWordsItem objects a bindable list type with no added behaviour.
 */
using System.ComponentModel;
using Tortara.Framework.WebAPI.Shared.Interfaces.Counseling;

namespace Tortara.Framework.WebAPI.Counseling
{
    public class ITxPlanOwnWordsItemCollection :  BindingList<ITxPlanOwnWordsItem>
    {
    }
}
