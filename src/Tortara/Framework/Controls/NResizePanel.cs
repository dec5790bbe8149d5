using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Panel that CommonMethods resizes from its factors (WidthFactor, HeightFactor) and fixed
  /// sizes when its form is resized, together with the NGroupBox and NResizePanel it holds.
  /// </summary>
  [ToolboxBitmap(typeof(Panel))]
  public class NResizePanel : NetPanelBase
  {
    public NResizePanel()
    {
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
    }
  }
}     // Tortara.Framework.Controls
