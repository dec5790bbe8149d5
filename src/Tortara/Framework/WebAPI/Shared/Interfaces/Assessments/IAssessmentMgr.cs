
/*
 * Declares operations that create, clone and delete assessment instances by integer ids, each
 * returning an int.
 */
namespace Tortara.Framework.WebAPI.Shared.Interfaces.Assessments
{
  public interface IAssessmentMgr
  {
    int CreateAssessmentInstance(int entityId, int entityTypeId, int assessmentTypeID, int userId);
    int CloneAssessmentInstance(int instanceId, int userId);
    /// <summary>
    /// Unlike the overload above, this clone also takes an entity id.
    /// </summary>
    int CloneAssessmentInstance(int instanceId, int entityId, int userId);
    int DeleteAssessmentInstance(int instanceId);
  }
}
