/*
 * Returns signature objects for an id, optionally including inactive ones.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
  public interface ISignatureObjectCollectionMgr
  {
    SignatureObjectCollection GetSignatureObjectCollection(bool includeInactive, int signatureObjectID);
  }
}
