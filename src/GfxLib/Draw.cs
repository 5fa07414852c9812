/*
 * Static GDI+ drawing helpers for rectangles, rectangle outlines with a chosen set of rounded
 * corners, and text with an optional drop shadow. The rounded-corner methods share
 * GetRoundRectanglePath, which builds the outline as a single figure that the caller then strokes
 * or fills. The text methods turn a TTextAligment or ContentAlignment into a StringFormat. Where
 * they draw a shadow, it is drawn first at ShadowDepth pixels right and down, and the text is
 * drawn over it. The DrawString-based methods shrink the font by 96 / DpiX, while
 * AngleTextWithShadow builds the glyphs as a path so they can be rotated.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
namespace GfxLib
{
    public class Draw
    {
        /// <summary>
        /// Wraps the colour in a new SolidBrush and forwards to the Brush overload.
        /// </summary>
        public static void Rectangle(Graphics g, Rectangle aRect, Color aColor, Color aBorderColor, int aBorderWidth)
        {
            Rectangle(g, aRect, new SolidBrush(aColor), aBorderColor, aBorderWidth);
        }
        public static void Rectangle(Graphics g, Rectangle aRect, Brush aBrush, Color aBorderColor, int aBorderWidth)
        {
            // The border is stroked first and only for a positive width. The fill drawn next
            // paints over any part of the pen that falls inside the fill rectangle.
            if (aBorderWidth > 0) g.DrawRectangle(new Pen(aBorderColor, aBorderWidth), aRect);
            // Without smoothing, DrawRectangle covers one pixel more than FillRectangle on the
            // right and bottom, so the fill is adjusted to match. For example, rect (10,10,20,20)
            // with a border gets fill (11,11,19,19), which covers x 11..29 inside the outline at x
            // 10 and 30. Without a border it gets fill (10,10,21,21), matching the footprint an
            // outline would have. The inset is one pixel whatever the border width.
            if (g.SmoothingMode == SmoothingMode.None)
                aRect = new Rectangle(aRect.Left + (aBorderWidth == 0 ? 0 : 1), aRect.Top + (aBorderWidth == 0 ? 0 : 1), aRect.Width + (aBorderWidth == 0 ? 1 : -1), aRect.Height + (aBorderWidth == 0 ? 1 : -1));
            g.FillRectangle(aBrush, aRect);
        }
        /// <summary>
        /// Builds a clockwise outline whose corner radius is AEllipse, using a 2*AEllipse arc box.
        /// All rounds every corner, Top and Bottom round the two corners on that side, Left and
        /// Right round the two corners on that side, and None rounds none. The caller owns the
        /// returned path and must dispose it.
        /// </summary>
        public static GraphicsPath GetRoundRectanglePath(Rectangle ARect, int AEllipse, TPosition APosition)
        {
            int sEllipse2 = AEllipse * 2;
            GraphicsPath sGp = new GraphicsPath();
            sGp.Reset();
            int sR = AEllipse;
            // sR here is the inset where the top edge starts, which is the top-left corner. It is
            // zero exactly when that corner has no arc.
            switch (APosition)
            {
                case TPosition.Bottom:
                case TPosition.Right:
                case TPosition.None:
                    {
                        sR = 0;
                        break;
                    }
                default:
                    {
                        sR = AEllipse;
                        break;
                    }
            }
            // Top edge. Each AddLine or AddArc joins the previous figure point, so every edge and
            // arc must be added in clockwise order.
            // Right n'arrondit que la fin du bord haut : le bord s'arrête où son arc commence.
            sGp.AddLine(ARect.Left + sR, ARect.Top, ARect.Right - 1 - (APosition == TPosition.Right ? AEllipse : sR), ARect.Top);
            // With ARect (0,0,100,50) and AEllipse 10, this arc's box is (79,0,20,20). It runs
            // from (89,0), where the top edge ended, down to (99,10), where the right edge begins.
            if ((((APosition == TPosition.All) || (APosition == TPosition.Top)) || (APosition == TPosition.Right)))
            {
                sGp.AddArc(ARect.Right - 1 - sEllipse2, ARect.Top, sEllipse2, sEllipse2, -90, 90);
            }
            if (((APosition == TPosition.Left) || (APosition == TPosition.None)))
            {
                sR = 0;
            }
            else
            {
                sR = AEllipse;
            }
            // Right - 1 and Bottom - 1 keep the outline on the rectangle's last pixel column and
            // row rather than one pixel outside it. When an edge ends short of a square corner,
            // the path joins the gap to the next segment with a straight line.
            sGp.AddLine(ARect.Right - 1, ARect.Top + sR, ARect.Right - 1, ARect.Bottom - 1 - sR);
            if ((((APosition == TPosition.All) || (APosition == TPosition.Bottom)) || (APosition == TPosition.Right)))
            {
                sGp.AddArc(ARect.Right - 1 - sEllipse2, ARect.Bottom - 1 - sEllipse2, sEllipse2, sEllipse2, 0, 90);
            }
            if (((APosition == TPosition.Top) || (APosition == TPosition.None)))
            {
                sR = 0;
            }
            else
            {
                sR = AEllipse;
            }
            // The bottom edge runs right to left, matching the clockwise order.
            sGp.AddLine(ARect.Right - 1 - sR, ARect.Bottom - 1, ARect.Left + sR, ARect.Bottom - 1);
            if ((((APosition == TPosition.All) || (APosition == TPosition.Bottom)) || (APosition == TPosition.Left)))
            {
                sGp.AddArc(ARect.Left, ARect.Bottom - 1 - sEllipse2, sEllipse2, sEllipse2, 90, 90);
            }
            if (((APosition == TPosition.Right) || (APosition == TPosition.None)))
            {
                sR = 0;
            }
            else
            {
                sR = AEllipse;
            }
            // The end of the left edge is worked out inline and takes the same inset as the
            // top-left arc that follows it, none where that corner is square.
            sGp.AddLine(ARect.Left, ARect.Bottom - 1 - sR, ARect.Left, ARect.Top + (((APosition == TPosition.Bottom) || (APosition == TPosition.Right) || (APosition == TPosition.None)) ? 0 : AEllipse));
            // For each of the six positions named here, this arc or the left edge ends at the
            // point where the top edge began, so the outline meets up without CloseFigure.
            if ((((APosition == TPosition.All) || (APosition == TPosition.Top)) || (APosition == TPosition.Left)))
            {
                sGp.AddArc(ARect.Left, ARect.Top, sEllipse2, sEllipse2, 180, 90);
            }
            return sGp;
        }
        public static void RoundRectangle(Graphics g, Rectangle ARect, int AEllipse, Pen APen, TPosition APosition)
        {
            TPosition sPos = APosition;
            // A zero radius forces None, so no arc with a zero-sized box is added and every edge
            // runs straight into its corner.
            if (AEllipse == 0) sPos = TPosition.None;
            // The using block disposes the temporary path once it has been stroked.
            using (GraphicsPath sPath = GetRoundRectanglePath(ARect, AEllipse, sPos)) g.DrawPath(APen, sPath);
        }
        public static void FillRoundRectangle(Graphics g, Rectangle ARect, int AEllipse, Brush ABrush, TPosition APosition)
        {
            TPosition sPos = APosition;
            if (AEllipse == 0) sPos = TPosition.None;
            using (GraphicsPath sPath = GetRoundRectanglePath(ARect, AEllipse, sPos)) g.FillPath(ABrush, sPath);
        }
        /// <summary>
        /// Draws the shadow copy first and then the text on top, both inside the rectangle. Any
        /// alignment value not listed leaves the StringFormat at its default Near, which is left
        /// alignment.
        /// </summary>
        public static void TextWithShadow(Graphics g, string AText, Font AFont, Color ATextColor, Color AShadowColor, int ShadowDepth, Rectangle ARect, TTextAligment ATextAlignment, TextRenderingHint ATextRendering, StringTrimming ATextTrimming)
        {
            StringFormat sStrFormat = new StringFormat();
            switch (ATextAlignment)
            {
                case TTextAligment.Left:
                    {
                        sStrFormat.Alignment = StringAlignment.Near;
                        break;
                    }
                case TTextAligment.Center:
                    {
                        sStrFormat.Alignment = StringAlignment.Center;
                        break;
                    }
                case TTextAligment.Right:
                    {
                        sStrFormat.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            sStrFormat.Trimming = ATextTrimming;
            g.TextRenderingHint = ATextRendering;
            // The shadow keeps the full rectangle size and is only shifted. With ShadowDepth 0 it
            // lies exactly under the text and is hidden by it.
            Rectangle sShadowRect = new Rectangle(ARect.Left + ShadowDepth, ARect.Top + ShadowDepth, ARect.Width, ARect.Height);
            try
            {
                g.DrawString(AText, GfxLib.Text.AdjustToNormalFontSize(g, AFont), new SolidBrush(AShadowColor), sShadowRect, sStrFormat);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show(sShadowRect.ToString());
            }
            // Each call to AdjustToNormalFontSize creates a new Font, so the shadow and the text
            // each get their own.
            g.DrawString(AText, GfxLib.Text.AdjustToNormalFontSize(g, AFont), new SolidBrush(ATextColor), ARect, sStrFormat);
        }
        /// <summary>
        /// Unlike TextWithShadow, this sets both horizontal and vertical alignment from the
        /// ContentAlignment and skips the shadow when ShadowDepth is 0. MiddleRight, for instance,
        /// gives Alignment Far with LineAlignment Center.
        /// </summary>
        public static void TextRectWithShadow(Graphics g, string AText, Font AFont, Color ATextColor, Color AShadowColor, int ShadowDepth, Rectangle ARect, ContentAlignment AContentAlignment, TextRenderingHint ATextRendering, StringTrimming ATextTrimming)
        {
            // The font size is rescaled inline with the same formula as
            // Text.AdjustToNormalFontSize. DpiX is a float, so 96 / DpiX is not integer division:
            // at 120 DPI a 10pt font becomes 8pt.
            Font sFont = new Font(AFont.Name, AFont.Size * (96 / g.DpiX), AFont.Style);
            StringFormat sStrFormat = new StringFormat();
            switch (AContentAlignment)
            {
                //Horizontal
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        sStrFormat.Alignment = StringAlignment.Near;
                        break;
                    }
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        sStrFormat.Alignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        sStrFormat.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            //Vertical
            switch (AContentAlignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        sStrFormat.LineAlignment = StringAlignment.Near;
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    {
                        sStrFormat.LineAlignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        sStrFormat.LineAlignment = StringAlignment.Far;
                        break;
                    }
            }
            sStrFormat.Trimming = ATextTrimming;
            g.TextRenderingHint = ATextRendering;
            Rectangle sRect;
            if (ShadowDepth != 0)
            {
                sRect = new Rectangle(ARect.Left + ShadowDepth, ARect.Top + ShadowDepth, ARect.Width, ARect.Height);
                try
                {
                    g.DrawString(AText, sFont, new SolidBrush(AShadowColor), sRect, sStrFormat);
                }
                catch (Exception)
                {
                }
            }
            g.DrawString(AText, sFont, new SolidBrush(ATextColor), ARect, sStrFormat);
            // The rescaled font is created by this method, so it is disposed here after both
            // draws.
            sFont.Dispose();
        }
        /// <summary>
        /// Draws at a point, not in a rectangle. The StringFormat alignment places the text
        /// relative to that point, so Center centres it on aPoint and Far makes it end there.
        /// </summary>
        public static void Text(Graphics g, string AText, Font AFont, Color ATextColor, Color AShadowColor, int ShadowDepth, Point aPoint, ContentAlignment AContentAlignment, TextRenderingHint ATextRendering, StringTrimming ATextTrimming)
        {
            StringFormat sStrFormat = new StringFormat();
            switch (AContentAlignment)
            {
                //Horizontal
                case ContentAlignment.TopLeft:
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.BottomLeft:
                    {
                        sStrFormat.Alignment = StringAlignment.Near;
                        break;
                    }
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    {
                        sStrFormat.Alignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    {
                        sStrFormat.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            //Vertical
            switch (AContentAlignment)
            {
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
                    {
                        sStrFormat.LineAlignment = StringAlignment.Near;
                        break;
                    }
                case ContentAlignment.MiddleLeft:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.MiddleRight:
                    {
                        sStrFormat.LineAlignment = StringAlignment.Center;
                        break;
                    }
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
                    {
                        sStrFormat.LineAlignment = StringAlignment.Far;
                        break;
                    }
            }
            sStrFormat.Trimming = ATextTrimming;
            g.TextRenderingHint = ATextRendering;
            Point sMinLocation;
            if (ShadowDepth != 0)
            {
                // The shadow is anchored ShadowDepth pixels right of and below aPoint, with the
                // same alignment as the text.
                sMinLocation = new Point(aPoint.X + ShadowDepth, aPoint.Y + ShadowDepth);
                try
                {
                    g.DrawString(AText, GfxLib.Text.AdjustToNormalFontSize(g, AFont), new SolidBrush(AShadowColor), sMinLocation, sStrFormat);
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show(sMinLocation.ToString());
                }
            }
            g.DrawString(AText, GfxLib.Text.AdjustToNormalFontSize(g, AFont), new SolidBrush(ATextColor), aPoint, sStrFormat);
        }
        /// <summary>
        /// Draws text with no shadow. Only horizontal alignment is set, so LineAlignment stays Near
        /// and the text starts at the top of the rectangle.
        /// </summary>
        public static void Text(Graphics g, string AText, Font AFont, Color ATextColor, Rectangle ARect, TTextAligment ATextAlignment,
            TextRenderingHint ATextRendering, StringTrimming ATextTrimming)
        {
            StringFormat sStrFormat = new StringFormat();
            switch (ATextAlignment)
            {
                case TTextAligment.Left:
                    {
                        sStrFormat.Alignment = StringAlignment.Near;
                        break;
                    }
                case TTextAligment.Center:
                    {
                        sStrFormat.Alignment = StringAlignment.Center;
                        break;
                    }
                case TTextAligment.Right:
                    {
                        sStrFormat.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            sStrFormat.Trimming = ATextTrimming;
            g.TextRenderingHint = ATextRendering;
            g.DrawString(AText, GfxLib.Text.AdjustToNormalFontSize(g, AFont), new SolidBrush(ATextColor), ARect, sStrFormat);
        }
        /// <summary>
        /// Turns the text into a glyph path so it can be rotated by AAngle degrees about APoint and
        /// then filled. The size passed to AddString is AFont.Size as it stands and is not rescaled
        /// by DPI.
        /// </summary>
        public static void AngleTextWithShadow(Graphics g, string AText, int AAngle, Font AFont, Color ATextColor, Color AShadowColor, int ShadowDepth, Point APoint, TTextAligment ATextAlignment,
            TextRenderingHint ATextRendering, StringTrimming ATextTrimming)
        {
            StringFormat sStrFormat = new StringFormat();
            switch (ATextAlignment)
            {
                case TTextAligment.Left:
                    {
                        sStrFormat.Alignment = StringAlignment.Near;
                        break;
                    }
                case TTextAligment.Center:
                    {
                        sStrFormat.Alignment = StringAlignment.Center;
                        break;
                    }
                case TTextAligment.Right:
                    {
                        sStrFormat.Alignment = StringAlignment.Far;
                        break;
                    }
            }
            sStrFormat.Trimming = ATextTrimming;
            g.TextRenderingHint = ATextRendering;
            // The shadow origin is offset from APoint, but it is rotated about APoint itself, so
            // the offset turns with the text. At 90 degrees, an offset of (d,d) ends up as (-d,d),
            // that is, below and to the left.
            Point sMinLocation = new Point(APoint.X + ShadowDepth, APoint.Y + ShadowDepth);
            GraphicsPath sFontPath;
            Matrix sMatrix;
            if (ShadowDepth != 0)
            {
                sFontPath = new GraphicsPath();
                // AddString takes the style as an int, hence the cast of the FontStyle flags.
                sFontPath.AddString(AText, AFont.FontFamily, (int)AFont.Style, AFont.Size, sMinLocation, sStrFormat);
                if (AAngle != 0)
                {
                    sMatrix = new Matrix();
                    // With the default downward y axis, a positive angle turns the path clockwise
                    // about the pivot.
                    sMatrix.RotateAt(AAngle, APoint, MatrixOrder.Append);
                    sFontPath.Transform(sMatrix);
                    sMatrix.Dispose();
                }
                g.FillPath(new SolidBrush(AShadowColor), sFontPath);
                sFontPath.Dispose();
            }
            // The main text path is rebuilt at APoint and filled after the shadow, so it is drawn
            // on top.
            sMinLocation = APoint;
            sFontPath = new GraphicsPath();
            sFontPath.AddString(AText, AFont.FontFamily, (int)AFont.Style, AFont.Size, sMinLocation, sStrFormat);
            if (AAngle != 0)
            {
                sMatrix = new Matrix();
                sMatrix.RotateAt(AAngle, APoint, MatrixOrder.Append);
                sFontPath.Transform(sMatrix);
                sMatrix.Dispose();
            }
            g.FillPath(new SolidBrush(ATextColor), sFontPath);
            sFontPath.Dispose();
        }
    }
}
