using Tortara.Framework.Common.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// The fill helper of the list box: it fills it through the matching CommonMethods helper.
  /// </summary>
  public partial class NListBox
  {
    /// <summary>
    /// Fills the list from a stored procedure's result.
    /// </summary>
    public void FillBoundListControl(string remoteServer, string selectProcedure, string displayColumn, string valueColumn)
    {
      CommonMethods.FillBoundListControl(this, remoteServer, selectProcedure, displayColumn, valueColumn);
    }
  }
}     // Tortara.Framework.Controls
