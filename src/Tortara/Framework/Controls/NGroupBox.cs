using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Base of the framework's group boxes: it stores the resize settings of IResizeBase, which
  /// CommonMethods reads when it resizes a form's panels and group boxes.
  /// </summary>
  public class NGroupBoxBase : GroupBox, IResizeBase
  {
    /// <summary>
    /// Both factors default to 1, while the fixed sizes default to 0.
    /// </summary>
    private double _widthFactor = 1;
    private double _heightFactor = 1;
    private double _fixedWidth;
    private double _fixedHeight;
    private bool _canGrowVertically;
    private bool _canGrowHorizontally;

    public double WidthFactor
    {
      get { return this._widthFactor; }
      set { this._widthFactor = value; }
    }

    public double HeightFactor
    {
      get { return this._heightFactor; }
      set { this._heightFactor = value; }
    }

    public double FixedWidth
    {
      get { return this._fixedWidth; }
      set { this._fixedWidth = value; }
    }

    public double FixedHeight
    {
      get { return this._fixedHeight; }
      set { this._fixedHeight = value; }
    }

    public bool CanGrowVertically
    {
      get { return this._canGrowVertically; }
      set { this._canGrowVertically = value; }
    }

    public bool CanGrowHorizontally
    {
      get { return this._canGrowHorizontally; }
      set { this._canGrowHorizontally = value; }
    }
  }

  /// <summary>
  /// Group box of the data-entry forms. A required group box holds radio buttons of which one
  /// must be checked; it has no separate label, so its own text is coloured when none is.
  /// </summary>
  [ToolboxBitmap(typeof(GroupBox))]
  public class NGroupBox : NGroupBoxBase, ITortaraControlBase
  {
    private bool _required;
    private Label _associatedLabel;

    public NGroupBox()
    {
    }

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
