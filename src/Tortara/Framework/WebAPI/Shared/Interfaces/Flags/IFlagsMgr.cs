/*
 * Reads, deletes and saves patient flags.
 */
using System;

namespace Tortara.Framework.WebAPI.Shared.Interfaces.Flags
{
  public interface IFlagsMgr
  {
    /// <summary>
    /// flagType and flagDate are optional and default to null.
    /// </summary>
    FlagCollection GetFlags (int patientId, Boolean includeDeleted, string flagType = null, DateTime? flagDate = null);
    Int32 Delete(Int32 FlagId, Int32 ModifiedBy, Int32 ChangeCounter);
    int flagSave (Flag flag);
  }

}
