/*
 * Draws a custom image button whose picture, shadow, grey tint, transparency, a second overlay
 * image and a text badge all depend on the current mouse state, the Checked flag, Enabled and
 * three independent blink timers. Each public property stores its value in a backing field and
 * then invalidates, so every visible change goes through OnPaint, which rebuilds the whole picture
 * from those fields. The mouse handlers only set CtrlMouseState and invalidate; OnPaint reads that
 * state to pick the normal, hover or pressed image set. Each blink timer toggles its own
 * BlinkState and forces a repaint, and OnPaint consults those states to show or hide the main
 * image, the second image and the text.
 */
namespace MiscCtrl {
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// User control that paints itself entirely; it draws no child controls, and every visual comes
    /// from the fields below.
    /// </summary>
    public class ImageBtn : UserControl {
        /// <summary>
        /// Called once from the constructor. The style flags make the control paint itself into a
        /// double buffer, so that the frequent repaints from blink timers and mouse moves do not
        /// flicker, and let a transparent BackColor show the parent behind. The timers are wired
        /// here, before any property can enable them.
        /// </summary>
        private void InitializeComponent() {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            SuspendLayout();
            LeaveTimer.Tick += LeaveTimer_Tick;
            LeaveTimer.Interval = 500;
            LeaveTimer.Stop();
            ImageBlinkTimer.Tick += ImageBlinkTimer_Tick;
            SecondImageBlinkTimer.Tick += SecondImageBlinkTimer_Tick;
            TextBlinkTimer.Tick += TextBlinkTimer_Tick;
            ImageBlinkTimer.Interval = _ImageBlinkInterval;
            SecondImageBlinkTimer.Interval = _SecondImageBlinkInterval;
            TextBlinkTimer.Interval = _TextBlinkInterval;
            BackColor = Color.Transparent;
            Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = "ImageBtn";
            Size = new Size(50, 50);
            ResumeLayout(false);
            TabStop = false;
        }

        /// <summary>
        /// Written by the mouse handlers and reset to Default by OnPaint when the pointer is
        /// outside the control. It selects which image, size, shadow, grey and alpha settings are
        /// used for the current paint.
        /// </summary>
        public MouseState CtrlMouseState = MouseState.Default;

