// Stand-in for the GemBox.Spreadsheet library, written from the project's callers: the files
// that import it (Solsalio.Client Orders, Orders.5, Orders.20, MainForm.13, BillingBatchPayments2/.3/.6/.8,
// BillingClaimsMgmt) use no type from it, so only the namespace is given, with one internal marker.
namespace GemBox.Spreadsheet
{
    internal static class NamespaceMarker { }
}
