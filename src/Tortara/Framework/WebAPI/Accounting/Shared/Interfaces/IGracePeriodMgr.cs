/*
 * Gets, saves and deletes a patient's GracePeriod; the save and the delete each return an int.
 */
namespace Tortara.Framework.WebAPI.Accounting.Shared.Interfaces
{
    public interface IGracePeriodMgr
    {
        GracePeriod GetGracePeriod(int ipatientID);
        int SaveGracePeriod(GracePeriod gracePeriod);
        int DeleteGracePeriod(int ipatientID, int userID);
    }
}
