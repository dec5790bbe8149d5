/*
 * Contract to list, save and delete phase modifier rules; delete takes only the rule id, no user
 * id.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Billing.Shared
{
    public interface IBillingGenerationRules
    {
        List<PhaseModifierRule> GetPhaseModifierRules();

        void DeletePhaseModifierRule(int ruleId);

        void SavePhaseModifierRule(PhaseModifierRule phaseModifierRule);
    }
}
