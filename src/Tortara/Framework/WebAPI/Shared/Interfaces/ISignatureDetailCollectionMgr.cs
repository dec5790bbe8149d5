/*
 * Returns signature details for one object id, optionally including inactive ones.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
    public interface ISignatureDetailCollectionMgr
    {
        SignatureDetailCollection GetSignatureDetailCollection(int objectId, bool includeInactive);
    }
}
