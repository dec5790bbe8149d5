/*
 * Returns kiosk identification rules, filtered by the active flag passed in.
 */
using Tortara.Framework.WebAPI.Shared.Kiosk;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Kiosk
{
    public interface IKioskIdentificationRuleCollectionMgr
    {
        KioskIdentificationRuleCollection GetKioskIdentificationRules(bool active);
    }
}
