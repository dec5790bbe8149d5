// Stand-in for the Janus EditControls library (no registry serves it), written from the project's
// callers: the project only imports its namespaces (Solsalio.Client MainForm.LoginAndListeners.cs and others) and uses no type
// of them, so each namespace holds one internal type that lets those using lines bind.
namespace Janus.Windows.EditControls
{
    internal static class NamespaceImportedByCallers
    {
    }
}

namespace Janus.Windows.EditControls.RTEditor
{
    internal static class NamespaceImportedByCallers
    {
    }
}

namespace Janus.Windows.EditControls.RTEditor.Dialogs
{
    internal static class NamespaceImportedByCallers
    {
    }
}
