/*
 * Static GDI+ painting helpers for a ModDataGridView: cell backgrounds, header cells, sort arrows
 * and edge shadows. Cell-painting handlers pass their DataGridViewCellPaintingEventArgs in.
 * DefaultCellBackGround picks top and bottom colors from the grid's properties based on selection
 * and odd row index, then hands them to CellBackGround, which fills according to the shared static
 * BrushMode. FlatWebCell picks one flat color from WebFlatAppearance and delegates to
 * FlatWebCellBackground, while FlatWebHeaderCell paints a gray header and, on the sorted column,
 * an ArrowUp or ArrowDown triangle. Shadows tiles corner and strip images along the four edges of
 * the control.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CustomGrid
{
    /// <summary>
    /// Stateless apart from BrushMode, which every grid shares, so changing it changes how every
    /// later CellBackGround call fills.
    /// </summary>
    public static class Draw
    {
        /// <summary>
        /// Fill style read by CellBackGround and DefaultCellBackGround; only Gradient is tested, so
        /// None and Solid both take the solid path.
        /// </summary>
        public enum Brush
        {
            None,
            Solid,
            Gradient,
        }

        /// <summary>
        /// Read on every paint call rather than cached, so a change shows on the next repaint.
        /// </summary>
        public static Brush BrushMode = Brush.Gradient;

        /// <summary>
        /// Convenience overload that always asks for the dash-dot vertical line.
        /// </summary>
        public static void CellBackGround(DataGridViewCellPaintingEventArgs e, ModDataGridView aGrid, Color aTopColor, Color aBottomColor, bool aShowSelectedRow)
        {
            CellBackGround(e, aGrid, aTopColor, aBottomColor, true, aShowSelectedRow);
        }
        /// <summary>
        /// Fills the cell bounds, then may draw a dash-dot line on the cell's right edge. The line
        /// needs at least one selected row in the grid, and it is skipped for the first selected
        /// row while aShowSelectedRow is true; with no selection at all, no line is drawn.
        /// </summary>
        public static void CellBackGround(DataGridViewCellPaintingEventArgs e, ModDataGridView aGrid, Color aTopColor, Color aBottomColor, bool aDrawVerticalLine, bool aShowSelectedRow)
        {
            Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width, e.CellBounds.Height);
            // The vertical gradient runs from aTopColor at the top edge to aBottomColor at the
            // bottom edge; the solid path uses aTopColor only and ignores aBottomColor.
            if (BrushMode == Brush.Gradient)
                e.Graphics.FillRectangle(new LinearGradientBrush(rect, aTopColor, aBottomColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical), rect);
            else
                e.Graphics.FillRectangle(new SolidBrush(aTopColor), rect);

            // SelectedRows[0] is only read after this count check, so an empty selection cannot
            // index out of range.
            if (aGrid.SelectedRows.Count != 0)
                if (e.RowIndex != aGrid.SelectedRows[0].Index || !aShowSelectedRow)
                    if (aDrawVerticalLine) {
                        Pen cellPenDot = new Pen(Color.Gainsboro, 1f);
                        cellPenDot.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDot;
                        // The line sits on the last pixel column inside the cell: for Left 100 and
                        // Width 50 it is drawn at x = 149, from Top down to Top + Height - 1.
                        e.Graphics.DrawLine(cellPenDot, new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height - 1));
                    }
        }

        public static void DefaultCellBackGround(DataGridViewCellPaintingEventArgs e, ModDataGridView aGrid)
        {
            DefaultCellBackGround(e, aGrid, true);
        }
        /// <summary>
        /// Starts from the normal row colors and only switches when the grid has a selection, so
        /// with nothing selected even odd rows keep the normal colors.
        /// </summary>
        public static void DefaultCellBackGround(DataGridViewCellPaintingEventArgs e, ModDataGridView aGrid, bool aShowSelectedRow)
        {
            Color topColor = aGrid.RowsBackColorTop;
            Color bottomColor = aGrid.RowsBackColorBottom;

            if (aGrid.SelectedRows.Count != 0)
            {
                if (BrushMode == Brush.Gradient)
                {
                    // The selection test comes first, so a selected odd row gets the selection
                    // colors, not the alternating ones.
                    if (aShowSelectedRow && e.RowIndex == aGrid.SelectedRows[0].Index)
                    {
                        topColor = aGrid.SelectionRowBackColorTop;
                        bottomColor = aGrid.SelectionRowBackColorBottom;
                    }
                    else if (e.RowIndex % 2 != 0)
                    {
                        // RowIndex 1, 3, 5 take the alternating colors; a header row with index -1
                        // also matches, since -1 % 2 is -1 in C#.
                        topColor = aGrid.AlternatingRowsBackColorTop;
                        bottomColor = aGrid.AlternatingRowsBackColorBottom;
                    }
                }
                else
                {
                    // In solid mode CellBackGround uses only topColor, so each case maps to a
                    // single color: RowsBackColorTop for even rows, RowsBackColorBottom for odd
                    // rows, SelectionRowBackColorBottom for the selected row.
                    topColor = aGrid.RowsBackColorTop;

                    if (aShowSelectedRow && e.RowIndex == aGrid.SelectedRows[0].Index)
                    {
                        topColor = aGrid.SelectionRowBackColorBottom;
                    }
                    else if (e.RowIndex % 2 != 0)
                    {
                        topColor = aGrid.RowsBackColorBottom;
                    }

                }

            }
            // Goes through the five-argument overload, so the dash-dot line is always requested
            // here.
            CellBackGround(e, aGrid, topColor, bottomColor, aShowSelectedRow);
        }

        /// <summary>
        /// Triangle with its apex at the top center and its base along the bottom edge; for rect
        /// (10, 20, 6, 3) the points are (13, 20), (16, 23) and (10, 23).
        /// </summary>
        public static void ArrowUp(Graphics g, Rectangle _Rect, Color _BrushColor, Color _PenColor)
        {
            GraphicsPath points = new GraphicsPath();

            points.Reset();          
            points.AddLine(new Point(_Rect.Left + _Rect.Width / 2, _Rect.Top), new Point(_Rect.Left + _Rect.Width, _Rect.Top + _Rect.Height));
            points.AddLine(new Point(_Rect.Left + _Rect.Width, _Rect.Top + _Rect.Height), new Point(_Rect.Left, _Rect.Top + _Rect.Height));
            points.AddLine(new Point(_Rect.Left, _Rect.Top + _Rect.Height), new Point(_Rect.Left + _Rect.Width / 2, _Rect.Top));

            // Filling before outlining keeps the outline on top of the fill.
            g.FillPath(new SolidBrush(_BrushColor), points);
            g.DrawPath(new Pen(_PenColor), points);
        }
        /// <summary>
        /// Mirror of ArrowUp: the base runs along the top edge and the apex sits at the bottom
        /// center; for rect (10, 20, 6, 3) the apex is (13, 23).
        /// </summary>
        public static void ArrowDown(Graphics g, Rectangle _Rect, Color _BrushColor, Color _PenColor)
        {
            GraphicsPath points = new GraphicsPath();

            points.Reset();
            points.AddLine(new Point(_Rect.Left, _Rect.Top), new Point(_Rect.Left + _Rect.Width, _Rect.Top));
            points.AddLine(new Point(_Rect.Left + _Rect.Width, _Rect.Top), new Point(_Rect.Left + _Rect.Width / 2, _Rect.Top + _Rect.Height));
            points.AddLine(new Point(_Rect.Left + _Rect.Width / 2, _Rect.Top + _Rect.Height), new Point(_Rect.Left, _Rect.Top));

            g.FillPath(new SolidBrush(_BrushColor), points);
            g.DrawPath(new Pen(_PenColor), points);
        }

        /// <summary>
        /// Paints one flat cell plus optional one-pixel border lines on its last pixel column
        /// (right) and last pixel row (bottom).
        /// </summary>
        public static void FlatWebCellBackground(Graphics g, Rectangle CellRect , Color CellColor, Color BorderColor, bool DrawVerticalLine, bool DrawHorizontalLine)
        {
            // White goes down first, so a CellColor with alpha below 255 blends against white
            // rather than whatever was painted there before.
            g.FillRectangle(new SolidBrush(Color.White), CellRect);
            g.FillRectangle(new SolidBrush(CellColor), CellRect);

            if (DrawVerticalLine)
                g.DrawLine(new Pen(BorderColor, 1f), new Point(CellRect.Left + CellRect.Width - 1, CellRect.Top), new Point(CellRect.Left + CellRect.Width - 1, CellRect.Top + CellRect.Height - 1));

            // Bottom border runs across the last pixel row, from Left to Left + Width - 1.
            if (DrawHorizontalLine)
                g.DrawLine(new Pen(BorderColor, 1f), new Point(CellRect.Left , CellRect.Top + CellRect.Height - 1), new Point(CellRect.Left + CellRect.Width - 1, CellRect.Top + CellRect.Height - 1));
        }
        /// <summary>
        /// Color precedence: the selected row over the odd-row color over the normal row color. The
        /// selection check is used only when ShowSelectedRow is set and the grid has a selection.
        /// The bottom line is always drawn.
        /// </summary>
        public static void FlatWebCell(DataGridViewCellPaintingEventArgs e, ModDataGridView _DataGridView)
        {
            Color CellBorderColor = _DataGridView.WebFlatAppearance.CellBorderColor;
            Color RowsColor = _DataGridView.WebFlatAppearance.RowsColor;
            Color OddRowsColor = _DataGridView.WebFlatAppearance.OddRowsColor;
            Color SelectedRowsColor = _DataGridView.WebFlatAppearance.SelectedRowsColor;

            Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width, e.CellBounds.Height);
            Color topColor = RowsColor;
            // Odd row indices such as 1 and 3 use OddRowsColor; even ones keep RowsColor.
            if (e.RowIndex % 2 != 0)
                topColor = OddRowsColor;
            bool isSelected = false;
            if (_DataGridView.ShowSelectedRow)
            {
                if (_DataGridView.SelectedRows.Count != 0)
                    if (e.RowIndex == _DataGridView.SelectedRows[0].Index)
                    {
                        topColor = SelectedRowsColor;
                        isSelected = true;
                    }
            }

            bool isVertical = false;
            // The right divider is left off for the column matching GetLastVisibleColumnIndex and
            // for every cell of the selected row, so the selected row paints without column
            // dividers.
            if (e.ColumnIndex != DataBaseLib.DataGrid.GetLastVisibleColumnIndex(_DataGridView) && !isSelected)
                isVertical = true;

            FlatWebCellBackground(e.Graphics, rect, topColor, CellBorderColor, isVertical, true);
        }
        /// <summary>
        /// Header colors are fixed here rather than read from WebFlatAppearance: a light gray fill
        /// with white dividers.
        /// </summary>
        public static void FlatWebHeaderCell(DataGridViewCellPaintingEventArgs e, ModDataGridView _DataGridView)
        {
            Color BorderColor = Color.White;
            Color BackColor = Color.FromArgb(230, 230, 230);




            Rectangle rect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width, e.CellBounds.Height);
            // The gray fill is opaque, so this white layer is fully covered; it mirrors the
            // two-step fill in FlatWebCellBackground.
            e.Graphics.FillRectangle(new SolidBrush(Color.White), rect);


            e.Graphics.FillRectangle(new SolidBrush(BackColor), rect);

            // The last visible column gets no right divider, matching the body cells drawn by
            // FlatWebCell.
            if (e.ColumnIndex != DataBaseLib.DataGrid.GetLastVisibleColumnIndex(_DataGridView))
                e.Graphics.DrawLine(new Pen(BorderColor, 1f), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height - 1));

            e.Graphics.DrawLine(new Pen(BorderColor, 1f), new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height - 1), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height - 1));
            // An arrow appears only on a sortable column that is also the grid's SortedColumn.
            if (_DataGridView.Columns[e.ColumnIndex].SortMode != DataGridViewColumnSortMode.NotSortable)
            {
                if (_DataGridView.Columns[e.ColumnIndex] == _DataGridView.SortedColumn)
                {
                    // The arrow box is 6 by 3 pixels, 10 pixels in from the right and 6 up from
                    // the bottom; for a cell at (0, 0) sized 80 by 24 it covers x 70 to 76 and y
                    // 18 to 21.
                    Point p = new Point(e.CellBounds.Left + e.CellBounds.Width - 10, e.CellBounds.Top + e.CellBounds.Height - 6);
                    Size s = new Size(6, 3);
                    // Antialiasing is switched on only around the arrow; any SortOrder other than
                    // Ascending or Descending draws no arrow.
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                    if (_DataGridView.SortOrder == SortOrder.Ascending)
                        CustomGrid.Draw.ArrowUp(e.Graphics, new Rectangle(p.X, p.Y, s.Width, s.Height), Color.FromArgb(100, 0, 0, 0), Color.FromArgb(10, 255, 255, 255));
                    else if (_DataGridView.SortOrder == SortOrder.Descending)
                        CustomGrid.Draw.ArrowDown(e.Graphics, new Rectangle(p.X, p.Y, s.Width, s.Height), Color.FromArgb(100, 0, 0, 0), Color.FromArgb(10, 255, 255, 255));
                    // Set to None regardless of the mode in effect before this method ran.
                    e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

                }

            }

        }

        /// <summary>
        /// Each edge is drawn only when its Visible flag is set. Two optional corner images go at
        /// the ends, then an optional strip image is drawn at every single pixel step between them,
        /// so strip copies overlap. The top and bottom edges pass their images through
        /// GfxLib.Images.IntensityChange when the intensity is nonzero, disposing each temporary
        /// bitmap. The left and right edges draw their images unchanged.
        /// </summary>
        public static void Shadows(Graphics g, ModDataGridView _DataGridView)
        {
            int x = 0;
            // The top edge spans DisplayRectangle.Width, while the bottom edge later uses the
            // control's full Width.
            int width = _DataGridView.DisplayRectangle.Width;
            int y = 0;
            int height = _DataGridView.Height;

            //Top
            y = _DataGridView.ShadowMargin.Top;

            // The top row sits ShadowMargin.Top pixels down; the other edges start at 0.
            if (_DataGridView.Shadow.TopVisible)
            {
                if (_DataGridView.Shadow.TopLeftImage != null)
                {
                    if (_DataGridView.Shadow.TopIntensity != 0)
                        using (Bitmap sImage = GfxLib.Images.IntensityChange(_DataGridView.Shadow.TopLeftImage, _DataGridView.Shadow.TopIntensity)) g.DrawImage(sImage, new Rectangle(x, y, _DataGridView.Shadow.TopLeftImage.Width, _DataGridView.Shadow.TopLeftImage.Height));
                    else
                        g.DrawImage(_DataGridView.Shadow.TopLeftImage, new Rectangle(x, y, _DataGridView.Shadow.TopLeftImage.Width, _DataGridView.Shadow.TopLeftImage.Height));
                    // Moves the strip's start past the left corner.
                    x += _DataGridView.Shadow.TopLeftImage.Width;
                }
                if (_DataGridView.Shadow.TopRightImage != null)
                {
                    if (_DataGridView.Shadow.TopIntensity != 0)
                        using (Bitmap sImage = GfxLib.Images.IntensityChange(_DataGridView.Shadow.TopRightImage, _DataGridView.Shadow.TopIntensity)) g.DrawImage(sImage, new Rectangle(width - _DataGridView.Shadow.TopRightImage.Width, y, _DataGridView.Shadow.TopRightImage.Width, _DataGridView.Shadow.TopRightImage.Height));
                    else
                        g.DrawImage(_DataGridView.Shadow.TopRightImage, new Rectangle(width - _DataGridView.Shadow.TopRightImage.Width, y, _DataGridView.Shadow.TopRightImage.Width, _DataGridView.Shadow.TopRightImage.Height));
                    // The strip's last position stops one pixel before the right corner: for a
                    // width of 300 and an 8-pixel corner, the corner starts at 292 and the strip
                    // runs through 291.
                    width -= _DataGridView.Shadow.TopRightImage.Width + 1;
                }
                if (_DataGridView.Shadow.TopImage != null)
                {
                    // Inclusive bound, one draw per pixel: with an 8-pixel left corner and width
                    // 291, this makes 284 draws.
                    for (int i = x; i <= width; i++)
                    {
                        // IntensityChange runs again on every iteration, so each strip copy gets
                        // its own temporary bitmap.
                        if (_DataGridView.Shadow.TopIntensity != 0)
                            using (Bitmap sImage = GfxLib.Images.IntensityChange(_DataGridView.Shadow.TopImage, _DataGridView.Shadow.TopIntensity)) g.DrawImage(sImage, new Rectangle(i, y, _DataGridView.Shadow.TopImage.Width, _DataGridView.Shadow.TopImage.Height));
                        else
                            g.DrawImage(_DataGridView.Shadow.TopImage, new Rectangle(i, y, _DataGridView.Shadow.TopImage.Width, _DataGridView.Shadow.TopImage.Height));
                    }
                }
               
            }


            //Bottom
            x = 0;
            // Resets the horizontal range for the bottom edge; x was reset just above.
            width = _DataGridView.Width;

            if (_DataGridView.Shadow.BottomVisible)
            {
                if (_DataGridView.Shadow.BottomLeftImage != null)
                {
                    // Each bottom image takes y from its own height, so images of different
                    // heights all sit flush with the bottom edge.
                    y = _DataGridView.Height - _DataGridView.Shadow.BottomLeftImage.Height;

                    // The left corner is placed at 0, like the middle strip and right corner.
                    if (_DataGridView.Shadow.BottomIntensity != 0)
                        using (Bitmap sImage = GfxLib.Images.IntensityChange(_DataGridView.Shadow.BottomLeftImage, _DataGridView.Shadow.BottomIntensity)) g.DrawImage(sImage, new Rectangle(0, y, _DataGridView.Shadow.BottomLeftImage.Width, _DataGridView.Shadow.BottomLeftImage.Height));
                    else
                        g.DrawImage(_DataGridView.Shadow.BottomLeftImage, new Rectangle(0, y, _DataGridView.Shadow.BottomLeftImage.Width, _DataGridView.Shadow.BottomLeftImage.Height));
                    // The strip starts after the left corner's width.
                    x += _DataGridView.Shadow.BottomLeftImage.Width;
                }
                if (_DataGridView.Shadow.BottomRightImage != null)
                {
                    y = _DataGridView.Height - _DataGridView.Shadow.BottomRightImage.Height;

                    if (_DataGridView.Shadow.BottomIntensity != 0)
                        using (Bitmap sImage = GfxLib.Images.IntensityChange(_DataGridView.Shadow.BottomRightImage, _DataGridView.Shadow.BottomIntensity)) g.DrawImage(sImage, new Rectangle(width - _DataGridView.Shadow.BottomRightImage.Width, y, _DataGridView.Shadow.BottomRightImage.Width, _DataGridView.Shadow.BottomRightImage.Height));
                    else
                        g.DrawImage(_DataGridView.Shadow.BottomRightImage, new Rectangle(width - _DataGridView.Shadow.BottomRightImage.Width, y, _DataGridView.Shadow.BottomRightImage.Width, _DataGridView.Shadow.BottomRightImage.Height));
                    // Same one-pixel gap before the right corner as on the top edge.
                    width -= _DataGridView.Shadow.BottomRightImage.Width + 1;
                }

                if (_DataGridView.Shadow.BottomImage != null)
                {
                    y = _DataGridView.Height - _DataGridView.Shadow.BottomImage.Height;
                    // Inclusive pixel-by-pixel tiling, as on the top edge.
                    for (int i = x; i <= width; i++)
                    {                        
                        if (_DataGridView.Shadow.BottomIntensity != 0)
                            using (Bitmap sImage = GfxLib.Images.IntensityChange(_DataGridView.Shadow.BottomImage, _DataGridView.Shadow.BottomIntensity)) g.DrawImage(sImage, new Rectangle(i, y, _DataGridView.Shadow.BottomImage.Width, _DataGridView.Shadow.BottomImage.Height));
                        else
                            g.DrawImage(_DataGridView.Shadow.BottomImage, new Rectangle(i, y, _DataGridView.Shadow.BottomImage.Width, _DataGridView.Shadow.BottomImage.Height));
                    }
                }

            }



            //Left
            y = 0;
            // Vertical counterpart of the bottom edge: y runs down past the top corner, and height
            // shrinks by the bottom corner.
            height = _DataGridView.Height;

            if (_DataGridView.Shadow.LeftVisible)
            {
                if (_DataGridView.Shadow.LeftTopImage != null)
                {
                    // Left corners and strip are placed from 0, in the control's own coordinates.
                    g.DrawImage(_DataGridView.Shadow.LeftTopImage, new Rectangle(0, 0, _DataGridView.Shadow.LeftTopImage.Width, _DataGridView.Shadow.LeftTopImage.Height));
                    // The strip starts below the top-left corner.
                    y += _DataGridView.Shadow.LeftTopImage.Height;
                }
                if (_DataGridView.Shadow.LeftBottomImage != null)
                {
                    g.DrawImage(_DataGridView.Shadow.LeftBottomImage, new Rectangle(0, _DataGridView.Height - _DataGridView.Shadow.LeftBottomImage.Height, _DataGridView.Shadow.LeftBottomImage.Width, _DataGridView.Shadow.LeftBottomImage.Height));
                    // The strip's last row is one pixel above the bottom-left corner.
                    height -= _DataGridView.Shadow.LeftBottomImage.Height + 1;
                }

                if (_DataGridView.Shadow.LeftImage != null)
                {
                    // One strip draw per pixel row from y through height inclusive, always at x =
                    // 0.
                    for (int i = y; i <= height; i++)
                    {
                        g.DrawImage(_DataGridView.Shadow.LeftImage, new Rectangle(0, i, _DataGridView.Shadow.LeftImage.Width, _DataGridView.Shadow.LeftImage.Height));
                    }
                } 

            }


            //Right
            y = 0;
            // Resets the vertical range, which the left edge shrank.
            height = _DataGridView.Height;            

            if (_DataGridView.Shadow.RightVisible)
            {
                if (_DataGridView.Shadow.RightTopImage != null)
                {
                    // The right corners are offset from the control's Width, the top one at 0.
                    g.DrawImage(_DataGridView.Shadow.RightTopImage, new Rectangle(_DataGridView.Width - _DataGridView.Shadow.RightTopImage.Width, 0, _DataGridView.Shadow.RightTopImage.Width, _DataGridView.Shadow.RightTopImage.Height));                   
                    // The strip starts below the top-right corner.
                    y += _DataGridView.Shadow.RightTopImage.Height;
                }
                if (_DataGridView.Shadow.RightBottomImage != null)
                {
                     g.DrawImage(_DataGridView.Shadow.RightBottomImage, new Rectangle(_DataGridView.Width - _DataGridView.Shadow.RightBottomImage.Width, _DataGridView.Height - _DataGridView.Shadow.RightBottomImage.Height, _DataGridView.Shadow.RightBottomImage.Width, _DataGridView.Shadow.RightBottomImage.Height));
                    // The strip's last row is one pixel above the bottom-right corner.
                    height -= _DataGridView.Shadow.RightBottomImage.Height+1;
                }

                if (_DataGridView.Shadow.RightImage != null)
                {
                    // Each strip copy is right-aligned, placed at Width minus the strip image's
                    // own width.
                    for (int i = y; i <= height; i++)
                    {
                        g.DrawImage(_DataGridView.Shadow.RightImage, new Rectangle(_DataGridView.Width - _DataGridView.Shadow.RightImage.Width, i, _DataGridView.Shadow.RightImage.Width, _DataGridView.Shadow.RightImage.Height));
                    }
                }

            }

        }
    }
}
