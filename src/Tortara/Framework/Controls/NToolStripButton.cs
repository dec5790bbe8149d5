using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Tool strip button that names the menu item it stands for, so SdiChildDoc can apply that
  /// item's upsell status to it.
  /// </summary>
  [ToolboxBitmap(typeof(ToolStripButton))]
  public class NToolStripButton : ToolStripButton
  {
    private string _associatedMenuName;

    public NToolStripButton()
    {
    }

    /// <summary>
    /// The designers' form: the button joins the form's components and is disposed with them.
    /// </summary>
    public NToolStripButton(IContainer container) : this()
    {
      container.Add(this);
    }

    /// <summary>
    /// Name of the menu item the button stands for; null or empty when it stands for none.
    /// </summary>
    public string AssociatedMenuName
    {
      get { return this._associatedMenuName; }
      set { this._associatedMenuName = value; }
    }

    /// <summary>
    /// The tool strip the button is added to, when left to its default font, takes the system's menu font
    /// as .NET's does (Mono's takes its 11-point message box font); a font the form sets stays.
    /// </summary>
    protected override void OnOwnerChanged(System.EventArgs e)
    {
      base.OnOwnerChanged(e);
      if (this.Owner != null && this.Owner.Font.Equals(SystemFonts.MessageBoxFont))
        this.Owner.Font = SystemInformation.MenuFont;
    }

    /// <summary>
    /// A button the tool strip's layout moves from its overflow back onto the strip keeps the place that layout gave it:
    /// Mono's overflow, as the button leaves it, lays out the buttons it held before, this one among them (over the
    /// strip's first button); .NET's does not.
    /// </summary>
    protected override void OnParentChanged(ToolStrip oldParent, ToolStrip newParent)
    {
      Rectangle placed = this.Bounds;
      base.OnParentChanged(oldParent, newParent);
      if (oldParent is ToolStripOverflow && newParent == this.Owner)
        this.SetBounds(placed);
    }
  }
}     // Tortara.Framework.Controls
