using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// TreeView of the framework; double buffered so large trees repaint without flicker.
  /// </summary>
  [ToolboxBitmap(typeof(TreeView))]
  public class NTreeView : TreeView
  {
    public NTreeView()
    {
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }
  }
}     // Tortara.Framework.Controls
