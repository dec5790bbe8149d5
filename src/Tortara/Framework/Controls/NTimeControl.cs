using System.ComponentModel;
using Janus.Windows.CalendarCombo;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Time field: the framework's date combo shown in time format. Time is the time as text
  /// ("" while empty); setting it parses the text ("12:00 AM", or a whole date and time).
  /// </summary>
  public class NTimeControl : NJanusCalendar
  {
    public NTimeControl()
    {
      this.DateFormat = DateFormat.Time;
      this.ShowDropDown = false;
    }

    [DefaultValue("")]
    public string Time
    {
      get { return this.Text; }
      set { this.Text = value; }
    }
  }
}     // Tortara.Framework.Controls
