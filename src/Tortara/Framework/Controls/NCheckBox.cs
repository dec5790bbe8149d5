using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// CheckBox with the ITortaraControlBase state; Required, IsDirty and AssociatedLabel are only
  /// stored here.
  /// </summary>
  [ToolboxBitmap(typeof(CheckBox))]
  public class NCheckBox : CheckBox, ITortaraControlBase
  {
    private bool _required;
    private bool _bDirty;
    private Label _associatedLabel;
    private string _labelText;
    private string _pdfMappingName = "";

    public NCheckBox()
    {
    }

    #region interface ITortaraControlBase implementation
    public bool IsDirty
    {
      get { return this._bDirty; }
      set { this._bDirty = value; }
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
    #endregion interface ITortaraControlBase implementation

    /// <summary>
    /// Name of the field for messages, when it differs from the label's text.
    /// </summary>
    public string LabelText
    {
      get { return this._labelText; }
      set { this._labelText = value; }
    }

    #region PDF Position code
    /// <summary>
    /// Field of a PDF form this box is read from or written to; set in code at run time.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PDFMappingName
    {
      get { return this._pdfMappingName; }
      set { this._pdfMappingName = value; }
    }
    #endregion PDF Position code
  }
}     // Tortara.Framework.Controls
