using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Combo whose items are the names of the known colours (not the system ones), each drawn
  /// with a swatch. The chosen colour is read and stored by its name (Text).
  /// </summary>
  [ToolboxBitmap(typeof(ComboBox))]
  public class NStandardColorCombo : NStandardCombo
  {
    public NStandardColorCombo()
    {
      this.DropDownStyle = ComboBoxStyle.DropDownList;
      this.DrawMode = DrawMode.OwnerDrawFixed;

      foreach (KnownColor knownColor in System.Enum.GetValues(typeof(KnownColor)))
      {
        if (!Color.FromKnownColor(knownColor).IsSystemColor)
        {
          this.Items.Add(knownColor.ToString());
        }
      }
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      e.DrawBackground();

      if (e.Index >= 0)
      {
        string name = (string)this.Items[e.Index];
        Rectangle swatch = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4);

        using (SolidBrush brush = new SolidBrush(Color.FromName(name)))
        {
          e.Graphics.FillRectangle(brush, swatch);
        }
        e.Graphics.DrawRectangle(Pens.Black, swatch);

        using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
        {
          e.Graphics.DrawString(name, e.Font, textBrush, e.Bounds.Left + 26, e.Bounds.Top + 1);
        }
      }

      e.DrawFocusRectangle();
      base.OnDrawItem(e);
    }
  }
}     // Tortara.Framework.Controls
