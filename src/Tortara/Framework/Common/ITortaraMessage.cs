namespace Tortara.Framework.Common
{
    /// <summary>
    /// A message shown in the main window's message list (BaseTortaraMessage).
    /// </summary>
    public interface ITortaraMessage
    {
    }

    /// <summary>
    /// What clicking a message in the message list does.
    /// </summary>
    public enum MessageActionType
    {
        /// <summary>Opens the screen the message names (screenToLaunchTag/Key).</summary>
        enuLaunchScreen,
        /// <summary>Opens the screen only, without a key.</summary>
        ScreenOnly,
        /// <summary>Downloads the message's item (AsyncItemDownloadURL).</summary>
        Download,
        /// <summary>Shows the text; clicking does nothing.</summary>
        GENERIC_MESSAGE_NO_ACTION
    }
}
