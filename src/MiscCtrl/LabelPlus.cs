/*
 * Draws a label entirely in code: an optional gradient fill, colored strips along any chosen
 * edges, then shadowed text. The text can blink, or switch to the link font and color while the
 * pointer is over it. Each property setter stores its value and calls Invalidate, and OnPaint
 * reads them all on the next repaint. A Windows Forms timer switches the text between shown and
 * hidden, and mouse enter and leave track whether the pointer is over the control.
 */
namespace MiscCtrl {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// Etiquette peinte : texte ombré, fond dégradé, bords au choix, clignotement et aspect de lien
    /// au survol.
    /// </summary>
    public class LabelPlus : Control {
        /// <summary>
        /// Starts disabled, so nothing blinks until TextBlink is set; it is released in Dispose.
        /// </summary>
        private readonly Timer TextBlinkTimer = new Timer();
        private BlinkState TextBlinkState = BlinkState.Show;
        /// <summary>
        /// Set on every mouse enter whatever LinkActive is, so turning LinkActive on while the
        /// pointer is already over the label shows the link look at the next repaint.
        /// </summary>
        private bool LinkOver;
        [Description("Fond dégradé")] private Ctrls.Properties.GradientBackground _GradientBackground = new Ctrls.Properties.GradientBackground();
        [Description("Couleur des bords")] private Color _BorderColor = Color.Gray;
        [Description("Epaisseur des bords")] private int _BorderWidth = 1;
        [Description("Bord gauche")] private bool _ShowLeftBorder;
        [Description("Bord haut")] private bool _ShowTopBorder;
        [Description("Bord droit")] private bool _ShowRightBorder;
        [Description("Bord bas")] private bool _ShowBottomBorder;
        [Description("Qualité du Texte")] private TextRenderingHint _TextRendering = TextRenderingHint.ClearTypeGridFit;
        [Description("Méthode de découpe du texte")] private StringTrimming _TextTrimming = StringTrimming.EllipsisCharacter;
        [Description("Alignemant du texte")] private ContentAlignment _TextAlignment = ContentAlignment.TopLeft;
        [Description("Couleur de l'ombre du texte")] private Color _TextShadowColor = Color.FromArgb(50, 0, 0, 0);
        [Description("Distance de l'ombre du texte")] private int _TextShadowDepth = 1;
        [Description("Clignotement du texte")] private bool _TextBlink;
        [Description("Délai du clignotement du texte")] private int _TextBlinkInterval = 700;
        [Description("Lien actif")] private bool _LinkActive;
        [Description("Police du lien")] private Font _LinkFont = new Font("Arial", 8.25f);
        [Description("Couleur du lien")] private Color _LinkForeColor = Color.Gold;

        public LabelPlus() {
            // These styles make the control paint itself in one double-buffered pass and repaint
            // fully on resize. They also let it accept Color.Transparent as BackColor.
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            // The timer takes the 700 ms default from the field, so both agree before
            // TextBlinkInterval is ever set.
            TextBlinkTimer.Interval = _TextBlinkInterval;
            TextBlinkTimer.Tick += TextBlinkTimer_Tick;
            // The label is skipped by Tab navigation.
            TabStop = false;
        }