        private readonly Timer LeaveTimer = new Timer();
        private readonly Timer ImageBlinkTimer = new Timer();
        private readonly Timer SecondImageBlinkTimer = new Timer();
        private readonly Timer TextBlinkTimer = new Timer();
        /// <summary>
        /// Each blink state flips between Show and Hide on its own timer tick, and OnPaint reads
        /// it. Each one starts at Show, so nothing is hidden until its timer has ticked once.
        /// </summary>
        private BlinkState ImageBlinkState = BlinkState.Show;
        private BlinkState SecondImageBlinkState = BlinkState.Show;
        private BlinkState TextBlinkState = BlinkState.Show;
        private bool _Checked;
        private Bitmap _CheckedImage;
        private Bitmap _Image;
        private Point _ImageLocation = new Point(0, 0);
        /// <summary>
        /// The value (-1,-1) means "no explicit size": OnPaint then uses ImageLocation and the
        /// control's full size. Any other value centres the image horizontally and aligns it to the
        /// bottom edge, ignoring ImageLocation.
        /// </summary>
        private Size _ImageSize = new Size(-1, -1);
        private int _ImageShadowWidth;
        private int _ImageShadowAlpha;
        private int _ImageAlpha;
        private bool _ImageGrey;
        /// <summary>
        /// Passed as the second argument to GfxLib.Images.GrayScale when ImageGrey is on in the
        /// Default state; the Over and Press sets have their own fields with the same default.
        /// </summary>
        private int _ImageGreyAlpha = -80;
        private Bitmap _BlinkImage;
        private bool _ImageBlink;
        private int _ImageBlinkInterval = 700;
        private Bitmap _OverImage;
        private Point _OverImageLocation = new Point(0, 0);
        private Size _OverImageSize = new Size(-1, -1);
        private int _OverImageShadowWidth;
        private int _OverImageShadowAlpha;
        private int _OverImageAlpha;
        private bool _OverImageGrey;
        private int _OverImageGreyAlpha = -80;
        private Bitmap _PressImage;
        private Point _PressImageLocation = new Point(0, 0);
        private Size _PressImageSize = new Size(-1, -1);
        private int _PressImageShadowWidth;
        private int _PressImageShadowAlpha;
        private int _PressImageAlpha;
        private bool _PressImageGrey;
        private int _PressImageGreyAlpha = -80;
        /// <summary>
        /// The second image is always drawn stretched into this rectangle, whatever StretchImage
        /// says, and on top of the main image.
        /// </summary>
        private Rectangle _SecondImageRect = new Rectangle(26, 3, 48, 48);
        private Bitmap _SecondImage;
        private bool _SecondImageVisible = true;
        private bool _SecondImageBlink;
        private int _SecondImageBlinkInterval = 700;
        private bool _StretchImage = true;
        /// <summary>
        /// Used only when Enabled is false; it replaces every shadow, grey and alpha setting for
        /// the disabled look.
        /// </summary>
        private int _DisableImageAlpha = -100;
        [Description("Qualité du Texte")] private TextRenderingHint _TextRendering = TextRenderingHint.ClearTypeGridFit;
        [Description("Méthode de découpe du texte")] private StringTrimming _TextTrimming = StringTrimming.EllipsisCharacter;
        [Description("Alignemant du texte")] private ContentAlignment _TextAlignment = ContentAlignment.MiddleLeft;
        /// <summary>
        /// Serves two purposes: the text is drawn inside it, and the badge shape is centred on its
        /// middle.
        /// </summary>
        [Description("Taille et position du texte")] private Rectangle _TextRect = new Rectangle(0, 0, 10, 10);
        [Description("Taille et position du texte")] private Font _TextFont = new Font("Arial", 8, FontStyle.Bold);
        [Description("Couleur du texte")] private Color _TextColor = Color.White;
        [Description("Couleur de l'ombre du texte")] private Color _TextShadowColor = Color.FromArgb(40, 0, 0, 0);
        [Description("Distance de l'ombre du texte")] private int _TextShadowDepth = 1;
        [Description("Clignotement du texte")] private bool _TextBlink;
        [Description("Délai du clignotement du texte")] private int _TextBlinkInterval = 700;
        /// <summary>
        /// On by default, so any non-empty Text gets a red rounded badge behind it unless this is
        /// turned off.
        /// </summary>
        [Description("Couleur de la forme")] private bool _TextShape = true;
        [Description("Couleur de la forme du texte")] private Color _TextShapeColor = Color.Red;
        [Description("Couleur de l'ombre de la forme  du texte")] private Color _TextShapeShadowColor = Color.FromArgb(40, 0, 0, 0);
        [Description("Distance de l'ombre de la forme  du texte")] private int _TextShapeShadowDepth = 1;
        /// <summary>
        /// Only read in OnMouseEnter to decide whether LeaveTimer starts; it has no effect on
        /// painting.
        /// </summary>
        private bool _EnabledLeaveTimer;
        /// <summary>
        /// This and every setter below follow the same rule: store the value, then Invalidate so
        /// the next OnPaint rebuilds the picture from the fields. Bitmaps assigned here are drawn
        /// directly and are never disposed by this control.
        /// </summary>
        public bool Checked {
            get => _Checked;
            set {
                _Checked = value;
                Invalidate();
            }
        }
        public Bitmap CheckedImage {
            get => _CheckedImage;
            set {
                _CheckedImage = value;
                Invalidate();
            }
        }
        public Bitmap Image {
            get => _Image;
            set {
                _Image = value;
                Invalidate();
            }
        }
        public Point ImageLocation {
            get => _ImageLocation;
            set {
                _ImageLocation = value;
                Invalidate();
            }
        }
        public Size ImageSize {
            get => _ImageSize;
            set {
                _ImageSize = value;
                Invalidate();
            }
        }
        public int ImageShadowWidth {
            get => _ImageShadowWidth;
            set {
                _ImageShadowWidth = value;
                Invalidate();
            }
        }
        public int ImageShadowAlpha {
            get => _ImageShadowAlpha;
            set {
                _ImageShadowAlpha = value;
                Invalidate();
            }
        }
        public int ImageAlpha {
            get => _ImageAlpha;
            set {
                _ImageAlpha = value;
                Invalidate();
            }
        }
        public bool ImageGrey {
            get => _ImageGrey;
            set {
                _ImageGrey = value;
                Invalidate();
            }
        }
        public int ImageGreyAlpha {
            get => _ImageGreyAlpha;
            set {
                _ImageGreyAlpha = value;
                Invalidate();
            }
        }

