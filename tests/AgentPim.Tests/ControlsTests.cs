using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using MiscCtrl;
using Xunit;

namespace AgentPim.Tests
{
    /// <summary>
    /// L8 : LabelPlus, ModPanel et SimpleImage peints dans une image.
    /// </summary>
    public class ControlsTests
    {
        [Fact]
        public void L8_ControlsPaintWhatTheirSettingsSay()
        {
            // Text is empty so only background and border paint. A 2-px bottom border covers rows
            // 28 and 29 of the 30-px height, and x 0 stays blue, so no side border is drawn.
            var _Label = new LabelPlus { Size = new Size(100, 30), Text = "", BorderColor = Color.Red, BorderWidth = 2, ShowBottomBorder = true };
            _Label.GradientBackground.Enabled = true;
            // Both gradient colours are equal so sampled pixels come out exactly blue.
            _Label.GradientBackground.Color1 = Color.Blue;
            _Label.GradientBackground.Color2 = Color.Blue;
            Bitmap _Painted = Paint.Render(_Label);
            Assert.Equal(Color.Blue.ToArgb(), _Painted.GetPixel(50, 10).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), _Painted.GetPixel(50, 29).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), _Painted.GetPixel(0, 10).ToArgb());

            // Black at opacity 15 over white gives 255 × (1 − 0.15) ≈ 217; the 210–220 range
            // leaves room for rounding.
            var _Image = new SimpleImage { BackColor = Color.White, Size = new Size(20, 20), Image = Paint.Filled(20, 20, Color.Black), Opacity = 15 };
            Color _Faint = Paint.Render(_Image).GetPixel(10, 10);
            Assert.InRange(_Faint.R, 210, 220);

            // The 3-px shadow image covers rows 37–39 of the 40-px panel, so y 38 hits it.
            var _Panel = new ModPanel { Size = new Size(40, 40), ShadowBottomImage = Paint.Filled(1, 3, Color.Lime) };
            _Panel.GradientBackground.Enabled = false;
            _Panel.TopColor = Color.Navy;
            _Panel.BottomColor = Color.Navy;
            Bitmap _PanelPainted = Paint.Render(_Panel);
            Assert.Equal(Color.Navy.ToArgb(), _PanelPainted.GetPixel(20, 10).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), _PanelPainted.GetPixel(20, 38).ToArgb());
        }

        [Fact]
        public void LabelTextHidesOnBlinkAndLinkLookOnHover()
        {
            // Full-block glyphs and no text shadow, so any dark pixel means the text itself was
            // painted.
            var _Label = new LabelPlus { Size = new Size(60, 20), Text = "█████", Font = new Font("Arial", 12), ForeColor = Color.Black, TextShadowDepth = 0, TextAlignment = ContentAlignment.MiddleCenter, TextBlink = true };
            Assert.True(Dark(Paint.Render(_Label)));
            Tick(_Label, "TextBlinkTimer");
            Assert.False(Dark(Paint.Render(_Label)));
            _Label.TextBlink = false;
            // Turning blink off shows the text again even after a tick left it hidden.
            Assert.True(Dark(Paint.Render(_Label)));

            _Label.LinkActive = true;
            _Label.LinkForeColor = Color.Red;
            // OnMouseEnter is protected, so it is reached by reflection.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_Label, new object[] { EventArgs.Empty });
            Assert.Equal(Cursors.Hand, _Label.Cursor);
            Assert.False(Dark(Paint.Render(_Label)));
        }

        [Fact]
        public void SimpleImageGreysWhenDisabledAndOnHiddenBlink()
        {
            // With BlinkStateHideContrast at -255 the hidden blink state paints the image as plain
            // white.
            var _Image = new SimpleImage { BackColor = Color.White, Size = new Size(10, 10), Image = Paint.Filled(10, 10, Color.Red), DisableContrast = 0, BlinkStateHideContrast = -255 };
            Assert.Equal(Color.Red.ToArgb(), Paint.Render(_Image).GetPixel(5, 5).ToArgb());
            _Image.ImageBlink = true;
            Tick(_Image, "ImageBlinkTimer");
            Assert.Equal(Color.White.ToArgb(), Paint.Render(_Image).GetPixel(5, 5).ToArgb());
            _Image.Enabled = false;
            Color _Grey = Paint.Render(_Image).GetPixel(5, 5);
            Assert.True(_Grey.R == _Grey.G && _Grey.G == _Grey.B && _Grey.R < 100);
        }

        private static bool Dark(Bitmap ABitmap)
        {
            return Paint.DarkCount(ABitmap) > 0;
        }

        /// <summary>
        /// Raising OnTick directly runs one blink step without waiting for the interval, whether or
        /// not the timer is started. The field must hold a WinForms Timer or the cast fails.
        /// </summary>
        public static void Tick(object AControl, string ATimer)
        {
            var _Timer = (Timer)AControl.GetType().GetField(ATimer, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AControl);
            typeof(Timer).GetMethod("OnTick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_Timer, new object[] { EventArgs.Empty });
        }
    }
}
