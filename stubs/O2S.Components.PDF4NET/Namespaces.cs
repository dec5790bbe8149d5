// Stand-in for the O2S PDF4NET library: namespaces the project's files import without using a
// type from them (Tortara.Framework.Common.Forms Document, Solsalio.Client DocumentViewerCtrl, MainForm.ConstructorAndLogin, BillingClaimsMgmt,
// BillingBatchPayments.OpModes). Each holds one internal marker so that it exists.
namespace O2S.Components.PDF4NET.Utilities
{
    internal static class NamespaceMarker { }
}

namespace O2S.Components.PDF4NET.Security
{
    internal static class NamespaceMarker { }
}

namespace O2S.Components.PDF4NET.Win
{
    internal static class NamespaceMarker { }
}
