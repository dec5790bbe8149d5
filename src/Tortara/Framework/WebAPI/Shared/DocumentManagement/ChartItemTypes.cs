/*
 * Chart item kinds, numbered 0 to 4, from case notes to orders.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    public enum ChartItemTypes
    {
        CaseNote = 0,
        TxPlan = 1,
        Assesment = 2,
        Document = 3,
        Orders = 4
    }
}
