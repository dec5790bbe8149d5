// Stand-in for the Xceed.Grid library (no registry serves it), written from the project's callers:
// how the grid control draws its lines: row selectors, the box that opens a row's detail grids,
// cells (through a column's cell viewer when it has one), column titles with the sort mark, the
// group-by row, group headings and text rows.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Xceed.Grid
{
    internal sealed class GridPainter
    {
        private readonly GridControl grid;
        private GridControl.DisplayLine line;
        private Rectangle lineArea;

        public GridPainter(GridControl grid)
        {
            this.grid = grid;
        }

        public void PaintLine(Graphics graphics, GridControl.DisplayLine displayLine, Rectangle area)
        {
            line = displayLine;
            lineArea = area;
            var row = displayLine.Row;

            using (var back = new SolidBrush(RowBackColor(row, displayLine.Ordinal)))
            {
                graphics.FillRectangle(back, area);
            }

            row.Paint(graphics, this);
            PaintRowSelector(graphics, row, area);

            int start = grid.ColumnsStart(displayLine);
            if (row is DataRow dataRow && dataRow.DetailGrids.Count > 0)
            {
                var box = new Rectangle(start - GridControl.IndentWidth + 4, area.Y + (area.Height - 9) / 2, 9, 9);
                graphics.FillRectangle(Brushes.White, box);
                using (var pen = new Pen(grid.TreeLineColor))
                {
                    graphics.DrawRectangle(pen, box);
                    graphics.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                    if (dataRow.DetailGrids.Cast<DetailGrid>().Any(d => d.Collapsed))
                    {
                        graphics.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                    }
                }
            }
        }

        private void PaintRowSelector(Graphics graphics, Row row, Rectangle area)
        {
            var pane = grid.RowSelectorPane;
            int margin = grid.SideMargin.Visible ? grid.SideMargin.Width : 0;
            if (margin > 0)
            {
                using (var brush = new SolidBrush(grid.SideMargin.BackColor.IsEmpty ? SystemColors.Control : grid.SideMargin.BackColor))
                {
                    graphics.FillRectangle(brush, 0, area.Y, margin, area.Height);
                }
            }
            if (!pane.Visible || pane.Width <= 0)
            {
                return;
            }
            var box = new Rectangle(margin, area.Y, pane.Width, area.Height);
            using (var brush = new SolidBrush(pane.BackColor.IsEmpty ? SystemColors.Control : pane.BackColor))
            {
                graphics.FillRectangle(brush, box);
            }
            graphics.DrawRectangle(SystemPens.ControlDark, box.X, box.Y, box.Width - 1, box.Height - 1);
            if (row == grid.CurrentRowInternal)
            {
                int middle = box.Y + box.Height / 2;
                var mark = new[] { new Point(box.X + 4, middle - 4), new Point(box.X + 4, middle + 4), new Point(box.X + 8, middle) };
                graphics.FillPolygon(SystemBrushes.ControlText, mark);
            }
        }

        private Color RowBackColor(Row row, int ordinal)
        {
            if (row is ColumnManagerRow || row is GroupByRow || row is GroupManagerRow)
            {
                return row.BackColor.IsEmpty ? SystemColors.Control : row.BackColor;
            }
            if (row is DataRow dataRow)
            {
                if (grid.SelectedRows.Contains(row))
                {
                    return grid.SelectionBackColor;
                }
                if (!row.BackColor.IsEmpty)
                {
                    return row.BackColor;
                }
                var styles = grid.DataRowTemplateStyles;
                if (styles.Count > 0)
                {
                    var style = styles[ordinal % styles.Count];
                    if (!style.BackColor.IsEmpty)
                    {
                        return style.BackColor;
                    }
                }
                return grid.BackColor;
            }
            return row.BackColor.IsEmpty ? grid.BackColor : row.BackColor;
        }

        private Font FontOf(VisualGridElement element, Row row)
        {
            return element.Font ?? row.Font ?? grid.Font;
        }

        public void PaintCells(Graphics graphics, CellRow row)
        {
            bool header = row is ColumnManagerRow;
            bool selected = !header && grid.SelectedRows.Contains(row);
            using (var pen = new Pen(grid.GridLineColor) { DashStyle = grid.GridLineStyle })
            {
                foreach (var pair in grid.ColumnAreas(line, lineArea))
                {
                    var column = pair.Key;
                    var area = pair.Value;
                    var cell = row.Cells[column];
                    if (cell == null)
                    {
                        continue;
                    }
                    cell.DisplayRectangle = area;

                    if (selected && cell == grid.CurrentCellInternal && !grid.CellSelectionBackColor.IsEmpty)
                    {
                        using (var brush = new SolidBrush(grid.CellSelectionBackColor))
                        {
                            graphics.FillRectangle(brush, area);
                        }
                    }
                    else if (!selected && !cell.BackColor.IsEmpty)
                    {
                        using (var brush = new SolidBrush(cell.BackColor))
                        {
                            graphics.FillRectangle(brush, area);
                        }
                    }

                    if (header)
                    {
                        ControlPaint.DrawBorder3D(graphics, area, Border3DStyle.RaisedInner);
                    }
                    else
                    {
                        graphics.DrawLine(pen, area.Right - 1, area.Top, area.Right - 1, area.Bottom - 1);
                        graphics.DrawLine(pen, area.Left, area.Bottom - 1, area.Right - 1, area.Bottom - 1);
                    }

                    if (!header && column.CellViewer != null)
                    {
                        var state = graphics.Save();
                        try
                        {
                            graphics.SetClip(area);
                            graphics.TranslateTransform(area.X, area.Y);
                            var args = new GridPaintEventArgs(graphics, new Rectangle(0, 0, area.Width, area.Height));
                            if (column.CellViewer.PaintCellValue(args, cell))
                            {
                                continue;
                            }
                        }
                        finally
                        {
                            graphics.Restore(state);
                        }
                    }

                    Color color = selected ? grid.SelectionForeColor
                        : !cell.ForeColor.IsEmpty ? cell.ForeColor
                        : !row.ForeColor.IsEmpty ? row.ForeColor
                        : grid.ForeColor;
                    var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
                    var alignment = header && row is ColumnManagerRow manager ? manager.HorizontalAlignment : column.HorizontalAlignment;
                    if (!header && cell.HorizontalAlignment != HorizontalAlignment.Left)
                    {
                        alignment = cell.HorizontalAlignment;
                    }
                    flags |= alignment == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                        : alignment == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;

                    var textArea = Rectangle.Inflate(area, -3, 0);
                    if (header && column.SortDirection != SortDirection.None)
                    {
                        textArea.Width -= 12;
                        int x = area.Right - 12;
                        int middle = area.Y + area.Height / 2;
                        var mark = column.SortDirection == SortDirection.Ascending
                            ? new[] { new Point(x, middle + 2), new Point(x + 8, middle + 2), new Point(x + 4, middle - 2) }
                            : new[] { new Point(x, middle - 2), new Point(x + 8, middle - 2), new Point(x + 4, middle + 2) };
                        graphics.FillPolygon(SystemBrushes.ControlDark, mark);
                    }
                    TextRenderer.DrawText(graphics, cell.DisplayText, FontOf(cell, row), textArea, color, flags);
                }
            }
        }

        public void PaintGroupByRow(Graphics graphics, GroupByRow row)
        {
            var level = row.ParentGrid;
            var titles = level == null ? new string[0]
                : level.GroupTemplates.Cast<Group>().Select(g => level.Columns[g.GroupBy]?.Title ?? g.GroupBy).Where(t => !string.IsNullOrEmpty(t)).ToArray();
            string text = titles.Length > 0 ? string.Join("  >  ", titles) : row.NoGroupText;
            var font = row.CellFont ?? row.Font ?? grid.Font;
            var area = new Rectangle(lineArea.X + grid.LeftOfColumns + 4, lineArea.Y, Math.Max(1, lineArea.Width - grid.LeftOfColumns - 8), lineArea.Height);
            TextRenderer.DrawText(graphics, text, font, area, titles.Length > 0 ? grid.ForeColor : SystemColors.GrayText,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        public void PaintGroupManagerRow(Graphics graphics, GroupManagerRow row)
        {
            var group = row.ParentGroup;
            int x = grid.ColumnsStart(line);
            var box = new Rectangle(x + 2, lineArea.Y + (lineArea.Height - 9) / 2, 9, 9);
            graphics.FillRectangle(Brushes.White, box);
            using (var pen = new Pen(grid.TreeLineColor))
            {
                graphics.DrawRectangle(pen, box);
                graphics.DrawLine(pen, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                if (group != null && group.Collapsed)
                {
                    graphics.DrawLine(pen, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                }
            }
            string text = group == null ? string.Empty : group.Title + " (" + group.RowCount + ")";
            var area = new Rectangle(box.Right + 6, lineArea.Y, Math.Max(1, lineArea.Right - box.Right - 6), lineArea.Height);
            TextRenderer.DrawText(graphics, text, new Font(row.Font ?? grid.Font, FontStyle.Bold), area,
                row.ForeColor.IsEmpty ? grid.ForeColor : row.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        public void PaintText(Graphics graphics, Row row, string text)
        {
            int x = grid.ColumnsStart(line);
            var area = new Rectangle(x + 3, lineArea.Y, Math.Max(1, lineArea.Right - x - 6), lineArea.Height);
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            flags |= row.HorizontalAlignment == HorizontalAlignment.Center ? TextFormatFlags.HorizontalCenter
                : row.HorizontalAlignment == HorizontalAlignment.Right ? TextFormatFlags.Right : TextFormatFlags.Left;
            TextRenderer.DrawText(graphics, text, row.Font ?? grid.Font, area, row.ForeColor.IsEmpty ? grid.ForeColor : row.ForeColor, flags);
        }
    }
}
