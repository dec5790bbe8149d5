using Tortara.Framework.Common.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// The fill helpers of the checked list: each fills it through the matching CommonMethods
  /// helper.
  /// </summary>
  public partial class NCheckedListBox
  {
    /// <summary>
    /// Fills the list from a stored procedure's result.
    /// </summary>
    public void FillBoundListControl(string remoteServer, string selectProcedure, string displayColumn, string valueColumn)
    {
      CommonMethods.FillBoundListControl(this, remoteServer, selectProcedure, displayColumn, valueColumn);
    }

    /// <summary>
    /// Fills the list from a table's rows that meet searchCriteria.
    /// </summary>
    public void FillBoundListControl(string remoteServer, string valueColumn, string displayColumn, string tableName, string searchCriteria)
    {
      CommonMethods.FillBoundListControl(remoteServer, valueColumn, displayColumn, tableName, this, searchCriteria);
    }
  }
}     // Tortara.Framework.Controls
