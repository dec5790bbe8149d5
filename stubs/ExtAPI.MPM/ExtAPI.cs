// Stand-in for the MPM pump host's ExtAPI, written from the project's callers (Solsalio.Client MainForm,
// MainForm.ConstructorAndLogin, MainForm.NotificationWork, MainForm.ToolbarEvents, MainForm.BiometricsAndIdle). The client loads the host's implementation ("MPM.MPMExtAPI") from a DLL
// named in its preferences and logs on through this interface. The pump host is a device host
// that is not rebuilt: the plain stand-in below (MPM.MPMExtAPI) reaches no host, so a log-on
// never succeeds and the client's own "not logged on" path runs.
namespace ExtAPI.MPM
{
    public interface IExtAPI
    {
        bool IsLoginned { get; }

        void Login(string userName, string password);

        void Logout();
    }
}

namespace ExtAPI
{
    // Imported by Solsalio.Client ScheduledEvent.RecurrenceOptions and SignatureManager without using a type from it.
    internal static class NamespaceMarker { }
}

namespace MPM
{
    /// <summary>The pump host's API with no host to reach: never logged on.</summary>
    public class MPMExtAPI : ExtAPI.MPM.IExtAPI
    {
        public bool IsLoginned
        {
            get { return false; }
        }

        public void Login(string userName, string password)
        {
        }

        public void Logout()
        {
        }
    }
}
