using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Date picker with the ITortaraControlBase state (Required and AssociatedLabel are only
  /// stored). CommonMethods tests a required picker for emptiness on TextBoxArea.RawText: the
  /// date's text, "" while the picker holds no date (its check box cleared). It sits on the
  /// WinForms DateTimePicker, as no Xceed.Editors date picker stand-in exists.
  /// </summary>
  [ToolboxBitmap(typeof(DateTimePicker))]
  public class NXceedDatePicker : DateTimePicker, ITortaraControlBase
  {
    private bool _required;
    private Label _associatedLabel;
    private readonly DatePickerTextArea _textBoxArea;

    public NXceedDatePicker()
    {
      this._textBoxArea = new DatePickerTextArea(this);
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

    [Browsable(false)]
    public DatePickerTextArea TextBoxArea
    {
      get { return this._textBoxArea; }
    }

    /// <summary>
    /// The text part of an NXceedDatePicker.
    /// </summary>
    public class DatePickerTextArea
    {
      private readonly NXceedDatePicker owner;

      internal DatePickerTextArea(NXceedDatePicker owner)
      {
        this.owner = owner;
      }

      /// <summary>
      /// The date as the picker shows it in its format; "" while it holds no date.
      /// </summary>
      public string RawText
      {
        get
        {
          if (this.owner.ShowCheckBox && !this.owner.Checked)
          {
            return "";
          }
          switch (this.owner.Format)
          {
            case DateTimePickerFormat.Long:
              return this.owner.Value.ToString("D");
            case DateTimePickerFormat.Time:
              return this.owner.Value.ToString("T");
            case DateTimePickerFormat.Custom:
              return this.owner.Value.ToString(this.owner.CustomFormat ?? "d");
            default:
              return this.owner.Value.ToString("d");
          }
        }
      }
    }
  }
}     // Tortara.Framework.Controls
