using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// A tile showing one icon to pick (IconPicker fills a panel with them). Clicking the tile
  /// selects it and raises IconSelectionChanged; setting Selected in code only redraws it, so
  /// the picker can clear the other tiles from the handler.
  /// </summary>
  public class IconSelection : UserControl
  {
    private Image _imageSelection;
    private string _imageResourceName = "";
    private bool _selected;

    public event IconSelectionChangedHandler IconSelectionChanged;

    public IconSelection()
    {
      this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
      this.Size = new Size(40, 40);
      this.Margin = new Padding(2);
    }

    /// <summary>
    /// The icon shown; null for the blank tile.
    /// </summary>
    public Image ImageSelection
    {
      get { return this._imageSelection; }
      set
      {
        this._imageSelection = value;
        this.Invalidate();
      }
    }

    /// <summary>
    /// Name of the embedded resource the icon was read from; "" for the blank tile.
    /// </summary>
    [DefaultValue("")]
    public string ImageResourceName
    {
      get { return this._imageResourceName; }
      set { this._imageResourceName = value; }
    }

    [DefaultValue(false)]
    public bool Selected
    {
      get { return this._selected; }
      set
      {
        this._selected = value;
        this.Invalidate();
      }
    }

    protected override void OnClick(EventArgs e)
    {
      base.OnClick(e);

      this.Selected = true;

      if (this.IconSelectionChanged != null)
      {
        IconSelectionSelectedEventArgs args = new IconSelectionSelectedEventArgs();
        args.Description = this._imageResourceName;
        args.IconSelectionSelectedStatus = IconSelectionSelectedStatus.enuSelected;
        this.IconSelectionChanged(this, args);
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      if (this._selected)
      {
        e.Graphics.FillRectangle(SystemBrushes.Highlight, this.ClientRectangle);
      }

      if (this._imageSelection != null)
      {
        Size size = this._imageSelection.Size;
        float scale = Math.Min(1f, Math.Min((this.Width - 6) / (float)size.Width, (this.Height - 6) / (float)size.Height));
        int width = (int)(size.Width * scale);
        int height = (int)(size.Height * scale);
        e.Graphics.DrawImage(this._imageSelection, (this.Width - width) / 2, (this.Height - height) / 2, width, height);
      }

      ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, this._selected ? SystemColors.HotTrack : SystemColors.ControlDark, ButtonBorderStyle.Solid);
    }
  }
}     // Tortara.Framework.Controls
