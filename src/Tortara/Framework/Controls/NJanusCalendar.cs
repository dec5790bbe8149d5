using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Janus.Windows.CalendarCombo;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Date combo of the data-entry forms, on Janus' CalendarCombo, with the ITortaraControlBase
  /// state (Required, IsDirty and AssociatedLabel are only stored). BindableValue is the value
  /// for data binding: DBNull while the combo holds no date, the date otherwise.
  /// </summary>
  [ToolboxBitmap(typeof(DateTimePicker))]
  public class NJanusCalendar : CalendarCombo, ITortaraControlBase
  {
    private bool _required;
    private bool _bDirty;
    private Label _associatedLabel;
    private string _pdfMappingName = "";

    /// <summary>
    /// Raised with ValueChanged, so bindings on BindableValue follow the combo.
    /// </summary>
    public event EventHandler BindableValueChanged;

    public NJanusCalendar()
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
    /// DBNull.Value while the combo holds no date, otherwise the date. Setting null or DBNull
    /// empties the combo; any other value is converted to a date.
    /// </summary>
    [Bindable(true)]
    public object BindableValue
    {
      get
      {
        if (this.IsNullDate)
        {
          return DBNull.Value;
        }
        return this.Value;
      }
      set
      {
        if (value == null || value == DBNull.Value)
        {
          this.IsNullDate = true;
        }
        else
        {
          this.Value = Convert.ToDateTime(value);
        }
      }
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

    protected override void OnValueChanged(EventArgs e)
    {
      base.OnValueChanged(e);

      if (this.BindableValueChanged != null)
      {
        this.BindableValueChanged(this, e);
      }
    }
  }
}     // Tortara.Framework.Controls
