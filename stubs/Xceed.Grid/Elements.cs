// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// the elements a grid is made of (columns, rows, cells and the grid's panes), their look and the
// mouse events they raise.
using System;
using System.Drawing;

namespace Xceed.Grid
{
    // What every part of a grid has: whether it shows, how its content is aligned, and the grid it
    // belongs to.
    public abstract class GridElement
    {
        private bool visible = true;
        private HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left;

        public bool Visible
        {
            get { return visible; }
            set
            {
                if (visible != value)
                {
                    visible = value;
                    OnLayoutChanged();
                }
            }
        }

        public HorizontalAlignment HorizontalAlignment
        {
            get { return horizontalAlignment; }
            set { horizontalAlignment = value; Invalidate(); }
        }

        public virtual GridControl GridControl
        {
            get { return null; }
        }

        internal void Invalidate()
        {
            GridControl?.Invalidate();
        }

        protected internal virtual void OnLayoutChanged()
        {
            GridControl?.LayoutChanged();
        }
    }

    // A grid part that is drawn: its colours, font, background and the mouse events on it. An
    // element made from a template (a data row from the grid's DataRowTemplate, its cells from the
    // template's cells) also raises the handlers attached to the template.
    public abstract class VisualGridElement : GridElement
    {
        private Color backColor = Color.Empty;
        private Color foreColor = Color.Empty;
        private Font font;

        public event EventHandler Click;

        public event EventHandler DoubleClick;

        public event EventHandler MouseEnter;

        public event EventHandler MouseLeave;

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; Invalidate(); }
        }

        public Font Font
        {
            get { return font; }
            set { font = value; Invalidate(); }
        }

        public Image BackgroundImage { get; set; }

        public ContentAlignment BackgroundImageAlignment { get; set; }

        public ImageStyle BackgroundImageStyle { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }

        // The element's area in the grid's client coordinates, where it was last drawn.
        public Rectangle DisplayRectangle { get; internal set; }

        internal VisualGridElement Template { get; set; }

        internal void RaiseClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            Template?.Click?.Invoke(this, EventArgs.Empty);
        }

        // A double-click on an element with a handler (its own or its template's) is the element's alone:
        // not its row's, nor the grid control's (callers attach the same handler to the cells and the row or
        // the grid, which would then run twice).
        internal bool TakesDoubleClick
        {
            get { return DoubleClick != null || Template?.DoubleClick != null; }
        }

        internal void RaiseDoubleClick()
        {
            DoubleClick?.Invoke(this, EventArgs.Empty);
            Template?.DoubleClick?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseMouseEnter()
        {
            MouseEnter?.Invoke(this, EventArgs.Empty);
            Template?.MouseEnter?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseMouseLeave()
        {
            MouseLeave?.Invoke(this, EventArgs.Empty);
            Template?.MouseLeave?.Invoke(this, EventArgs.Empty);
        }

        internal void CopyLookFrom(VisualGridElement source)
        {
            backColor = source.backColor;
            foreColor = source.foreColor;
            font = source.font;
            BackgroundImage = source.BackgroundImage;
            BackgroundImageAlignment = source.BackgroundImageAlignment;
            BackgroundImageStyle = source.BackgroundImageStyle;
            VerticalAlignment = source.VerticalAlignment;
            HorizontalAlignment = source.HorizontalAlignment;
        }
    }

    // A look that can be given to rows (the grid's alternating data row styles, the selection and
    // error looks, a row's look under the mouse).
    public class VisualGridElementStyle
    {
        public Color BackColor { get; set; } = Color.Empty;

        public Font Font { get; set; }

        public Image BackgroundImage { get; set; }

        public ContentAlignment BackgroundImageAlignment { get; set; }

        public ImageStyle BackgroundImageStyle { get; set; }

        public HorizontalAlignment HorizontalAlignment { get; set; }

        public VerticalAlignment VerticalAlignment { get; set; }
    }

    // The small box at the left of a row, and the pane of them; it shows which row is current.
    public class RowSelector : VisualGridElement
    {
        private readonly Row row;

        internal RowSelector(Row row)
        {
            this.row = row;
        }

        public override GridControl GridControl
        {
            get { return row.GridControl; }
        }

        public int CurrentImageIndex { get; set; }

        public int DefaultImageIndex { get; set; }

        public int EditImageIndex { get; set; }

        public int ErrorImageIndex { get; set; }

        public int InsertImageIndex { get; set; }

        public int SelectedImageIndex { get; set; }
    }

    public class RowSelectorPane : VisualGridElement
    {
        private readonly GridControl grid;
        private int width = 16;

        internal RowSelectorPane(GridControl grid)
        {
            this.grid = grid;
        }

        public override GridControl GridControl
        {
            get { return grid; }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); OnLayoutChanged(); }
        }

        public int CurrentImageIndex { get; set; }

        public int DefaultImageIndex { get; set; }

        public int EditImageIndex { get; set; }

        public int ErrorImageIndex { get; set; }

        public int InsertImageIndex { get; set; }

        public int SelectedImageIndex { get; set; }
    }

    // The line between the fixed columns and the scrolling ones; the stand-in fixes no columns and
    // draws it as a line at the left of the columns when visible.
    public class FixedColumnSplitter : VisualGridElement
    {
        private readonly GridControl grid;

        internal FixedColumnSplitter(GridControl grid)
        {
            this.grid = grid;
        }

        public override GridControl GridControl
        {
            get { return grid; }
        }

        public int Width { get; set; } = 1;
    }

    // The margin at the left of the grid, before the row selectors.
    public class SideMargin : VisualGridElement
    {
        private readonly GridControl grid;
        private int width = 8;

        internal SideMargin(GridControl grid)
        {
            this.grid = grid;
        }

        public override GridControl GridControl
        {
            get { return grid; }
        }

        public int Width
        {
            get { return width; }
            set { width = Math.Max(0, value); OnLayoutChanged(); }
        }
    }
}
