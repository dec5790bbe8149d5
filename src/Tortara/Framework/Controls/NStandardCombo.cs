using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// ComboBox of the data-entry forms, with the ITortaraControlBase state (Required, IsDirty and
  /// AssociatedLabel are only stored). SecurityIndexMapping says per item index whether the
  /// user may choose the item; choosing one that is not allowed puts the previous choice back. The fill
  /// helpers (FillBoundCombo, FillSiteCombo) are in NStandardCombo.Fill.cs.
  /// </summary>
  [ToolboxBitmap(typeof(ComboBox))]
  public partial class NStandardCombo : ComboBox, ITortaraControlBase
  {
    private bool _required;
    private bool _bDirty;
    private Label _associatedLabel;
    private string _labelText;
    private string _pdfMappingName = "";
    private List<DictionaryEntry> _securityIndexMapping;
    private int _lastAllowedIndex = -1;

    public NStandardCombo()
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
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string PDFMappingName
    {
      get { return this._pdfMappingName; }
      set { this._pdfMappingName = value; }
    }
    #endregion PDF Position code

    #region Security
    /// <summary>
    /// One entry per item: Key is the item index, Value true when the item may be chosen. Null
    /// (the default) lets every item be chosen; an index with no entry may be chosen too.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public List<DictionaryEntry> SecurityIndexMapping
    {
      get { return this._securityIndexMapping; }
      set { this._securityIndexMapping = value; }
    }

    /// <summary>
    /// True when the item at the index may be chosen.
    /// </summary>
    public bool IsIndexAllowed(int index)
    {
      if (this._securityIndexMapping != null)
      {
        foreach (DictionaryEntry entry in this._securityIndexMapping)
        {
          if (Convert.ToInt32(entry.Key) == index)
          {
            return Convert.ToBoolean(entry.Value);
          }
        }
      }
      return true;
    }

    protected override void OnSelectedIndexChanged(EventArgs e)
    {
      if (this.IsIndexAllowed(this.SelectedIndex))
      {
        this._lastAllowedIndex = this.SelectedIndex;
      }
      base.OnSelectedIndexChanged(e);
    }

    /// <summary>
    /// Only the user's choice is checked: the code may still show an item the user may not
    /// choose (e.g. the inactive value of a saved record).
    /// </summary>
    protected override void OnSelectionChangeCommitted(EventArgs e)
    {
      if (!this.IsIndexAllowed(this.SelectedIndex))
      {
        this.SelectedIndex = this._lastAllowedIndex < this.Items.Count ? this._lastAllowedIndex : -1;
        return;
      }
      base.OnSelectionChangeCommitted(e);
    }

    #endregion Security

    /// <summary>
    /// The designers set the combos owner-drawn: each item's text is drawn, in the box and the list, the
    /// chosen one highlighted, as a ComboBox draws it. A combo derived from this one (NStandardColorCombo)
    /// draws its own items; a DrawItem handler draws after this.
    /// </summary>
    protected override void OnDrawItem(DrawItemEventArgs e)
    {
      if (this.GetType() == typeof(NStandardCombo))
      {
        e.DrawBackground();
        if (e.Index >= 0)
        {
          using (SolidBrush textBrush = new SolidBrush(e.ForeColor))
          {
            e.Graphics.DrawString(this.GetItemText(this.Items[e.Index]), e.Font, textBrush, e.Bounds.Left, e.Bounds.Top + 1);
          }
        }
        e.DrawFocusRectangle();
      }
      base.OnDrawItem(e);
    }
  }
}     // Tortara.Framework.Controls
