// Stand-in for the Xceed.Editors library (no registry serves it), written from the project's callers:
// the code only imports its namespaces (`using`) and uses none of its types; each namespace holds
// one internal marker type so that it exists.
namespace Xceed.Editors { internal static class NamespaceMarker { } }
namespace Xceed.Editors.Windows.Forms { internal static class NamespaceMarker { } }
namespace Xceed.Editors.Description { internal static class NamespaceMarker { } }
