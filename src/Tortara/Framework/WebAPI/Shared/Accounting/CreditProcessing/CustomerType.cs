/*
 * Two customer kinds for credit processing: an individual (0) or a business (1).
 */
namespace Tortara.Framework.WebAPI.Shared.Accounting.CreditProcessing
{
    public enum CustomerType
    {
        Individual = 0,
        Buisness = 1
    }
}
