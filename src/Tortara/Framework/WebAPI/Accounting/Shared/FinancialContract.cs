/*
 * Holds a contract's items as an untyped DataSet with an integer Consequences code, the shape that
 * IFinancialContractMgr's getters return; the properties only store and return values.
 */
namespace Tortara.Framework.WebAPI.Accounting.Shared
{
    public class FinancialContract
    {
        private System.Data.DataSet _contract_items;
        private int _consequences;

        public FinancialContract()
        {
        }

        public System.Data.DataSet contract_items
        {
            get { return _contract_items; }
            set { _contract_items = value; }
        }

        public int Consequences
        {
            get { return _consequences; }
            set { _consequences = value; }
        }
    }
}
