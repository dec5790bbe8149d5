/*
 * How the document viewer renders an item. Values run 1 to 9, then skip to 15 for medication
 * counts.
 */
namespace Tortara.Framework.WebAPI.Shared.DocumentManagement
{
    public enum documentViewerRenderTypes
    {
        StandardPDF = 1,
        TemplatePDF = 2,
        WebPage = 3,
        Assessment = 4,
        Documents = 5,
        OrderHistory = 6,
        DosingHistory = 7,
        BalanceJournal = 8,
        TXPlan = 9,
        MedicationCounts = 15
    }
}
