/*
 * Has one property per argument of IFinancialContractMgr.SaveContractItems, so the six values can
 * travel together as a single object.
 */
namespace Tortara.Framework.WebAPI.Accounting.Shared
{
    public class FinancialContractDTO
    {
        public int PatientID { get; set; }
        public string PatientName { get; set; }
        public int ConsequencesID { get; set; }
        public string Consequences { get; set; }
        public string ContractInfo { get; set; }
        public int UserID { get; set; }

    }
}
