// Stand-in for the Xceed.Grid library, written from the project's callers: namespaces the code only
// imports (`using`); each holds one internal marker type so that the namespace exists.
namespace Xceed.Grid.Printing { internal static class NamespaceMarker { } }
namespace Xceed.Grid.DataCards { internal static class NamespaceMarker { } }
namespace Xceed.Grid.DataCardView { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Interfaces { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Rendering { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Popups { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Persistence { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Interop { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Interactivity { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Export { internal static class NamespaceMarker { } }
namespace Xceed.Grid.DataTaggedControls { internal static class NamespaceMarker { } }
namespace Xceed.Grid.Data { internal static class NamespaceMarker { } }