        [Category("Apparence"), Description("Fond dégradé")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Ctrls.Properties.GradientBackground GradientBackground {
            get => _GradientBackground;
            set {
                _GradientBackground = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Couleur des bords")]
        public Color BorderColor {
            get => _BorderColor;
            set {
                _BorderColor = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Epaisseur des bords")]
        public int BorderWidth {
            get => _BorderWidth;
            set {
                _BorderWidth = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Bord gauche")]
        public bool ShowLeftBorder {
            get => _ShowLeftBorder;
            set {
                _ShowLeftBorder = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Bord haut")]
        public bool ShowTopBorder {
            get => _ShowTopBorder;
            set {
                _ShowTopBorder = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Bord droit")]
        public bool ShowRightBorder {
            get => _ShowRightBorder;
            set {
                _ShowRightBorder = value;
                Invalidate();
            }
        }
        [Category("Apparence"), Description("Bord bas")]
        public bool ShowBottomBorder {
            get => _ShowBottomBorder;
            set {
                _ShowBottomBorder = value;
                Invalidate();
            }
        }
        [Category("Texte"), Description("Qualité du Texte")]
        public TextRenderingHint TextRendering {
            get => _TextRendering;
            set {
                _TextRendering = value;
                Invalidate();
            }
        }
        [Category("Texte"), Description("Méthode de découpe du texte")]
        public StringTrimming TextTrimming {
            get => _TextTrimming;
            set {
                _TextTrimming = value;
                Invalidate();
            }
        }
        [Category("Texte"), Description("Alignemant du texte")]
        public ContentAlignment TextAlignment {
            get => _TextAlignment;
            set {
                _TextAlignment = value;
                Invalidate();
            }
        }
        [Category("Texte"), Description("Couleur de l'ombre du texte")]
        public Color TextShadowColor {
            get => _TextShadowColor;
            set {
                _TextShadowColor = value;
                Invalidate();
            }
        }
        [Category("Texte"), Description("Distance de l'ombre du texte")]
        public int TextShadowDepth {
            get => _TextShadowDepth;
            set {
                _TextShadowDepth = value;
                Invalidate();
            }
        }
        [Category("Texte"), Description("Clignotement du texte")]
        public bool TextBlink {
            get => _TextBlink;
            set {
                _TextBlink = value;
                // L'arrêt du clignotement laisse le texte visible.
                TextBlinkTimer.Enabled = value;
                // Enabling also restarts the cycle from the shown state, so the first tick hides
                // the text.
                TextBlinkState = BlinkState.Show;
                Invalidate();
            }
        }
        [Category("Texte"), Description("Délai du clignotement du texte")]
        public int TextBlinkInterval {
            get => _TextBlinkInterval;
            set {
                _TextBlinkInterval = value;
                // Windows Forms timers reject intervals below 1 with an
                // ArgumentOutOfRangeException, so the value must be at least 1 millisecond.
                TextBlinkTimer.Interval = value;
                Invalidate();
            }
        }
        [Category("Lien"), Description("Lien actif")]
        public bool LinkActive {
            get => _LinkActive;
            set {
                _LinkActive = value;
                Invalidate();
            }
        }
        [Category("Lien"), Description("Police du lien")]
        public Font LinkFont {
            get => _LinkFont;
            set {
                _LinkFont = value;
                Invalidate();
            }
        }
        [Category("Lien"), Description("Couleur du lien")]
        public Color LinkForeColor {
            get => _LinkForeColor;
            set {
                _LinkForeColor = value;
                Invalidate();
            }
        }

        protected override void OnTextChanged(EventArgs e) {
            base.OnTextChanged(e);
            // The text is drawn in OnPaint, so a change needs a repaint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // The order matters: gradient first, borders over it, text last over both.
            if (GradientBackground.Enabled) GradientBackground.Paint(e.Graphics, ClientRectangle);
            using (SolidBrush _Border = new SolidBrush(BorderColor)) {
                // Borders are filled strips inside the client area and overlap at the corners. For
                // a 400 by 30 label with border width 1, the bottom strip is (0, 29, 400, 1).
                if (ShowLeftBorder) e.Graphics.FillRectangle(_Border, 0, 0, BorderWidth, Height);
                if (ShowTopBorder) e.Graphics.FillRectangle(_Border, 0, 0, Width, BorderWidth);
                if (ShowRightBorder) e.Graphics.FillRectangle(_Border, Width - BorderWidth, 0, BorderWidth, Height);
                if (ShowBottomBorder) e.Graphics.FillRectangle(_Border, 0, Height - BorderWidth, Width, BorderWidth);
            }
            // While the blink state is Hide, no text is drawn, so only the background and borders
            // stay visible.
            if (Text != "" && TextBlinkState == BlinkState.Show) {
                // The link font and color apply only when LinkActive is on and the pointer is over
                // the control; otherwise Font and ForeColor are used.
                bool _Link = LinkActive && LinkOver;
                // The text uses the whole client rectangle, not an area inset by the borders, so
                // it can overlap them.
                GfxLib.Draw.TextRectWithShadow(e.Graphics, Text, _Link ? LinkFont : Font, _Link ? LinkForeColor : ForeColor, TextShadowColor, TextShadowDepth, ClientRectangle, TextAlignment, TextRendering, TextTrimming);
            }
        }

        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            LinkOver = true;
            // The hand cursor is chosen only on entry; if LinkActive is turned on later, the
            // cursor does not change until the next enter.
            if (LinkActive) Cursor = Cursors.Hand;
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            LinkOver = false;
            // Reset every time, so any Cursor set on the label is replaced by Default after the
            // first leave.
            Cursor = Cursors.Default;
            Invalidate();
        }

        private void TextBlinkTimer_Tick(object sender, EventArgs e) {
            TextBlinkState = TextBlinkState == BlinkState.Show ? BlinkState.Hide : BlinkState.Show;
            // Refresh repaints at once instead of waiting for a deferred paint, which keeps the
            // blink in step with the timer.
            Refresh();
        }

        protected override void Dispose(bool disposing) {
            // Disposing the timer stops its ticks, so no tick reaches a disposed control.
            if (disposing) TextBlinkTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
