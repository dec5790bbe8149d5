/*
 * Contract returning the clinic doctor collection; it takes no filter argument.
 */
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IClinicDrInfoCollectionMgr
    {
        ClinicDrInfoCollection GetClinicDrInfoCollection();
    }
}
