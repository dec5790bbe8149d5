namespace Solsalio.Client.LogIn.Interfaces
{
    /// <summary>
    /// The lock screen MainForm shows after SessionTimeout minutes without input:
    /// InactivityLogIn (user name and password) or IAMInactivityLogin (identity server page).
    /// </summary>
    public interface IInactivityPage
    {
        /// <summary>Unlocks the main window with the token of a new log-on.</summary>
        void UnlockFromInactivity(string authToken);

        /// <summary>Whether the lock screen is showing.</summary>
        bool IsVisible();
    }
}
