// Stand-in for the VBObjectsAlpha library, written from the project's callers: Solsalio.Client HealthScreen.Enums
// imports these namespaces without using a type from them, so only the namespaces are given,
// each with one internal marker.
namespace VBObjectsAlpha
{
    internal static class NamespaceMarker { }
}

namespace VBObjectsAlpha.AccountingUtils
{
    internal static class NamespaceMarker { }
}

namespace VBObjectsAlpha.Constants
{
    internal static class NamespaceMarker { }
}
