namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Column sizing of the grid, through the framework's Grid helper.
  /// </summary>
  public partial class NGrid
  {
    /// <summary>
    /// Fits every column to its contents and gives the width left over to the column with the
    /// given title.
    /// </summary>
    public void ResizeGridColumns(string columnToDisplayOneHundredPercent)
    {
      Tortara.Framework.Common.Forms.Grid.ResizeGridColumns(this, columnToDisplayOneHundredPercent);
    }
  }
}     // Tortara.Framework.Controls
