// Stand-in for the Xceed.UI library, written from the project's callers: namespaces the code only
// imports (`using`); each holds one internal marker type so that the namespace exists.
namespace Xceed.UI.Utility { internal static class NamespaceMarker { } }
namespace Xceed.UI.ListControl { internal static class NamespaceMarker { } }
