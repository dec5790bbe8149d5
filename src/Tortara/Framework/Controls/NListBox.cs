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

    /// <summary>
    /// A list whose DisplayMember goes through a relation ("GroupName.patient_name") shows the related rows of the
    /// source's current row, as .NET's list control does (its data manager is BindingContext[DataSource, "GroupName"]);
    /// Mono's lists the source's own rows. The list is the current row's child view, made again as that row changes.
    /// </summary>
    [AttributeProvider(typeof(IListSource))]
    public new object DataSource
    {
      get { return this._source ?? base.DataSource; }
      set
      {
        if (this._parent != null)
          this._parent.CurrentChanged -= this.ShowRelated;
        this._source = null;
        this._parent = null;
        int dot = (this.DisplayMember ?? "").IndexOf('.');
        if (value == null || dot < 0)
        {
          base.DataSource = value;
          return;
        }
        this._source = value;
        this._relation = this.DisplayMember.Substring(0, dot);
        base.DisplayMember = this.DisplayMember.Substring(dot + 1);
        base.ValueMember = this.ValueMember.Substring(this.ValueMember.IndexOf('.') + 1);
        this._parent = (CurrencyManager)this.BindingContext[value];
        this._parent.CurrentChanged += this.ShowRelated;
        this.ShowRelated(this, EventArgs.Empty);
      }
    }

    private object _source;
    private string _relation;
    private CurrencyManager _parent;

    private void ShowRelated(object sender, EventArgs e)
    {
      base.DataSource = this._parent.Position >= 0 && this._parent.Current is System.Data.DataRowView row ? row.CreateChildView(this._relation) : null;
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
