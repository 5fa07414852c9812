using System;
using System.Drawing;
using System.Drawing.Imaging;

namespace GfxLib
{
    /// <summary>
    /// Effets appliqués aux images. Chaque fonction renvoie une nouvelle image et laisse la source
    /// intacte.
    /// </summary>
    public static class Images
    {
        // Applique une transformation à chaque pixel d'une copie 32 bits de l'image
        private static Bitmap Transform(Image AImage, Func<Color, Color> AColor)
        {
            Bitmap _Source = new Bitmap(AImage);
            Bitmap _Result = new Bitmap(_Source.Width, _Source.Height, PixelFormat.Format32bppArgb);
            for (int y = 0; y < _Source.Height; y++)
                for (int x = 0; x < _Source.Width; x++)
                    _Result.SetPixel(x, y, AColor(_Source.GetPixel(x, y)));
            _Source.Dispose();
            return _Result;
        }

        /// <summary>
        /// Image en niveaux de gris dont l'opacité est décalée de AAlpha (négatif : plus
        /// transparente).
        /// </summary>
        public static Bitmap GrayScale(Image AImage, int AAlpha)
        {
            return Transform(AImage, c => Color.FromArgb(Misc.Bound(c.A + AAlpha), Misc.GetGrayScaleColor(c, 0)));
        }

        /// <summary>
        /// Image en niveaux de gris dont la luminosité est décalée de AGrayScale (négatif : plus
        /// sombre).
        /// </summary>
        public static Bitmap ConvertToGrayScale(Image AImage, int AGrayScale)
        {
            return Transform(AImage, c => Misc.GetGrayScaleColor(c, AGrayScale));
        }

        /// <summary>
        /// Décale l'opacité de chaque pixel de AAlpha, les couleurs restent.
        /// </summary>
        public static Bitmap AlphaChange(Image AImage, int AAlpha)
        {
            return Transform(AImage, c => Color.FromArgb(Misc.Bound(c.A + AAlpha), c));
        }

        /// <summary>
        /// Décale la luminosité de chaque pixel de AIntensity, l'opacité reste.
        /// </summary>
        public static Bitmap IntensityChange(Image AImage, int AIntensity)
        {
            return Transform(AImage, c => Misc.ChangeContrastColor(c, AIntensity));
        }

        /// <summary>
        /// Opacité en pourcentage : 100 laisse l'image telle quelle, 0 la rend invisible.
        /// </summary>
        public static Bitmap Opacity(Image AImage, float AOpacity)
        {
            return Transform(AImage, c => Color.FromArgb(Misc.Bound((int)Math.Round(c.A * AOpacity / 100f)), c));
        }
    }
}
