/*
 * Saves a signature object, counts signatures before its start date or beyond its end date, and
 * clones details from a SignatureObjectDTO.
 */
using Tortara.Framework.WebAPI.Shared.DigitalSigning.DTOs;

namespace Tortara.Framework.WebAPI.Shared.Interfaces
{
  public interface ISignatureObjectMgr
  {
    SignatureObject SaveObject(SignatureObject sigObject);
    int GetSignatureCountBeyondEndDate(SignatureObject sigObject);
    int GetSignatureCountBeforeStartDate(SignatureObject sigObject);
    int CloneDetails(SignatureObjectDTO dto);
  }
}
