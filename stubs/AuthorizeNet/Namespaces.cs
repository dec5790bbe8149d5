// Stand-in for the AuthorizeNet SDK: namespaces the project's files import (Solsalio.Client MainForm.2/.9,
// BillingBatchPayments.9, Payments.4, CaseNotesAdvanced.4, BillingServices, DosePatientRx.2)
// without using a type from them. Each holds one internal marker so that the namespace exists.
namespace AuthorizeNet
{
    internal static class NamespaceMarker { }
}

namespace AuthorizeNet.Utility
{
    internal static class NamespaceMarker { }
}

namespace AuthorizeNet.Environment
{
    internal static class NamespaceMarker { }
}

namespace AuthorizeNet.Application
{
    internal static class NamespaceMarker { }
}
