using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  #region Class "NLabel"
  /// <summary>
  /// Label of the data-entry forms. A caption label names the field beside it; a data label
  /// (IsDataLabel) shows a value read from the data instead. Required and AssociatedLabel are
  /// only stored, as for the other controls.
  /// </summary>
  [ToolboxBitmap(typeof(Label))]
  public class NLabel : Label, ITortaraControlBase
  {
    private bool _required;
    private Label _associatedLabel;
    private bool _isDataLabel;

    public NLabel()
    {
    }

    #region interface ITortaraControlBase implementation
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
    #endregion interface ITortaraControlBase implementation

    /// <summary>
    /// True when the label shows data rather than a field caption.
    /// </summary>
    [DefaultValue(false)]
    public bool IsDataLabel
    {
      get { return this._isDataLabel; }
      set { this._isDataLabel = value; }
    }

    /// <summary>
    /// A label shorter than its font's line (the forms' 11- and 12-pixel captions) shows its line cut at the
    /// bottom, as a Label draws it in .NET; Mono's Label draws no text in it.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      if (this.ClientSize.Height < this.Font.Height && this.Text.Length > 0)
      {
        TextFormatFlags flags = TextFormatFlags.SingleLine | (this.UseMnemonic ? 0 : TextFormatFlags.NoPrefix)
          | ((this.TextAlign & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0 ? TextFormatFlags.HorizontalCenter
          : (this.TextAlign & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0 ? TextFormatFlags.Right : TextFormatFlags.Left);
        TextRenderer.DrawText(e.Graphics, this.Text, this.Font, this.ClientRectangle, this.Enabled ? this.ForeColor : SystemColors.GrayText, flags);
      }
    }
  }
  #endregion
}     // Tortara.Framework.Controls
