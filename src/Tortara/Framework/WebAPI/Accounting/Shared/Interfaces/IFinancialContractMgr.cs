/*
 * Declares contract operations keyed by patient: two getters returning FinancialContract, a save
 * that takes each field separately, and a delete that returns an int.
 */
namespace Tortara.Framework.WebAPI.Accounting.Shared.Interfaces
{
    public interface IFinancialContractMgr
    {
        FinancialContract GetActiveContractItems(int patientID);
        FinancialContract GetAllContractItems(int patientID);
        void SaveContractItems(int patientID, string patientName, int consequencesID, string consequences, string contractInfo, int userID);
        int DeleteContract(int patientID, int userID);
    }
}
