using System.ComponentModel;
using System.Drawing;
using Xceed.Grid;

namespace Tortara.Framework.Controls
{
  /// <summary>
  /// Grid of the framework's screens, on Xceed's GridControl. Title, List and BestFitMinWidth
  /// are set by the screens' designers and only stored; ResizeGridColumns (NGrid.Resize.cs)
  /// fits the columns to the grid's width.
  /// </summary>
  [ToolboxBitmap(typeof(System.Windows.Forms.DataGridView))]
  public partial class NGrid : GridControl
  {
    private string _title = "";
    private object _list;
    private int _bestFitMinWidth;

    public NGrid()
    {
    }

    [DefaultValue("")]
    public string Title
    {
      get { return this._title; }
      set { this._title = value; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public object List
    {
      get { return this._list; }
      set { this._list = value; }
    }

    [DefaultValue(0)]
    public int BestFitMinWidth
    {
      get { return this._bestFitMinWidth; }
      set { this._bestFitMinWidth = value; }
    }
  }
}     // Tortara.Framework.Controls
