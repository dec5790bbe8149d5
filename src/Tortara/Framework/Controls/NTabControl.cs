using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// TabControl of the framework; its pages are NTabPage.
  /// </summary>
  [ToolboxBitmap(typeof(TabControl))]
  public class NTabControl : TabControl
  {
  }

  /// <summary>
  /// A page list of an NTabControl.
  /// </summary>
  public class NTabPageCollection : TabControl.TabPageCollection
  {
    public NTabPageCollection(NTabControl owner) : base(owner)
    {
    }
  }

  /// <summary>
  /// TabPage of the framework.
  /// </summary>
  [ToolboxBitmap(typeof(TabPage))]
  public class NTabPage : TabPage
  {
    public NTabPage()
    {
    }

    public NTabPage(string text) : base(text)
    {
    }
  }
}     // Tortara.Framework.Controls
