using Tortara.Framework.Common.Forms;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// The fill helpers of the combo: each fills it through the matching CommonMethods helper.
  /// </summary>
  public partial class NStandardCombo
  {
    /// <summary>
    /// Fills the combo from a stored procedure's result.
    /// </summary>
    public void FillBoundCombo(string remoteServer, string selectProcedure, string displayColumn, string valueColumn)
    {
      CommonMethods.FillBoundCombo(this, remoteServer, selectProcedure, displayColumn, valueColumn);
    }

    /// <summary>
    /// Fills the combo from a stored procedure's result, with an "(All)" row when includeAll is
    /// set.
    /// </summary>
    public void FillBoundCombo(string remoteServer, string selectProcedure, string displayColumn, string valueColumn, bool includeAll, params object[] parameters)
    {
      CommonMethods.FillBoundCombo(this, remoteServer, selectProcedure, displayColumn, valueColumn, includeAll, parameters);
    }

    /// <summary>
    /// Fills the combo from a stored procedure's result, with an "(All)" row when includeAll is
    /// set, sorted by the display text when sortAlphabetically is set.
    /// </summary>
    public void FillBoundCombo(string remoteServer, string selectProcedure, string displayColumn, string valueColumn, bool includeAll, bool sortAlphabetically, params object[] parameters)
    {
      CommonMethods.FillBoundCombo(this, remoteServer, selectProcedure, displayColumn, valueColumn, includeAll, sortAlphabetically, parameters);
    }

    /// <summary>
    /// Fills the combo from a stored procedure's result, sorted in sortDirection when
    /// sortAlphabetically is set.
    /// </summary>
    public void FillBoundCombo(string remoteServer, string selectProcedure, string displayColumn, string valueColumn, bool sortAlphabetically, int sortDirection, params object[] parameters)
    {
      CommonMethods.FillBoundCombo(this, remoteServer, selectProcedure, displayColumn, valueColumn, sortAlphabetically, sortDirection, parameters);
    }

    /// <summary>
    /// Fills the combo from a table's rows that meet searchCriteria, sorted by sortByColumn
    /// (the display column when empty), with "(All)" and blank rows when asked.
    /// </summary>
    public void FillBoundCombo(string remoteServer, string valueColumn, string displayColumn, string tableName, string searchCriteria,
      bool includeAllOption, bool includeNullOption, string sortByColumn)
    {
      CommonMethods.FillBoundCombo(remoteServer, valueColumn, displayColumn, tableName, this, searchCriteria, includeAllOption, includeNullOption, sortByColumn);
    }

    /// <summary>
    /// Fills the combo with the user's sites.
    /// </summary>
    public void FillSiteCombo(int currentLocation, SiteList siteList, int siteID)
    {
      CommonMethods.FillSiteCombo(this, currentLocation, siteList, siteID);
    }
  }
}     // Tortara.Framework.Controls
