/*
 * Contract for a working set of preparation records scoped by user, workstation and program area.
 * It clears the set, fills it for a dispense date range given as strings, and adds or removes
 * single entries from a DTO. It retrieves the set either grouped or filtered by patient, dose
 * amount, dose number and prescription number.
 */
using Tortara.Framework.WebAPI.Pharmacy.Shared.Preparation;
namespace Tortara.Framework.WebAPI.Pharmacy.Shared.Interfaces
{
    public interface IPrepartionCollectionMgr
    {
        int DeleteAll(int piSiteId, int piUserId, string psWorkstationID, string psProgramArea);
        int Insert(string psDispenseDateStart, string psDispenseDateEnd, int piUserId, int piSiteId, string psWorkstationID, string psProgramArea, bool pbInclcudeAbsent, bool pbDeleteRecords);
        Preparation.Preparation Add(PrepCollectionDTO PreparationCollectionDTO);
        int InsertfromSingleDoseCollection(PrepCollectionDTO PreparationCollectionDTO);
        int Remove(PrepCollectionDTO PreparationCollectionDTO);
        PreparationCollection Retrieve(int piUserId, string psWorkstationID, string psProgramArea, bool pbGroupRecords, int piPatientId, double dblDoseAmount, int piDoseNumber, string psRxNumber);
        PreparationCollection RetrieveGrouped(int piUserId, string psWorkstationID, string psProgramArea, int piPatientId, double dblDoseAmount, int piDoseNumber);
    }
}
