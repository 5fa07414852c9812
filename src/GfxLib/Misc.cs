using System;
using System.Drawing;
using System.Windows.Forms;

namespace GfxLib
{
    public static class Misc
    {
        /// <summary>
        /// Gris de même luminance que la couleur, décalé de AContrast. L'opacité reste.
        /// </summary>
        public static Color GetGrayScaleColor(Color AColor, int AContrast)
        {
            int _Gray = (int)Math.Round(AColor.R * 0.299 + AColor.G * 0.587 + AColor.B * 0.114);
            return ChangeContrastColor(Color.FromArgb(AColor.A, _Gray, _Gray, _Gray), AContrast);
        }

        /// <summary>
        /// Eclaircit (valeur positive) ou assombrit (valeur négative) la couleur, bornée de 0 à 255.
        /// </summary>
        public static Color ChangeContrastColor(Color AColor, int AValue)
        {
            return Color.FromArgb(AColor.A, Bound(AColor.R + AValue), Bound(AColor.G + AValue), Bound(AColor.B + AValue));
        }

        // Composante de couleur bornée de 0 à 255
        internal static int Bound(int AValue)
        {
            return Math.Max(0, Math.Min(255, AValue));
        }

        public static bool PointIsInRectangle(Point APoint, Rectangle ARect)
        {
            return ARect.Contains(APoint);
        }

        public static int GetTextWidth(string AText, Font AFont)
        {
            return TextRenderer.MeasureText(AText, AFont).Width;
        }

        public static int GetTextHeight(string AText, Font AFont)
        {
            return TextRenderer.MeasureText(AText, AFont).Height;
        }
    }
}
