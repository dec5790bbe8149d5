// Stand-in for the Janus GridEX library (no registry serves it), written from the project's callers.
// The project only creates a GridEXLayout (src/Solsalio/Client/MainForm.ConstructorAndLogin.cs) and names GroupStyle in a using alias
// (src/Solsalio/Client/BillingBatchPayments.OpModes.cs); every other use is a using line of the namespaces below.
namespace Janus.Windows.GridEX
{
    /// <summary>A grid layout the main window creates and keeps; the code sets nothing on it.</summary>
    public class GridEXLayout
    {
    }

    /// <summary>Named only by the alias in src/Solsalio/Client/BillingBatchPayments.OpModes.cs.</summary>
    public enum GroupStyle
    {
    }
}

namespace Janus.Windows.GridEX.EditControls
{
    // Only imported by the project's files; no type of it is used.
    internal static class NamespaceImportedByCallers
    {
    }
}

namespace Janus.Windows.GridEX.Editors
{
    // Only imported by the project's files; no type of it is used.
    internal static class NamespaceImportedByCallers
    {
    }
}

namespace Janus.Windows.GridEX.Export
{
    // Only imported by the project's files; no type of it is used.
    internal static class NamespaceImportedByCallers
    {
    }
}

// The namespaces below belong to other Janus assemblies the project only imports (Solsalio.Client
// BillingManualMatching.cs, CaseNotesAdvanced.LockAndValidate.cs, FinancialContract.cs, MainForm.LoginAndListeners.cs) without
// using a type of them; they are declared here, next to GridEX, so those using lines bind.
namespace Janus
{
    internal static class NamespaceImportedByCallers
    {
    }
}

namespace Janus.Windows.Common
{
    internal static class NamespaceImportedByCallers
    {
    }
}

namespace Janus.Windows.UI.Dock
{
    internal static class NamespaceImportedByCallers
    {
    }
}
