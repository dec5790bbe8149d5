using System.ComponentModel;
using System.Drawing;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// A set of colours the designer gives a panel (its Teritary set): a colour, a lighter shade
  /// of it and a line colour.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public class PanelColorSet
  {
    public Color Color { get; set; }

    public Color LightColor { get; set; }

    public Color LineColor { get; set; }
  }
}
