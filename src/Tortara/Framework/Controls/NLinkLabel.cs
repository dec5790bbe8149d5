using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// LinkLabel with the ITortaraControlBase state; Required and AssociatedLabel are only stored.
  /// </summary>
  [ToolboxBitmap(typeof(LinkLabel))]
  public class NLinkLabel : LinkLabel, ITortaraControlBase
  {
    private bool _required;
    private Label _associatedLabel;

    public bool Required
    {
      get { return this._required; }
      set { this._required = value; }
    }

    public Label AssociatedLabel
    {
      get { return this._associatedLabel; }
      set { this._associatedLabel = value; }
    }
  }
}     // Tortara.Framework.Controls
