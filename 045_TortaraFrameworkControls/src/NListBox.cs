using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// ListBox with the ITortaraControlBase state. SelectedIndicesList exchanges the selection as
  /// text: the value (ValueMember) of each selected item followed by Delimiter, e.g. "1,3,".
  /// </summary>
  [ToolboxBitmap(typeof(ListBox))]
  public partial class NListBox : ListBox, ITortaraControlBase
  {
    private bool _required;
    private bool _bDirty;
    private Label _associatedLabel;
    private string _delimiter = ",";

    public NListBox()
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
    /// A list without selection (SelectionMode.None) takes none from its data source: .NET's list
    /// control asks AllowSelection before it selects the data manager's position, Mono's ListBox
    /// selects it anyway and throws.
    /// </summary>
    public override int SelectedIndex
    {
      get { return base.SelectedIndex; }
      set
      {
        if (this.SelectionMode != SelectionMode.None)
          base.SelectedIndex = value;
      }
    }

    [DefaultValue(",")]
    public string Delimiter
    {
      get { return this._delimiter; }
      set { this._delimiter = value; }
    }

    /// <summary>
    /// The values of the selected items, each followed by Delimiter. Setting it selects the items
    /// whose value is in the list (empty pieces are skipped) and clears the others.
    /// </summary>
    [Browsable(false)]
    public string SelectedIndicesList
    {
      get
      {
        StringBuilder list = new StringBuilder();
        foreach (int index in this.SelectedIndices)
        {
          list.Append(Convert.ToString(this.FilterItemOnProperty(this.Items[index], this.ValueMember))).Append(this._delimiter);
        }
        return list.ToString();
      }
      set
      {
        string[] values = (value ?? "").Split(this._delimiter.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        this.ClearSelected();
        for (int i = 0; i < this.Items.Count; i++)
        {
          if (Array.IndexOf(values, Convert.ToString(this.FilterItemOnProperty(this.Items[i], this.ValueMember))) >= 0)
          {
            this.SetSelected(i, true);
          }
        }
      }
    }
  }
}     // Tortara.Framework.Controls
