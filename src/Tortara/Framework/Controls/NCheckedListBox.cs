using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// CheckedListBox with the ITortaraControlBase state. SelectedIndicesList exchanges the checks
  /// as text: the value (ValueMember) of each checked item followed by Delimiter, e.g. "1,3,";
  /// SelectedIndicesListChanged is raised when an item is checked or unchecked.
  /// </summary>
  [ToolboxBitmap(typeof(CheckedListBox))]
  public partial class NCheckedListBox : CheckedListBox, ITortaraControlBase
  {
    private bool _required;
    private bool _bDirty;
    private Label _associatedLabel;
    private string _delimiter = ",";
    private string _pdfMappingName = "";

    /// <summary>
    /// While ItemCheck runs the item still has its old state; the new one is kept here so the
    /// list read in ItemCheck and SelectedIndicesListChanged already shows it.
    /// </summary>
    private int _checkingIndex = -1;
    private CheckState _checkingState;

    public event EventHandler SelectedIndicesListChanged;

    public NCheckedListBox()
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

    [DefaultValue(",")]
    public string Delimiter
    {
      get { return this._delimiter; }
      set { this._delimiter = value; }
    }

    /// <summary>
    /// The values of the checked items, each followed by Delimiter. Setting it checks the items
    /// whose value is in the list (empty pieces are skipped) and unchecks the others.
    /// </summary>
    [Browsable(false)]
    public string SelectedIndicesList
    {
      get
      {
        StringBuilder list = new StringBuilder();
        for (int i = 0; i < this.Items.Count; i++)
        {
          bool isChecked = i == this._checkingIndex ? this._checkingState != CheckState.Unchecked : this.GetItemChecked(i);
          if (isChecked)
          {
            list.Append(Convert.ToString(this.FilterItemOnProperty(this.Items[i], this.ValueMember))).Append(this._delimiter);
          }
        }
        return list.ToString();
      }
      set
      {
        string[] values = (value ?? "").Split(this._delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < this.Items.Count; i++)
        {
          this.SetItemChecked(i, Array.IndexOf(values, Convert.ToString(this.FilterItemOnProperty(this.Items[i], this.ValueMember))) >= 0);
        }
      }
    }

    /// <summary>
    /// The row of an item: the font's line and 2, as on .NET (Mono's check list rows are the
    /// font's line, so a designed height shrinks to whole short rows and a column list's scroll bar covers its items).
    /// </summary>
    public override int ItemHeight
    {
      get { return this.Font.Height + 2; }
      set { }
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

    protected override void OnItemCheck(ItemCheckEventArgs ice)
    {
      this._checkingIndex = ice.Index;
      this._checkingState = ice.NewValue;
      try
      {
        base.OnItemCheck(ice);
        if (this.SelectedIndicesListChanged != null)
        {
          this.SelectedIndicesListChanged(this, EventArgs.Empty);
        }
      }
      finally
      {
        this._checkingIndex = -1;
      }
    }
  }
}     // Tortara.Framework.Controls
