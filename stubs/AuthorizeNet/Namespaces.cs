// Stand-in for the AuthorizeNet SDK: namespaces the project's files import (Solsalio.Client MainForm.ConstructorAndLogin, MainForm.MenuHandler,
// BillingBatchPayments.ModesAndTotals, Payments.DataAndCalculations, CaseNotesAdvanced.LockAndValidate, BillingServices, DosePatientRx.FormLoading)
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
