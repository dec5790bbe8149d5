/*
 * Marks whether a remote record is open, closed or unknown.
 */
namespace Solsalio.Integration.SystmOne.Enumerators
{
    public enum SystmOneRecordState { Open, Closed, Unknown }
}
