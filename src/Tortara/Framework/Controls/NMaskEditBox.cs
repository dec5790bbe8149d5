using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Masked text box whose Mask marks digit slots with '9' (e.g. "99999-9999"); any other mask
  /// character is a literal put in as the digits are typed, as NMaskedTextBox does with '#'.
  /// Format is only stored.
  /// </summary>
  [ToolboxBitmap(typeof(MaskedTextBox))]
  public class NMaskEditBox : NMaskedTextBox
  {
    private string _mask = "";
    private string _format = "";

    public NMaskEditBox()
    {
    }

    [DefaultValue("")]
    public string Mask
    {
      get { return this._mask; }
      set
      {
        this._mask = value ?? "";
        this.MaskString = this._mask.Replace('9', '#');
      }
    }

    [DefaultValue("")]
    public string Format
    {
      get { return this._format; }
      set { this._format = value; }
    }
  }
}     // Tortara.Framework.Controls
