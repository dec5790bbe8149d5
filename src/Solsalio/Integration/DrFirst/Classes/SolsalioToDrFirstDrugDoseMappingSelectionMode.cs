/*
 * Three modes for handling drug doses: select and map, select only, or map only.
 */
namespace Solsalio.Integration.DrFirst.Classes
{
    public enum SolsalioToDrFirstDrugDoseMappingSelectionMode
    {
        /// <summary>
        /// Its value is zero, so it is the default for an unset field.
        /// </summary>
        enuSelectAndMap = 0,
        enuSelectOnly = 1,
        enuMapOnly = 2
    }
}
