/*
 * Rescales a font for the display resolution and draws or measures rotated text as glyph paths.
 * The Draw text methods call AdjustToNormalFontSize as well. Rotation.Draw fills an optional
 * shadow path and then the text path, both turned about APoint. Rotation.GetSize builds the same
 * kind of path at the origin and reports how large its bounding box is after rotation.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GfxLib
{
    public class Text
    {
        /// <summary>
        /// Returns a new Font that the caller owns, sized by 96 / DpiX: at 144 DPI, 12pt becomes
        /// 8pt. This constructor measures size in points, even if aFont used another unit.
        /// </summary>
        public static Font AdjustToNormalFontSize(Graphics g, Font aFont)
        {
            return new Font(aFont.Name, aFont.Size * (96 / g.DpiX), aFont.Style);
        }
        public class Rotation
        {
            /// <summary>
            /// Works like Draw.AngleTextWithShadow but with full ContentAlignment support. It
            /// passes SizeInPoints to AddString and disposes the brushes and the StringFormat it
            /// creates.
            /// </summary>
            public static void Draw(Graphics g, string AText, int AAngle, Font AFont, Color ATextColor, Color AShadowColor, int ShadowDepth, Point APoint, ContentAlignment AContentAlignment)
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
                // As in the Draw version, the shadow is offset before rotation about APoint, so
                // its offset turns with the angle.
                Point sMinLocation = new Point(APoint.X + ShadowDepth, APoint.Y + ShadowDepth);
                GraphicsPath sFontPath;
                Matrix sMatrix;
                if (ShadowDepth != 0)
                {
                    sFontPath = new GraphicsPath();
                    sFontPath.AddString(AText, AFont.FontFamily, (int)AFont.Style, AFont.SizeInPoints, sMinLocation, sStrFormat);
                    if (AAngle != 0)
                    {
                        sMatrix = new Matrix();
                        sMatrix.RotateAt(AAngle, APoint, MatrixOrder.Append);
                        sFontPath.Transform(sMatrix);
                        sMatrix.Dispose();
                    }
                    // The shadow is filled before the text so the text path covers it.
                    using (SolidBrush sBrush = new SolidBrush(AShadowColor)) g.FillPath(sBrush, sFontPath);
                    sFontPath.Dispose();
                }
                sMinLocation = APoint;
                sFontPath = new GraphicsPath();
                sFontPath.AddString(AText, AFont.FontFamily, (int)AFont.Style, AFont.SizeInPoints, sMinLocation, sStrFormat);
                if (AAngle != 0)
                {
                    sMatrix = new Matrix();
                    sMatrix.RotateAt(AAngle, APoint, MatrixOrder.Append);
                    sFontPath.Transform(sMatrix);
                    sMatrix.Dispose();
                }
                using (SolidBrush sBrush = new SolidBrush(ATextColor)) g.FillPath(sBrush, sFontPath);
                sFontPath.Dispose();
                sStrFormat.Dispose();
            }
            /// <summary>
            /// Measures the ink bounds of the glyph path after rotating it about the origin. Only
            /// width and height are kept, so negative coordinates produced by the rotation do not
            /// matter.
            /// </summary>
            public static Size GetSize(Graphics g, string AText, int AAngle, Font AFont)
            {
                StringFormat sStrFormat = new StringFormat();
                Point sMinLocation;
                GraphicsPath sFontPath;
                Matrix sMatrix;
                sMinLocation = new Point(0, 0);
                sFontPath = new GraphicsPath();
                // Uses a default StringFormat, so the result does not depend on any alignment a
                // caller draws with.
                sFontPath.AddString(AText, AFont.FontFamily, (int)AFont.Style, AFont.SizeInPoints, sMinLocation, sStrFormat);
                if (AAngle != 0)
                {
                    sMatrix = new Matrix();
                    sMatrix.RotateAt(AAngle, new Point(0, 0), MatrixOrder.Append);
                    sFontPath.Transform(sMatrix);
                    sMatrix.Dispose();
                }
                // Fractional bounds are truncated. A 53.7-wide path gives 53, and a path about 100
                // by 20 rotated 90 degrees gives about 20 by 100.
                Size sSize = new Size((int)sFontPath.GetBounds().Width, (int)sFontPath.GetBounds().Height);
                sFontPath.Dispose();
                sStrFormat.Dispose();
                return sSize;
            }
        }
    }
}
