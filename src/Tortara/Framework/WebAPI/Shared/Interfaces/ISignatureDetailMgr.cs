/*
 * Saves a signature detail and hands back a SignatureDetail.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface ISignatureDetailMgr
    {
        SignatureDetail SaveDetail(SignatureDetail sigDetail);
    }
}