        public Bitmap BlinkImage {
            get => _BlinkImage;
            set {
                _BlinkImage = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Turning blink on or off also starts or stops the timer and resets the state to Show.
        /// This way, switching blinking off can never leave the image stuck in its hidden phase.
        /// </summary>
        public bool ImageBlink {
            get => _ImageBlink;
            set {
                _ImageBlink = value;
                ImageBlinkTimer.Enabled = value;
                ImageBlinkState = BlinkState.Show;
                Invalidate();
            }
        }
        public int ImageBlinkInterval {
            get => _ImageBlinkInterval;
            set {
                _ImageBlinkInterval = value;
                // The timer's interval follows this property, and starts at the 700 ms field default.
                ImageBlinkTimer.Interval = value;
                Invalidate();
            }
        }

        public Bitmap OverImage {
            get => _OverImage;
            set {
                _OverImage = value;
                Invalidate();
            }
        }
        public Point OverImageLocation {
            get => _OverImageLocation;
            set {
                _OverImageLocation = value;
                Invalidate();
            }
        }
        public Size OverImageSize {
            get => _OverImageSize;
            set {
                _OverImageSize = value;
                Invalidate();
            }
        }
        public int OverImageShadowWidth {
            get => _OverImageShadowWidth;
            set {
                _OverImageShadowWidth = value;
                Invalidate();
            }
        }
        public int OverImageShadowAlpha {
            get => _OverImageShadowAlpha;
            set {
                _OverImageShadowAlpha = value;
                Invalidate();
            }
        }
        public int OverImageAlpha {
            get => _OverImageAlpha;
            set {
                _OverImageAlpha = value;
                Invalidate();
            }
        }
        public bool OverImageGrey {
            get => _OverImageGrey;
            set {
                _OverImageGrey = value;
                Invalidate();
            }
        }
        public int OverImageGreyAlpha {
            get => _OverImageGreyAlpha;
            set {
                _OverImageGreyAlpha = value;
                Invalidate();
            }
        }

        public Bitmap PressImage {
            get => _PressImage;
            set {
                _PressImage = value;
                Invalidate();
            }
        }
        public Point PressImageLocation {
            get => _PressImageLocation;
            set {
                _PressImageLocation = value;
                Invalidate();
            }
        }
        public Size PressImageSize {
            get => _PressImageSize;
            set {
                _PressImageSize = value;
                Invalidate();
            }
        }
        public int PressImageShadowWidth {
            get => _PressImageShadowWidth;
            set {
                _PressImageShadowWidth = value;
                Invalidate();
            }
        }
        public int PressImageShadowAlpha {
            get => _PressImageShadowAlpha;
            set {
                _PressImageShadowAlpha = value;
                Invalidate();
            }
        }
        public int PressImageAlpha {
            get => _PressImageAlpha;
            set {
                _PressImageAlpha = value;
                Invalidate();
            }
        }
        public bool PressImageGrey {
            get => _PressImageGrey;
            set {
                _PressImageGrey = value;
                Invalidate();
            }
        }
        public int PressImageGreyAlpha {
            get => _PressImageGreyAlpha;
            set {
                _PressImageGreyAlpha = value;
                Invalidate();
            }
        }

        public Rectangle SecondImageRect {
            get => _SecondImageRect;
            set {
                _SecondImageRect = value;
                Invalidate();
            }
        }
        public Bitmap SecondImage {
            get => _SecondImage;
            set {
                _SecondImage = value;
                Invalidate();
            }
        }
        public bool SecondImageVisible {
            get => _SecondImageVisible;
            set {
                _SecondImageVisible = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Same pattern as ImageBlink: the timer follows the flag and the state is reset to Show,
        /// so the second image is visible again when blinking stops.
        /// </summary>
        public bool SecondImageBlink {
            get => _SecondImageBlink;
            set {
                _SecondImageBlink = value;
                SecondImageBlinkTimer.Enabled = value;
                SecondImageBlinkState = BlinkState.Show;
                Invalidate();
            }
        }
        public int SecondImageBlinkInterval {
            get => _SecondImageBlinkInterval;
            set {
                _SecondImageBlinkInterval = value;
                SecondImageBlinkTimer.Interval = value;
                Invalidate();
            }
        }

        /// <summary>
        /// When true, images are drawn into the computed size (the control size or an explicit Size
        /// property). When false, OnPaint replaces that size with the bitmap's own width and
        /// height.
        /// </summary>
        public bool StretchImage {
            get => _StretchImage;
            set {
                _StretchImage = value;
                Invalidate();
            }
        }
        public int DisableImageAlpha {
            get => _DisableImageAlpha;
            set {
                _DisableImageAlpha = value;
                Invalidate();
            }
        }

        //----------------------------------------------------------TEXTE
        [System.ComponentModel.Browsable(true), System.ComponentModel.Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor)), System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible), System.ComponentModel.Description("Texte")]
        public override string Text {
            get => base.Text;
            set {
                // Overridden only to add Invalidate, because the control draws its text itself and
                // the base setter alone would not repaint the badge.
                base.Text = value;
                Invalidate();
            }
        }
        public TextRenderingHint TextRendering {
            get => _TextRendering;
            set {
                _TextRendering = value;
                Invalidate();
            }
        }
        public StringTrimming TextTrimming {
            get => _TextTrimming;
            set {
                _TextTrimming = value;
                Invalidate();
            }
        }
        public ContentAlignment TextAlignment {
            get => _TextAlignment;
            set {
                _TextAlignment = value;
                Invalidate();
            }
        }
        public Rectangle TextRect {
            get => _TextRect;
            set {
                _TextRect = value;
                Invalidate();
            }
        }
        public Font TextFont {
            get => _TextFont;
            set {
                _TextFont = value;
                Invalidate();
            }
        }
        public Color TextColor {
            get => _TextColor;
            set {
                _TextColor = value;
                Invalidate();
            }
        }
        public Color TextShadowColor {
            get => _TextShadowColor;
            set {
                _TextShadowColor = value;
                Invalidate();
            }
        }
        public int TextShadowDepth {
            get => _TextShadowDepth;
            set {
                _TextShadowDepth = value;
                Invalidate();
            }
        }
        public bool TextBlink {
            get => _TextBlink;
            set {
                _TextBlink = value;
                TextBlinkTimer.Enabled = value;
                TextBlinkState = BlinkState.Show;
                Invalidate();
            }
        }
        public int TextBlinkInterval {
            get => _TextBlinkInterval;
            set {
                _TextBlinkInterval = value;
                TextBlinkTimer.Interval = value;
                Invalidate();
            }
        }

        public bool TextShape {
            get => _TextShape;
            set {
                _TextShape = value;
                Invalidate();
            }
        }
        public Color TextShapeColor {
            get => _TextShapeColor;
            set {
                _TextShapeColor = value;
                Invalidate();
            }
        }
        public Color TextShapeShadowColor {
            get => _TextShapeShadowColor;
            set {
                _TextShapeShadowColor = value;
                Invalidate();
            }
        }
        public int TextShapeShadowDepth {
            get => _TextShapeShadowDepth;
            set {
                _TextShapeShadowDepth = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Unlike the other properties, this setter does not invalidate, because the flag does not
        /// change the picture.
        /// </summary>
        public bool EnabledLeaveTimer {
            get => _EnabledLeaveTimer;
            set => _EnabledLeaveTimer = value;
        }

        /// <summary>
        /// All setup happens in InitializeComponent; the field initialisers have already run by
        /// then, so the timer intervals pick up their 700 ms defaults.
        /// </summary>
        public ImageBtn() {
            InitializeComponent();
        }

        /// <summary>
        /// Builds the frame in layers. First it chooses the image and its placement for the current
        /// mouse state, then draws an optional shadow and the image with any grey or alpha effect,
        /// then the second image, then the text badge and finally the text. Temporary effect
        /// bitmaps are disposed before returning.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            SuspendLayout();
            // If the pointer is outside the client area at paint time, the control falls back to
            // the Default look. This stops a hover or pressed appearance from persisting when no
            // MouseLeave arrived.
            if (!GfxLib.Misc.PointIsInRectangle(PointToClient(MousePosition), new Rectangle(0, 0, Width, Height))) {
                CtrlMouseState = MouseState.Default;
            }
            //Propriété graphique
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            //Declaration
            Image TempImage = null;
            Point TempLocation = new Point(0, 0);
            Size TempSize = new Size(Width, Height);
            //Cherche l'image en fonction de l'événement souris
            if (CtrlMouseState == MouseState.Over) {
                //MouseOver
                if (OverImage != null) TempImage = OverImage;
                else if (Checked && CheckedImage != null) TempImage = CheckedImage;
                else if (Image != null) TempImage = Image;
                // Example: for a 50x50 control with OverImageSize 30x20, TempLocation =
                // ((50-30)/2, 50-20) = (10, 30), so the image is centred horizontally and sits on
                // the bottom edge.
                if (OverImageSize != new Size(-1, -1)) {
                    TempSize = OverImageSize;
                    TempLocation = new Point((Width - TempSize.Width) / 2, Height - TempSize.Height);
                } else TempLocation = OverImageLocation;
            } else if (CtrlMouseState == MouseState.Press) {
                //MousePress
                if (PressImage != null) TempImage = PressImage;
                else if (Checked && CheckedImage != null) TempImage = CheckedImage;
                else if (Image != null) TempImage = Image;
                if (PressImageSize != new Size(-1, -1)) {
                    TempSize = PressImageSize;
                    TempLocation = new Point((Width - TempSize.Width) / 2, Height - TempSize.Height);
                } else TempLocation = PressImageLocation;
            } else {
                //Default
                if (ImageBlinkState == BlinkState.Hide && BlinkImage != null) TempImage = BlinkImage;
                else if (Checked && CheckedImage != null) TempImage = CheckedImage;
                else if (Image != null) TempImage = Image;
                if (ImageSize != new Size(-1, -1)) {
                    TempSize = ImageSize;
                    TempLocation = new Point((Width - TempSize.Width) / 2, Height - TempSize.Height);
                } else TempLocation = ImageLocation;
            }
            //Image
            if (TempImage != null && (Enabled == false || ImageBlinkState == BlinkState.Show || ImageBlinkState == BlinkState.Hide && BlinkImage != null)) {
                int _ImageShadowWidth = 0;
                // Without stretching, the bitmap keeps its natural size, but the location computed
                // above from the explicit Size property is still used.
                if (StretchImage == false) TempSize = new Size(TempImage.Width, TempImage.Height);
                // Image du contrôle : les effets ci-dessous la copient sans jamais la modifier.
                Image _StateImage = TempImage;
                // When disabled, one grey copy replaces all the per-state shadow, grey and alpha
                // effects below. That copy is disposed after drawing because it differs from
                // _StateImage.
                if (Enabled == false) TempImage = GfxLib.Images.GrayScale(TempImage, DisableImageAlpha);
                else {
                    //ShadowWidth
                    if (CtrlMouseState == MouseState.Over && OverImageShadowWidth > 0) {
                        _ImageShadowWidth = OverImageShadowWidth;
                        using (Bitmap _ShadowImage = GfxLib.Images.GrayScale(TempImage, OverImageShadowAlpha)) e.Graphics.DrawImage(_ShadowImage, StretchImage ? new Rectangle(TempLocation.X + _ImageShadowWidth, TempLocation.Y + _ImageShadowWidth, TempSize.Width - _ImageShadowWidth, TempSize.Height - _ImageShadowWidth) : new Rectangle(TempLocation.X + _ImageShadowWidth, TempLocation.Y + _ImageShadowWidth, TempSize.Width, TempSize.Height));
                    } else if (CtrlMouseState == MouseState.Press && PressImageShadowWidth > 0) {
                        _ImageShadowWidth = PressImageShadowWidth;
                        using (Bitmap _ShadowImage = GfxLib.Images.GrayScale(TempImage, PressImageShadowAlpha)) e.Graphics.DrawImage(_ShadowImage, StretchImage ? new Rectangle(TempLocation.X + _ImageShadowWidth, TempLocation.Y + _ImageShadowWidth, TempSize.Width - _ImageShadowWidth, TempSize.Height - _ImageShadowWidth) : new Rectangle(TempLocation.X + _ImageShadowWidth, TempLocation.Y + _ImageShadowWidth, TempSize.Width, TempSize.Height));
                    } else {
                        if (CtrlMouseState == MouseState.Default && ImageShadowWidth > 0) {
                            _ImageShadowWidth = ImageShadowWidth;
                            using (Bitmap _ShadowImage = GfxLib.Images.GrayScale(TempImage, ImageShadowAlpha)) e.Graphics.DrawImage(_ShadowImage, StretchImage ? new Rectangle(TempLocation.X + _ImageShadowWidth, TempLocation.Y + _ImageShadowWidth, TempSize.Width - _ImageShadowWidth, TempSize.Height - _ImageShadowWidth) : new Rectangle(TempLocation.X + _ImageShadowWidth, TempLocation.Y + _ImageShadowWidth, TempSize.Width, TempSize.Height));
                        }
                    }
                    //GreyScale
                    if (CtrlMouseState == MouseState.Over && OverImageGrey) TempImage = GfxLib.Images.GrayScale(TempImage, OverImageGreyAlpha);
                    else if (CtrlMouseState == MouseState.Press && PressImageGrey) TempImage = GfxLib.Images.GrayScale(TempImage, PressImageGreyAlpha);
                    else if (CtrlMouseState == MouseState.Default && ImageGrey) TempImage = GfxLib.Images.GrayScale(TempImage, ImageGreyAlpha);
                    //AlphaChange
                    Image _GreyImage = TempImage;
                    // An alpha value of 0 means "leave unchanged", so AlphaChange is called only
                    // for non-zero values.
                    if (CtrlMouseState == MouseState.Over && OverImageAlpha != 0) TempImage = GfxLib.Images.AlphaChange(TempImage, OverImageAlpha);
                    else if (CtrlMouseState == MouseState.Press && PressImageAlpha != 0) TempImage = GfxLib.Images.AlphaChange(TempImage, PressImageAlpha);
                    else if (CtrlMouseState == MouseState.Default && ImageAlpha != 0) TempImage = GfxLib.Images.AlphaChange(TempImage, ImageAlpha);
                    // L'image grise intermédiaire n'est plus utile
                    if (_GreyImage != TempImage && _GreyImage != _StateImage) _GreyImage.Dispose();
                }
                // With stretching, the image shrinks by the shadow width so that image and shadow
                // together stay within TempSize. Without stretching, the image keeps its full size
                // and the shadow only shifts.
                e.Graphics.DrawImage(TempImage, StretchImage ? new Rectangle(TempLocation.X, TempLocation.Y, TempSize.Width - _ImageShadowWidth, TempSize.Height - _ImageShadowWidth) : new Rectangle(TempLocation.X, TempLocation.Y, TempSize.Width, TempSize.Height));
                // Disposes whichever effect copy was drawn last. The bitmap from the Image,
                // CheckedImage, OverImage, PressImage or BlinkImage properties is left alone
                // because it equals _StateImage.
                if (TempImage != _StateImage) TempImage.Dispose();
            }
            //SecondImage
            if (SecondImage != null && SecondImageBlinkState == BlinkState.Show && SecondImageVisible) {
                e.Graphics.DrawImage(SecondImage, SecondImageRect);
            }
            //TextShape Blink
            if (Text != "" && TextBlinkState == BlinkState.Show) {
                //TextShape
                if (TextShape) {
                    int _TextHeight, _TextWidth;
                    Rectangle _TextShapeRect, _TextShapeShadowRect;
                    e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                    _TextHeight = GfxLib.Misc.GetTextHeight(Text, TextFont);
                    _TextWidth = GfxLib.Misc.GetTextWidth(Text, TextFont);
                    // The badge is sized to the measured text and centred on TextRect, shifted
                    // left by TextShadowDepth. Example: with TextRect (0,0,40,20), text 30x12 and
                    // depth 1, the left edge is 0+20-15-1 = 4 and the top is 0+10-6 = 4, giving
                    // (4,4,30,12).
                    _TextShapeRect = new Rectangle(TextRect.Left + TextRect.Width / 2 - _TextWidth / 2 - TextShadowDepth, TextRect.Top + TextRect.Height / 2 - _TextHeight / 2, _TextWidth, _TextHeight);
                    if (TextShapeShadowDepth > 0) {
                        // The badge shadow is the same rectangle moved right and down by
                        // TextShapeShadowDepth. It is drawn first so the badge covers it.
                        _TextShapeShadowRect = new Rectangle(_TextShapeRect.Left + TextShapeShadowDepth, _TextShapeRect.Top + TextShapeShadowDepth, _TextShapeRect.Width, _TextShapeRect.Height);
                        using (SolidBrush _Brush = new SolidBrush(TextShapeShadowColor)) GfxLib.Draw.FillRoundRectangle(e.Graphics, _TextShapeShadowRect, 2, _Brush, GfxLib.TPosition.All);
                        using (Pen _Pen = new Pen(TextShapeShadowColor, 1)) GfxLib.Draw.RoundRectangle(e.Graphics, _TextShapeShadowRect, 2, _Pen, GfxLib.TPosition.All);
                    }
                    // The badge is filled and then outlined in the same colour with corner radius
                    // 2 on all corners, after its shadow so it covers it.
                    using (SolidBrush _Brush = new SolidBrush(TextShapeColor)) GfxLib.Draw.FillRoundRectangle(e.Graphics, _TextShapeRect, 2, _Brush, GfxLib.TPosition.All);
                    using (Pen _Pen = new Pen(TextShapeColor, 1)) GfxLib.Draw.RoundRectangle(e.Graphics, _TextShapeRect, 2, _Pen, GfxLib.TPosition.All);
                }
                //Text
                GfxLib.Draw.TextRectWithShadow(e.Graphics, Text, TextFont, TextColor, TextShadowColor, TextShadowDepth, TextRect, TextAlignment, TextRendering, TextTrimming);
            }
            // Pairs with the SuspendLayout at the start of OnPaint.
            ResumeLayout(true);
        }

        /// <summary>
        /// The pressed look lasts until mouse up or leave; OnPaint also drops it if the pointer is
        /// found outside the control.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e) {
            base.OnMouseDown(e);
            CtrlMouseState = MouseState.Press;
            Invalidate();
        }
        /// <summary>
        /// After release the pointer is assumed to be over the control. If it was released outside,
        /// the bounds check in OnPaint turns this back into Default.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e) {
            base.OnMouseUp(e);
            CtrlMouseState = MouseState.Over;
            Invalidate();
        }
        /// <summary>
        /// Starts LeaveTimer only when EnabledLeaveTimer is set; the timer's interval is 500 ms.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e) {
            base.OnMouseEnter(e);
            CtrlMouseState = MouseState.Over;
            Invalidate();
            if(EnabledLeaveTimer) LeaveTimer.Start();
        }
        /// <summary>
        /// Returns to the Default image set; a pending blink phase is kept as it was.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e) {
            base.OnMouseLeave(e);
            CtrlMouseState = MouseState.Default;
            Invalidate();
        }

        /// <summary>
        /// Toggles the phase and calls Refresh rather than Invalidate, so the control repaints
        /// immediately on every tick instead of waiting for the next idle paint.
        /// </summary>
        private void ImageBlinkTimer_Tick(object sender, EventArgs e) {
            if (ImageBlinkState == BlinkState.Show) ImageBlinkState = BlinkState.Hide;
            else ImageBlinkState = BlinkState.Show;
            Refresh();
        }

        /// <summary>
        /// Same toggle for the second image, on its own interval, so it can blink out of step with
        /// the main image.
        /// </summary>
        private void SecondImageBlinkTimer_Tick(object sender, EventArgs e) {
            if (SecondImageBlinkState == BlinkState.Show) SecondImageBlinkState = BlinkState.Hide;
            else SecondImageBlinkState = BlinkState.Show;
            Refresh();
        }

        /// <summary>
        /// Toggles the text phase, which hides or shows both the badge and the text in OnPaint.
        /// </summary>
        private void TextBlinkTimer_Tick(object sender, EventArgs e) {
            if (TextBlinkState == BlinkState.Show) TextBlinkState = BlinkState.Hide;
            else TextBlinkState = BlinkState.Show;
            Refresh();
        }

        private void LeaveTimer_Tick(object sender, EventArgs e) {
           
        }

        /// <summary>
        /// Has no zero member, so the state fields are explicitly initialised to Show instead of
        /// relying on the default value.
        /// </summary>
        public enum BlinkState {
            Show = 1,
            Hide = 2
        }

        /// <summary>
        /// Default is the zero value. It is the state OnPaint falls back to whenever the pointer is
        /// outside the control.
        /// </summary>
        public enum MouseState {
            Default = 0,
            Over = 1,
            Press = 2
        }
    }
}
