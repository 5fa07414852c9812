/*
 * Test helpers that paint WinForms controls onto white bitmaps, count dark pixels in an image and
 * build solid-colour bitmaps, with test parallelisation turned off for the whole assembly.
 */
using System.Drawing;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace AgentPim.Tests
{
    // Peint un contrôle dans une image, sur fond blanc, comme il se peint à l'écran
    public static class Paint
    {
        public static Bitmap Render(Control AControl)
        {
            Bitmap _Bitmap = new Bitmap(AControl.Width, AControl.Height);
            // Unpainted pixels would otherwise stay transparent black, whose brightness of 0 would
            // count as dark.
            using (Graphics g = Graphics.FromImage(_Bitmap)) g.Clear(Color.White);
            AControl.DrawToBitmap(_Bitmap, new Rectangle(0, 0, AControl.Width, AControl.Height));
            return _Bitmap;
        }

        // Nombre de pixels sombres de l'image
        public static int DarkCount(Bitmap ABitmap)
        {
            int _Count = 0;
            for (int x = 0; x < ABitmap.Width; x++)
                for (int y = 0; y < ABitmap.Height; y++)
                    if (ABitmap.GetPixel(x, y).GetBrightness() < 0.3) _Count++;
            return _Count;
        }

        /// <summary>
        /// Gives a uniform bitmap of the given colour and size.
        /// </summary>
        public static Bitmap Filled(int AWidth, int AHeight, Color AColor)
        {
            Bitmap _Bitmap = new Bitmap(AWidth, AHeight);
            using (Graphics g = Graphics.FromImage(_Bitmap)) g.Clear(AColor);
            return _Bitmap;
        }
    }
}
