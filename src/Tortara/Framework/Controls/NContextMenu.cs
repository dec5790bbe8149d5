using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Shortcut menu of the framework's screens.
  /// </summary>
  public class NContextMenu : ContextMenu
  {
    public NContextMenu()
    {
    }
  }
}     // Tortara.Framework.Controls
