/*
 * Contract to list third-party drug code mappings by an int mapping type ID, such as a
 * ThirdPartyDrugCodeMappingTypes value, and to save or delete one mapping.
 */
using System.Collections.Generic;

namespace Tortara.Framework.WebAPI.Pharmacy.Shared.ThirdPartyDrugMapping
{
    public interface IThirdPartyDrugMappingInterface
    {
        List<ThirdPartyDrugMapping> GetThirdPartyDrugMappings(int mappingTypeID);
        int SaveThirdPartyDrugMappings(ThirdPartyDrugMapping toSave);
        void DeleteThirdPartyDrugMappings(ThirdPartyDrugMapping toRemove);
    }
}
