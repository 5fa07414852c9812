/*
 * Paints the panel's whole client area itself: first a background, then up to four shadow edges
 * built from bitmaps. The background comes from the GradientBackground object when it is enabled,
 * otherwise from a vertical TopColor-to-BottomColor brush. Every appearance property stores its
 * value and invalidates, so the next OnPaint picks it up, and no drawing state is kept between
 * paints. OnPaint hands each edge to Shadow, which places the two corner images and tiles the
 * middle image between them. Shadow calls DrawShadow once per image copy to pin that copy against
 * the near or far side of the panel.
 */
namespace MiscCtrl {
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// Panneau peint : fond dégradé (GradientBackground, ou de TopColor vers BottomColor quand il
    /// est inactif) et images d'ombre le long des bords et dans les coins.
    /// </summary>
    public class ModPanel : Panel {
        [Description("Fond dégradé")] private Ctrls.Properties.GradientBackground _GradientBackground = new Ctrls.Properties.GradientBackground();
        [Description("Lissage du dessin")] private SmoothingMode _SmoothingMode = SmoothingMode.AntiAlias;
        [Description("Qualité de composition")] private CompositingQuality _CompositingQuality = CompositingQuality.HighQuality;
        [Description("Couleur du haut")] private Color _TopColor = Color.White;
        [Description("Couleur du bas")] private Color _BottomColor = Color.Silver;
        [Description("Ombre du haut")] private Bitmap _ShadowTopImage;
        [Description("Ombre du haut à gauche")] private Bitmap _ShadowTopLeftImage;
        [Description("Ombre du haut à droite")] private Bitmap _ShadowTopRightImage;
        [Description("Ombre du bas")] private Bitmap _ShadowBottomImage;
        [Description("Ombre du bas à gauche")] private Bitmap _ShadowBottomLeftImage;
        [Description("Ombre du bas à droite")] private Bitmap _ShadowBottomRightImage;
        [Description("Ombre de gauche")] private Bitmap _ShadowLeftImage;
        [Description("Ombre de gauche en haut")] private Bitmap _ShadowLeftTopImage;
        [Description("Ombre de gauche en bas")] private Bitmap _ShadowLeftBottomImage;
        [Description("Ombre de droite")] private Bitmap _ShadowRightImage;
        [Description("Ombre de droite en haut")] private Bitmap _ShadowRightTopImage;
        [Description("Ombre de droite en bas")] private Bitmap _ShadowRightBottomImage;

