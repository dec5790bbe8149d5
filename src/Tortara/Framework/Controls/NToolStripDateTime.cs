using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// A date picker hosted on a tool strip. The date may be left empty (a filter not set), as it
  /// starts: its Text is then "" and its BindableValue DBNull.
  /// </summary>
  public class NToolStripDateTime : ToolStripControlHost
  {
    public NToolStripDateTime() : base(new DateCombo())
    {
    }

    /// <summary>
    /// The hosted picker, for its Value, Text, BindableValue and ValueChanged.
    /// </summary>
    public DateCombo MonthCalendarControl
    {
      get { return (DateCombo)this.Control; }
    }

    /// <summary>
    /// The nullable date combo the tool strip hosts.
    /// </summary>
    public class DateCombo : NJanusCalendar
    {
      public DateCombo()
      {
        this.Nullable = true;
        this.IsNullDate = true;
      }

      /// <summary>
      /// The combo's text part (the combo's Text is its text box's): setting it to "" empties
      /// the date.
      /// </summary>
      public Control TextBox
      {
        get { return this; }
      }
    }
  }
}     // Tortara.Framework.Controls
