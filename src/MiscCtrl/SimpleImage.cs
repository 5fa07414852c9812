/*
 * Draws a bitmap stretched over the whole control. At paint time it swaps in a grayscale version
 * when the control is disabled or blinking is in its hidden phase, and a faded version when
 * Opacity differs from 100. A Windows Forms timer flips the blink phase and forces an immediate
 * repaint, and setting ImageBlink starts or stops that timer. Derived images are built on each
 * paint and disposed once drawn. The bitmap assigned to Image is not disposed by this control, not
 * even in Dispose.
 */
namespace MiscCtrl {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Image peinte à une opacité donnée, grisée quand le contrôle est désactivé, et pouvant
    /// clignoter.
    /// </summary>
    public class SimpleImage : Control {
        private readonly Timer ImageBlinkTimer = new Timer();
        private BlinkState ImageBlinkState = BlinkState.Show;
        [Description("Image")] private Bitmap _Image;
        [Description("Opacité de l'image en pourcentage")] private float _Opacity = 100f;
        [Description("Contraste de l'image désactivée")] private int _DisableContrast = -150;
        [Description("Contraste de l'image cachée par le clignotement")] private int _BlinkStateHideContrast = -180;
        [Description("Clignotement de l'image")] private bool _ImageBlink;
        [Description("Délai du clignotement de l'image")] private int _ImageBlinkInterval = 700;

        public SimpleImage() {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            // A Windows Forms timer starts disabled, so blinking begins only once ImageBlink is
            // set true. Its interval is kept in step with ImageBlinkInterval.
            ImageBlinkTimer.Interval = _ImageBlinkInterval;
            ImageBlinkTimer.Tick += ImageBlinkTimer_Tick;
            TabStop = false;
        }

        [Category("Image"), Description("Image")]
        public Bitmap Image {
            get => _Image;
            set {
                _Image = value;
                Invalidate();
            }
        }
        [Category("Image"), Description("Opacité de l'image en pourcentage")]
        public float Opacity {
            get => _Opacity;
            set {
                _Opacity = value;
                Invalidate();
            }
        }
        [Category("Image"), Description("Contraste de l'image désactivée")]
        public int DisableContrast {
            get => _DisableContrast;
            set {
                _DisableContrast = value;
                Invalidate();
            }
        }
        [Category("Image"), Description("Contraste de l'image cachée par le clignotement")]
        public int BlinkStateHideContrast {
            get => _BlinkStateHideContrast;
            set {
                _BlinkStateHideContrast = value;
                Invalidate();
            }
        }
        [Category("Image"), Description("Clignotement de l'image")]
        public bool ImageBlink {
            get => _ImageBlink;
            set {
                _ImageBlink = value;
                // L'arrêt du clignotement laisse l'image visible.
                ImageBlinkTimer.Enabled = value;
                ImageBlinkState = BlinkState.Show;
                Invalidate();
            }
        }
        [Category("Image"), Description("Délai du clignotement de l'image")]
        public int ImageBlinkInterval {
            get => _ImageBlinkInterval;
            set {
                _ImageBlinkInterval = value;
                // The Windows Forms timer rejects an interval below 1, so values must be at least
                // 1 millisecond.
                ImageBlinkTimer.Interval = value;
                Invalidate();
            }
        }

        protected override void OnEnabledChanged(EventArgs e) {
            base.OnEnabledChanged(e);
            // Repainting here is what switches between the normal and the grayed image, since
            // OnPaint decides from Enabled on each paint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (Image == null) return;
            Image _Image = Image;
            // L'état désactivé l'emporte sur la phase cachée du clignotement.
            if (!Enabled) _Image = GfxLib.Images.GrayScale(_Image, DisableContrast);
            else if (ImageBlink && ImageBlinkState == BlinkState.Hide) _Image = GfxLib.Images.GrayScale(_Image, BlinkStateHideContrast);
            // Opacity is compared exactly with 100, so any other value, even 99.9, costs an extra
            // faded copy per paint. The grayscale step runs first, so the fade applies to the
            // grayed image.
            if (Opacity != 100f) {
                Image _Faded = GfxLib.Images.Opacity(_Image, Opacity);
                // L'image grise intermédiaire n'est plus utile
                if (_Image != Image) _Image.Dispose();
                _Image = _Faded;
            }
            e.Graphics.DrawImage(_Image, ClientRectangle);
            // Reference comparison with the property tells derived images apart from the assigned
            // bitmap. Only images created during this paint are disposed, which matters because
            // the blink timer can repaint every few hundred milliseconds.
            if (_Image != Image) _Image.Dispose();
        }

        private void ImageBlinkTimer_Tick(object sender, EventArgs e) {
            ImageBlinkState = ImageBlinkState == BlinkState.Show ? BlinkState.Hide : BlinkState.Show;
            // Refresh repaints synchronously instead of waiting for a queued paint, so the phase
            // change shows at once. The flip also happens while disabled, but OnPaint then ignores
            // the phase.
            Refresh();
        }

        protected override void Dispose(bool disposing) {
            if (disposing) ImageBlinkTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
