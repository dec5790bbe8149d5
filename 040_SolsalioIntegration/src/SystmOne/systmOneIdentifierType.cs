/*
 * Declares the kinds of SystmOne identifier, the modes of the SystmOne drug-mapping selection
 * screen, and whether a SystmOne record is open, closed or unknown.
 */
using Solsalio.Integration.SystmOne.Classes.Core;

namespace Solsalio.Integration.SystmOne
{
	public enum systmOneIdentifierType
	{
	    enuNHS,
        enuPsudo
	}

    public enum SolsalioToSystmOneDrugMappingSelectionMode
    {
        enuSelectAndMap,
        enuSelectOnly,
        enuMapOnly
    }
}

namespace Solsalio.Integration.SystmOne.Enumerators
{
    public enum SystmOneRecordState
    {
        Open,
        Closed,
        Unknown
    }
}