        /// <summary>
        /// UserPaint with AllPaintingInWmPaint and double buffering keeps all drawing in OnPaint
        /// without flicker. ResizeRedraw matters because the gradient and the far-side shadow
        /// positions depend on the current size, so a resize must repaint everything, not only the
        /// newly exposed strip.
        /// </summary>
        public ModPanel() {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Content serialization makes the designer write the properties of the existing
        /// GradientBackground object instead of replacing it. OnPaint reads its Enabled flag
        /// without a null check, so the property is expected to stay non-null.
        /// </summary>
        [Category("Apparence"), Description("Fond dégradé")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Ctrls.Properties.GradientBackground GradientBackground {
            get => _GradientBackground;
            set {
                _GradientBackground = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Lissage du dessin")]
        public SmoothingMode SmoothingMode {
            get => _SmoothingMode;
            set {
                _SmoothingMode = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Qualité de composition")]
        public CompositingQuality CompositingQuality {
            get => _CompositingQuality;
            set {
                _CompositingQuality = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Couleur du haut")]
        public Color TopColor {
            get => _TopColor;
            set {
                _TopColor = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Couleur du bas")]
        public Color BottomColor {
            get => _BottomColor;
            set {
                _BottomColor = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre du haut")]
        public Bitmap ShadowTopImage {
            get => _ShadowTopImage;
            set {
                _ShadowTopImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre du haut à gauche")]
        public Bitmap ShadowTopLeftImage {
            get => _ShadowTopLeftImage;
            set {
                _ShadowTopLeftImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre du haut à droite")]
        public Bitmap ShadowTopRightImage {
            get => _ShadowTopRightImage;
            set {
                _ShadowTopRightImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre du bas")]
        public Bitmap ShadowBottomImage {
            get => _ShadowBottomImage;
            set {
                _ShadowBottomImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre du bas à gauche")]
        public Bitmap ShadowBottomLeftImage {
            get => _ShadowBottomLeftImage;
            set {
                _ShadowBottomLeftImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre du bas à droite")]
        public Bitmap ShadowBottomRightImage {
            get => _ShadowBottomRightImage;
            set {
                _ShadowBottomRightImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre de gauche")]
        public Bitmap ShadowLeftImage {
            get => _ShadowLeftImage;
            set {
                _ShadowLeftImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre de gauche en haut")]
        public Bitmap ShadowLeftTopImage {
            get => _ShadowLeftTopImage;
            set {
                _ShadowLeftTopImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre de gauche en bas")]
        public Bitmap ShadowLeftBottomImage {
            get => _ShadowLeftBottomImage;
            set {
                _ShadowLeftBottomImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre de droite")]
        public Bitmap ShadowRightImage {
            get => _ShadowRightImage;
            set {
                _ShadowRightImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre de droite en haut")]
        public Bitmap ShadowRightTopImage {
            get => _ShadowRightTopImage;
            set {
                _ShadowRightTopImage = value;
                Invalidate();
            }
        }
        [Category("Ombres"), Description("Ombre de droite en bas")]
        public Bitmap ShadowRightBottomImage {
            get => _ShadowRightBottomImage;
            set {
                _ShadowRightBottomImage = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            e.Graphics.SmoothingMode = SmoothingMode;
            e.Graphics.CompositingQuality = CompositingQuality;
            // When the gradient object is disabled, the fallback brush is built only for a
            // non-empty client area, since a LinearGradientBrush cannot be created from a
            // zero-width or zero-height rectangle.
            if (GradientBackground.Enabled) GradientBackground.Paint(e.Graphics, ClientRectangle);
            else if (Width > 0 && Height > 0)
                using (LinearGradientBrush _Brush = new LinearGradientBrush(ClientRectangle, TopColor, BottomColor, LinearGradientMode.Vertical))
                    e.Graphics.FillRectangle(_Brush, ClientRectangle);
            // Comme CustomGrid.Draw.Shadows : les coins aux extrémités, l'image du milieu répétée
            // à chaque pixel entre eux.
            Shadow(e.Graphics, ShadowTopLeftImage, ShadowTopImage, ShadowTopRightImage, true, false);
            Shadow(e.Graphics, ShadowBottomLeftImage, ShadowBottomImage, ShadowBottomRightImage, true, true);
            // Left and right edges are drawn after top and bottom, so wherever their images
            // overlap near the corners, the vertical edges end up on top.
            Shadow(e.Graphics, ShadowLeftTopImage, ShadowLeftImage, ShadowLeftBottomImage, false, false);
            Shadow(e.Graphics, ShadowRightTopImage, ShadowRightImage, ShadowRightBottomImage, false, true);
        }

        // Dessine un bord : AFar place le bord en bas (horizontal) ou à droite (vertical).
        private void Shadow(Graphics g, Bitmap AStart, Bitmap AMiddle, Bitmap AEnd, bool AHorizontal, bool AFar) {
            // _Length is the edge's extent along its axis: the client width for a horizontal edge,
            // the height for a vertical one. [_From, _To) is the span left for the middle image
            // once the corners are placed. Example: width 100 with 8-pixel-wide corner images
            // draws the start at x=0, the end at x=92, and the middle at x=8 through 91, which is
            // 84 copies.
            int _Length = AHorizontal ? Width : Height;
            int _From = 0;
            int _To = _Length;
            // A null corner leaves the span starting at 0 (or ending at _Length), so the middle
            // image then runs to the very edge.
            if (AStart != null) {
                DrawShadow(g, AStart, 0, AHorizontal, AFar);
                _From = AHorizontal ? AStart.Width : AStart.Height;
            }
            if (AEnd != null) {
                // The end corner is right-aligned by subtracting its own size from the length. If
                // the corners together are longer than the edge, _From ends up at or past _To and
                // no middle copies are drawn.
                _To -= AHorizontal ? AEnd.Width : AEnd.Height;
                DrawShadow(g, AEnd, _To, AHorizontal, AFar);
            }
            // The middle image is drawn once at every pixel position rather than once per its own
            // width. A 1-pixel strip therefore fills the span exactly, and a wider image overlaps
            // its neighbouring copies. This costs one DrawImage call per pixel of edge length on
            // every paint.
            if (AMiddle != null)
                for (int i = _From; i < _To; i++) DrawShadow(g, AMiddle, i, AHorizontal, AFar);
        }

        /// <summary>
        /// APos is the coordinate along the edge. The other coordinate pins the image to 0, or with
        /// AFar to the far side, by subtracting the image's own size from the panel size. Images
        /// are drawn at their native size, never stretched. Example: a 6-pixel-tall bottom image on
        /// a 50-pixel-tall panel is drawn at y=44.
        /// </summary>
        private void DrawShadow(Graphics g, Bitmap AImage, int APos, bool AHorizontal, bool AFar) {
            if (AHorizontal) g.DrawImage(AImage, new Rectangle(APos, AFar ? Height - AImage.Height : 0, AImage.Width, AImage.Height));
            else g.DrawImage(AImage, new Rectangle(AFar ? Width - AImage.Width : 0, APos, AImage.Width, AImage.Height));
        }
    }
}
