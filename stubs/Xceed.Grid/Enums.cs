// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// the enumerations, event arguments and delegates the grid's callers name, the cell viewer
// interface they implement and the licence key (only stored).
using System;
using System.Drawing;

namespace Xceed.Grid
{
    public enum HorizontalAlignment
    {
        Left,
        Center,
        Right,
        // Near follows the reading order; the stand-in draws it as Left.
        Near,
    }

    public enum VerticalAlignment
    {
        Stretch,
    }

    public enum SortDirection
    {
        None,
        Ascending,
        Descending,
    }

    public enum GridScrollBars
    {
        None,
        Vertical,
        Both,
    }

    public enum AutoHeightMode
    {
        Header,
    }

    // When a cell shows its editor: whenever its row is being edited, or only in the current cell.
    public enum CellEditorDisplayConditions
    {
        RowIsBeingEdited = 1,
        CurrentCellSpecific = 2,
    }

    // How a background image is laid out; set from designer resources only.
    public enum ImageStyle
    {
    }

    public static class Licenser
    {
        public static string LicenseKey { get; set; }
    }

    // Paints a cell's value in place of the grid's text. Graphics is set so that (0, 0) is the
    // cell's top-left corner; DisplayRectangle is the cell's area in those coordinates.
    public interface ICellViewer
    {
        int GetFittedHeight(Cell cell, AutoHeightMode mode);

        int GetFittedWidth(Cell cell);

        bool PaintCellValue(GridPaintEventArgs e, Cell cell);
    }

    public class GridPaintEventArgs : EventArgs
    {
        public GridPaintEventArgs(Graphics graphics, Rectangle displayRectangle)
        {
            Graphics = graphics;
            DisplayRectangle = displayRectangle;
        }

        public Graphics Graphics { get; }

        public Rectangle DisplayRectangle { get; }
    }

    public delegate void InitializingDetailGridEventHandler(object sender, InitializingDetailGridEventArgs e);

    public class InitializingDetailGridEventArgs : EventArgs
    {
        public InitializingDetailGridEventArgs(DetailGrid grid)
        {
            Grid = grid;
        }

        // The detail grid being set up for its ParentDataRow.
        public DetailGrid Grid { get; }
    }

    public delegate void AddingDataRowEventHandler(object sender, AddingDataRowEventArgs e);

    public class AddingDataRowEventArgs : EventArgs
    {
    }
}

namespace Xceed.Grid.Display
{
    // The line drawn between the fixed header rows and the rows below them.
    public enum SeparatorStyle
    {
        Thin,
    }
}

namespace Xceed.Grid.Reporting
{
    // How a report's header row height is fitted to its text.
    public enum RowHeightExpansion
    {
        FitNearest,
    }

    public class ReportStyle
    {
        public ReportRowStyle HeaderRow { get; } = new ReportRowStyle();
    }

    public class ReportRowStyle
    {
        public RowHeightExpansion RowHeightExpansion { get; set; }
    }
}
