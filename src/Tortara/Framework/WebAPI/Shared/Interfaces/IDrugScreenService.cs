/*
 * Contract to create a drug screen sample, returning an integer, and to set a sample's acceptable
 * status.
 */
using Tortara.Framework.WebAPI.Shared.DrugScreen.DrugScreens;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface IDrugScreenService
    {
        int CreateDrugScreenSample(DrugScreenSample sample);
        bool SetDrugScreenAcceptableStatus(DrugScreenAcceptableStatus drugScreenAcceptableStatus);
    }
}
