/*
 * Contract that builds CCD data from an export definition.
 */
namespace Tortara.Framework.WebAPI.Shared.DataExport.CCD
{
    public interface ICcdManager
    {
        CcdData GetCcdData(Export export);
    }
}
