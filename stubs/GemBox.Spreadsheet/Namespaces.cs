// Stand-in for the GemBox.Spreadsheet library, written from the project's callers: the files
// that import it (Solsalio.Client Orders, Orders.SchedulePhase, Orders.TitrateLayout.Designer, MainForm.ToolbarEvents, BillingBatchPayments2, BillingBatchPayments.OpModes, BillingBatchPayments.SearchHandlers, BillingBatchPayments.PaymentEntry,
// BillingClaimsMgmt) use no type from it, so only the namespace is given, with one internal marker.
namespace GemBox.Spreadsheet
{
    internal static class NamespaceMarker { }
}
