using System.Windows.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// A date picker hosted on a tool strip.
  /// </summary>
  public class NToolStripDateTime : ToolStripControlHost
  {
    public NToolStripDateTime() : base(new DateTimePicker())
    {
    }

    /// <summary>
    /// The hosted picker, for its Value and ValueChanged.
    /// </summary>
    public DateTimePicker MonthCalendarControl
    {
      get { return (DateTimePicker)this.Control; }
    }
  }
}     // Tortara.Framework.Controls
