/*
 * Paints a flat button control entirely by hand: a background, one image, a main text, a second
 * freely placed text and up to four border lines. The mouse handlers switch the shared MouseState
 * between None, Over and Click and then call Invalidate. OnPaint reads that state to choose the
 * colors, image, font, offsets and borders for it, with a disabled control overriding the mouse
 * state for colors, fonts and borders. A WinForms timer flips BlinkState on each tick while
 * BlinkText or BlinkImage is set, and OnPaint reads that phase to leave out the text or to hide or
 * dim the image. Most property setters store their field and call Invalidate, and since nothing is
 * cached, the layout is rebuilt on every paint from the measured image and text sizes,
 * TextImageRelation and Alignment.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Design;
using static Ctrls.Properties;
using GfxLib;

namespace MiscCtrl
{
    public class WebFlatBtn : UserControl
    {
        /// <summary>
        /// Drives blinking. Its Tick handler is attached in InitializeComponent, and only the
        /// BlinkText and BlinkImage setters enable or disable it, so it runs only while one of
        /// those flags is true.
        /// </summary>
        private Timer BlinkTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Show draws normally. Hide is the phase in which OnPaint leaves out blinking text and
        /// either leaves out or dims a blinking image.
        /// </summary>
        [Description("Clignotement")]
        public enum CtrlBlinkState
        {
            Show,
            Hide
        }
        /// <summary>
        /// Current blink phase, flipped by BlinkTimer_Tick. It is not reset when blinking stops,
        /// which shows no effect because every paint test of Hide also requires BlinkText or
        /// BlinkImage.
        /// </summary>
        private CtrlBlinkState BlinkState = CtrlBlinkState.Show;

        /// <summary>
        /// When Enabled is false, MouseState still steers the reserved image size and the image and
        /// text offsets, while colors, fonts and borders ignore it.
        /// </summary>
        [Description("Etat du control")]
        public enum CtrlMouseState
        {
            None = 0,
            Over,
            Click
        }
        /// <summary>
        /// Written only by the mouse handlers and read by OnPaint. None, the default, holds until
        /// the pointer first enters.
        /// </summary>
        private CtrlMouseState MouseState = CtrlMouseState.None;

        /// <summary>
        /// Runs once, from the constructor. UserPaint with AllPaintingInWmPaint sends all drawing
        /// through OnPaint, the double-buffer bits keep the many invalidations from flickering, and
        /// ResizeRedraw repaints on resize so the aligned layout is recomputed.
        /// SupportsTransparentBackColor must be set before BackColor becomes Transparent, because
        /// WinForms rejects a transparent back color without it. The blink handler is attached
        /// here, but the timer stays stopped until a blink flag is set. Selectable is on while
        /// TabStop is off, so Tab navigation passes over the button.
        /// </summary>
        private void InitializeComponent()
        {
            /*
             *  Set Style Bits
             */
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SuspendLayout();

            /*
             *  Changement des valeurs par défaut
             */
            BlinkTimer.Tick += new EventHandler(BlinkTimer_Tick);
            this.BackColor = Color.Transparent;
            this.Font = new System.Drawing.Font(
                "Arial",
                6.75F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((byte)(0)));
            this.Name = "FlatBtn";
            this.Size = new System.Drawing.Size(50, 50);
            this.ResumeLayout(false);
            this.TabStop = false;
        }

        /// <summary>
        /// Pixels between image and text along the stacking direction. The block sizes add it even
        /// when there is no image, and Overlay ignores it.
        /// </summary>
        [Description("Marge entre l'image et le texte")]
        private int _Image2TextSpacing = 0;
        /// <summary>
        /// Selects one of three layouts in OnPaint: side by side, stacked or overlaid. A combined
        /// flags value matches none of the branches, and the block then stays 0 by 0 at the origin.
        /// </summary>
        [Description("Position de l'image par rapport au texte")]
        private TextImageRelation _TextImageRelation = TextImageRelation.ImageBeforeText;
        /// <summary>
        /// Places the whole image-and-text block. The row of the value (Top, Middle, Bottom) picks
        /// the Y rule and the column (Left, Center, Right) picks the X rule.
        /// </summary>
        [Description("Alignement")]
        private ContentAlignment _Alignment = ContentAlignment.MiddleLeft;
        /// <summary>
        /// Border lines for the None state. The over and click sets replace all four sides at once
        /// and are not merged with these.
        /// </summary>
        [Description("Bords par défaut")]
        private Border _Borders = new Border();
        [Description("Couleur du fond quand le controle est désactivé")]
        private Color _DisabledBackColor = Color.Silver;
        [Description("Niveau de gris de l'image quand le controle est désactivé")]
        private int _DisabledImageGrayScale = -100;
        /// <summary>
        /// Used as the alpha channel of ForeColor and Text2Color while disabled, so it must lie in
        /// 0 to 255 or Color.FromArgb throws. The default of 100 leaves the text at about 39
        /// percent opacity.
        /// </summary>
        [Description("Intensité du texte quand le controle est désactivé")]
        private int _DisabledTextOpacity = 100;
        /// <summary>
        /// Offset added to the computed text rectangle in the None state. OverTextLocation and
        /// ClickTextLocation take its place, and are not added to it, in the other states.
        /// </summary>
        [Description("Localisation du texte")]
        private Point _TextLocation = new Point(0, 0);
        [Description("Couleur de l'ombre du texte")]
        private Color _TextShadowColor = Color.FromArgb(50, 0, 0, 0);
        /// <summary>
        /// Passed to the shadow helper for the main text. OnPaint passes 0 instead while the
        /// control is disabled.
        /// </summary>
        [Description("Distance de l'ombre du texte")]
        private int _TextShadowDepth = 0;
        [Description("Qualité du Texte")]
        private System.Drawing.Text.TextRenderingHint _TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        [Description("Texte 2 du bouton")]
        private string _Text2 = "";
        /// <summary>
        /// Rectangle in control coordinates for the second text. Alignment, TextImageRelation,
        /// mouse state and blinking never move it.
        /// </summary>
        [Description("Rectangle contenant le texte 2")]
        private Rectangle _Text2Bound = new Rectangle(4, 0, 100, 30);
        [Description("Alignement du texte 2")]
        private ContentAlignment _Text2Alignment = ContentAlignment.MiddleLeft;
        [Description("Police du texte 2")]
        private Font _Text2Font = new Font("Arial", 10.0F);
        [Description("Couleur du texte 2")]
        private Color _Text2Color = Color.SteelBlue;
        [Description("Couleur de l'ombre du texte 2")]
        private Color _Text2ShadowColor = Color.FromArgb(50, 0, 0, 0);
        [Description("Distance de l'ombre du texte 2")]
        private int _Text2ShadowDepth = 0;
        [Description("Qualité du Texte 2")]
        private System.Drawing.Text.TextRenderingHint _Text2Rendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        /// <summary>
        /// Gates the whole image step in OnPaint. While this is null nothing is drawn, not even
        /// OverImage or ClickImage.
        /// </summary>
        [Description("Image")]
        private Bitmap _Image = null;
        [Description("Localisation de l'image")]
        private Point _ImageLocation = new Point(0, 0);
        /// <summary>
        /// (-1, -1) means the bitmap's own size. Only Width is compared with -1, so any other Width
        /// makes both Width and Height come from this value.
        /// </summary>
        [Description("Localisation de l'image")]
        private Size _ImageSize = new Size(-1, -1);
        /// <summary>
        /// Applied by Images.Opacity before any disabled or blink treatment, so those treatments
        /// act on the faded image. An over or click image replaces it and uses its own opacity.
        /// </summary>
        [Description("Opacité de l'image")]
        private int _ImageOpacity = 100;

        [Description("Couleur du fond lors du survol du bouton")]
        private Color _OverBackColor = Color.FromArgb(235, 235, 235);
        /// <summary>
        /// Replaces the base image while the button is hovered, with its own size, opacity and
        /// offset. It is not drawn while the control is disabled or during the dimmed blink phase,
        /// and its size is still the one reserved for the image.
        /// </summary>
        [Description("Couleur de l'image lors du survol du bouton")]
        private Bitmap _OverImage = null;
        [Description("Localisation de l'image lors du survol du bouton")]
        private Point _OverImageLocation = new Point(0, 0);
        [Description("Localisation de l'image lors du survol du bouton")]
        private Size _OverImageSize = new Size(-1, -1);
        [Description("Opacité de l'image lors du survol du bouton")]
        private int _OverImageOpacity = 100;
        [Description("Couleur du texte lors du survol du bouton")]
        private Color _OverTextColor = Color.Black;
        [Description("Police du texte lors du survol du bouton")]
        private Font _OverTextFont;
        [Description("Localisation du texte lors du survol du bouton")]
        private Point _OverTextLocation = new Point(0, 0);
        [Description("Bords lors du survol du bouton")]
        private Border _OverBorders = new Border();

        [Description("Couleur du fond lors du click sur le bouton")]
        private Color _ClickBackColor = Color.FromArgb(225, 225, 225);        
        [Description("Couleur de l'image lors du click sur le bouton")]
        private Bitmap _ClickImage = null;
        [Description("Localisation de l'image lors du click sur le bouton")]
        private Point _ClickImageLocation = new Point(0, 0);
        [Description("Localisation de l'image lors du click sur le bouton")]
        private Size _ClickImageSize = new Size(-1, -1);
        [Description("Opacité de l'image lors du click sur le bouton")]
        private int _ClickImageOpacity = 100;
        [Description("Couleur du texte lors du click sur le bouton")]
        private Color _ClickTextColor = Color.Black;
        [Description("Police du texte lors du click sur le bouton")]  
        private Font _ClickTextFont;
        [Description("Localisation du texte du click sur le bouton")]
        private Point _ClickTextLocation = new Point(0, 0);
        [Description("Bords lors du click sur le bouton")]
        private Border _ClickBorders = new Border();

        [Description("Clignotement du texte")]
        private bool _BlinkText = false;
        [Description("Clignotement de l'image")]
        private bool _BlinkImage = false;
        /// <summary>
        /// Decides what the Hide phase does to a blinking image: true leaves the image out and
        /// false draws a grayscale version of it instead.
        /// </summary>
        [Description("Maqque l'image lors du clignotement")]
        private bool _BlinkHideImage = false;
        /// <summary>
        /// Copied into BlinkTimer.Interval only by the BlinkInterval setter.
        /// </summary>
        [Description("Interval du clignotement")]
        private int _BlinkInterval = 700;
        /// <summary>
        /// These three are copied into the Graphics at the start of each paint.
        /// </summary>
        [Description("Qualité du dessin")]
        private CompositingQuality _CompositingQuality = CompositingQuality.HighQuality;
        [Description("Qualité du lissage")]
        private SmoothingMode _SmoothingMode = SmoothingMode.AntiAlias;
        [Description("Qualité des transformations d'image")]
        private InterpolationMode _InterpolationMode = InterpolationMode.HighQualityBicubic;
       
        public WebFlatBtn()
        {
            InitializeComponent();
        }

        #region _PROPERTIES

        #region BASIC STUFF
        /// <summary>
        /// Like most setters below, this one stores the value and calls Invalidate. Layout is
        /// recomputed on every paint, so nothing else needs to be updated.
        /// </summary>
        public int Image2TextSpacing
        {
            get { return _Image2TextSpacing; }
            set
            {
                _Image2TextSpacing = value;
                this.Invalidate();
            }
        }
        public TextImageRelation TextImageRelation
        {
            get { return _TextImageRelation; }
            set
            {
                _TextImageRelation = value;
                this.Invalidate();
            }
        }
        public ContentAlignment Alignment
        {
            get { return _Alignment; }
            set
            {
                _Alignment = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Content serialization makes the designer write the Border's own properties instead of a
        /// new instance. Assigning a new Border repaints at once only in design mode; at run time
        /// it shows on the next repaint, for example on the next mouse move.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Border Borders
        {
            get { return _Borders; }
            set {
                _Borders = value;
                if (this.DesignMode) this.Invalidate();
            }
        }
        public Color DisabledBackColor
        {
            get { return _DisabledBackColor; }
            set
            {
                _DisabledBackColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Passed unchanged to Images.ConvertToGrayScale for the disabled image.
        /// </summary>
        public int DisabledImageGrayScale
        {
            get { return _DisabledImageGrayScale; }
            set
            {
                _DisabledImageGrayScale = value;
                this.Invalidate();
            }
        }
        public int DisabledTextOpacity
        {
            get { return _DisabledTextOpacity; }
            set
            {
                _DisabledTextOpacity = value;
                this.Invalidate();
            }
        }

       
        /// <summary>
        /// Overridden to show Text in the designer with a multi-line editor and to repaint on
        /// change; the base control stores the value. MeasureString counts each line, so line
        /// breaks raise the text height used for layout.
        /// </summary>
        [Description("Texte du bouton")]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                this.Invalidate();
            }
        }

        public Point TextLocation
        {
            get { return _TextLocation; }
            set {
                _TextLocation = value;
                this.Invalidate();
            }
        }
        public Color TextShadowColor
        {
            get { return _TextShadowColor; }
            set {
                _TextShadowColor = value;
                this.Invalidate();
            }
        }
        public int TextShadowDepth
        {
            get { return _TextShadowDepth; }
            set {
                _TextShadowDepth = value;
                this.Invalidate();
            }

        }
        public System.Drawing.Text.TextRenderingHint TextRendering
        {
            get { return _TextRendering; }
            set {
                _TextRendering = value;
                this.Invalidate();
            }

        }

        /// <summary>
        /// Drawn on every paint inside Text2Bound, even while the main text is blinking. It uses no
        /// over or click variants.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Visible)]
        [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Text2
        {
            get { return _Text2; }
            set
            {
                _Text2 = value;
                this.Invalidate();
            }
        }
        public Rectangle Text2Bound
        {
            set
            {
                _Text2Bound = value;
                this.Invalidate();
            }
            get { return _Text2Bound; }
        }
        public ContentAlignment Text2Alignment
        {
            get { return _Text2Alignment; }
            set
            {
                _Text2Alignment = value;
                this.Invalidate();
            }
        }
        public Font Text2Font
        {
            set
            {
                _Text2Font = value;
                this.Invalidate();
            }
            get { return _Text2Font; }
        }

        public Color Text2Color
        {
            get { return _Text2Color; }
            set
            {
                _Text2Color = value;
                this.Invalidate();
            }
        }
        public Color Text2ShadowColor
        {
            get { return _Text2ShadowColor; }
            set
            {
                _Text2ShadowColor = value;
                this.Invalidate();
            }
        }
        public int Text2ShadowDepth
        {
            get { return _Text2ShadowDepth; }
            set
            {
                _Text2ShadowDepth = value;
                this.Invalidate();
            }

        }
        public System.Drawing.Text.TextRenderingHint Text2Rendering
        {
            get { return _Text2Rendering; }
            set
            {
                _Text2Rendering = value;
                this.Invalidate();
            }
        }


        public Bitmap Image
        {
            get { return _Image; }
            set
            {
                _Image = value;
                this.Invalidate();
            }
        }
        public Point ImageLocation
        {
            get { return _ImageLocation; }
            set
            {
                _ImageLocation = value;
                this.Invalidate();
            }
        }
        public Size ImageSize
        {
            get
            {
                return _ImageSize;
            }
            set
            {
                _ImageSize = value;
                this.Invalidate();
            }
        }
        
        public int ImageOpacity
        {
            get { return _ImageOpacity; }
            set
            {
                _ImageOpacity = value;
                this.Invalidate();
            }
        }

        #endregion

        #region OVER STUFF

        public Color OverBackColor
        {
            get { return _OverBackColor; }
            set
            {
                _OverBackColor = value;
                this.Invalidate();
            }
        }
        public Bitmap OverImage
        {
            get { return _OverImage; }
            set
            {
                _OverImage = value;
                this.Invalidate();
            }
        }
        public Point OverImageLocation
        {
            get { return _OverImageLocation; }
            set
            {
                _OverImageLocation = value;
                this.Invalidate();
            }
        }
        public Size OverImageSize
        {
            get
            {
                return _OverImageSize;
            }
            set
            {
                _OverImageSize = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Applied to OverImage alone. ImageOpacity is not combined with it.
        /// </summary>
        public int OverImageOpacity
        {
            get { return _OverImageOpacity; }
            set
            {
                _OverImageOpacity = value;
                this.Invalidate();
            }
        }

        public Color OverTextColor
        {
            get { return _OverTextColor; }
            set
            {
                _OverTextColor = value;
                this.Invalidate();
            }
        }
        public Font OverTextFont
        {
            set
            {
                _OverTextFont = value;
                this.Invalidate();
            }
            get { return _OverTextFont; }
        }
        public Point OverTextLocation
        {
            get { return _OverTextLocation; }
            set
            {
                _OverTextLocation = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Used in place of Borders while the button is hovered and enabled. New values repaint at
        /// once only in design mode, as with Borders.
        /// </summary>
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Border OverBorders
        {
            get { return _OverBorders; }
            set {
                _OverBorders = value;
                if (this.DesignMode) this.Invalidate();
            }
        }

        #endregion

        #region CLICK STUFF
        /// <summary>
        /// The click properties mirror the over ones and apply from a mouse press until its
        /// release.
        /// </summary>
        public Color ClickBackColor
        {
            get { return _ClickBackColor; }
            set { _ClickBackColor = value; this.Invalidate(); }
        }
        public Bitmap ClickImage
        {
            get { return _ClickImage; }
            set { _ClickImage = value; this.Invalidate(); }
        }
        public Point ClickImageLocation
        {
            get { return _ClickImageLocation; }
            set { _ClickImageLocation = value; this.Invalidate(); }
        }
        public Size ClickImageSize
        {
            get
            {
                return _ClickImageSize;
            }
            set
            {
                _ClickImageSize = value;
                this.Invalidate();
            }
        }
        public int ClickImageOpacity
        {
            get { return _ClickImageOpacity; }
            set
            {
                _ClickImageOpacity = value;
                this.Invalidate();
            }
        }

        public Color ClickTextColor
        {
            get { return _ClickTextColor; }
            set
            {
                _ClickTextColor = value;
                this.Invalidate();
            }
        }
        public Font ClickTextFont
        {
            set
            {
                _ClickTextFont = value;
                this.Invalidate();
            }
            get { return _ClickTextFont; }
        }
        public Point ClickTextLocation
        {
            get { return _ClickTextLocation; }
            set
            {
                _ClickTextLocation = value;
                this.Invalidate();
            }
        }

        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Content)]
        public Border ClickBorders
        {
            get { return _ClickBorders; }
            set {
                _ClickBorders = value;
                if (this.DesignMode) this.Invalidate();
            }
        }

        #endregion

        #region BLINK STUFF

        /// <summary>
        /// The timer runs while either flag is true. Turning one flag off keeps the timer going for
        /// the other, and turning both off stops it.
        /// </summary>
        public bool BlinkText
        {
            get { return _BlinkText; }
            set
            {
                _BlinkText = value;
                if (_BlinkText || _BlinkImage) BlinkTimer.Enabled = true;
                else BlinkTimer.Enabled = false;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Uses the same timer rule as BlinkText. BlinkHideImage then decides whether the Hide
        /// phase removes the image or dims it.
        /// </summary>
        public bool BlinkImage
        {
            get { return _BlinkImage; }
            set
            {
                _BlinkImage = value;
                if (_BlinkText || _BlinkImage ) BlinkTimer.Enabled = true;
                else BlinkTimer.Enabled = false;
                this.Invalidate();
            }
        }
        /// <summary>
        /// There is no Invalidate here, so the new mode shows from the next paint; while blinking
        /// is on, that is the next tick at the latest.
        /// </summary>
        public bool BlinkHideImage
        {
            get { return _BlinkHideImage; }
            set { _BlinkHideImage = value; }
        }
        /// <summary>
        /// The value is in milliseconds, and Timer.Interval throws ArgumentOutOfRangeException
        /// below 1. A full Show-Hide cycle takes two intervals, so 700 gives 1.4 seconds.
        /// </summary>
        public int BlinkInterval
        {
            get { return _BlinkInterval; }
            set
            {
                _BlinkInterval = value;
                BlinkTimer.Interval = value;
                this.Invalidate();
            }
        }

        #endregion

        #region VISUAL OPTIONS

        /// <summary>
        /// OnPaint switches smoothing off for the background, the image and the borders, so
        /// SmoothingMode is in force mostly around the text drawing.
        /// </summary>
        public CompositingQuality CompositingQuality
        {
            get { return _CompositingQuality; }
            set { _CompositingQuality = value; this.Invalidate(); }
        }
        public SmoothingMode SmoothingMode
        {
            get { return _SmoothingMode; }
            set { _SmoothingMode = value; this.Invalidate(); }
        }
        public InterpolationMode InterpolationMode
        {
            get { return _InterpolationMode; }
            set { _InterpolationMode = value; this.Invalidate(); }
        }

        #endregion

        #endregion

        #region _DRAWING CODE

        /// <summary>
        /// Draws in a fixed order: background, image, main text, second text and then borders. The
        /// borders therefore sit on top, and the texts cover the image. For colors, a disabled
        /// control comes first, then hover, then press. The reserved image size follows the mouse
        /// state whenever that state has its own image.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            /*
             *  Init GFX Stuff
             */
            e.Graphics.CompositingQuality = this.CompositingQuality;
            e.Graphics.SmoothingMode = this.SmoothingMode;
            e.Graphics.InterpolationMode = this.InterpolationMode;
            this.SuspendLayout();

            /*
             *  Don't Smooth the background
             */
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;          

            /*
             *  Draw Background
             */
            Color BackgroundColor = this.BackColor;            
            // Disabled overrides any mouse state. With no state-specific color, BackColor is used,
            // which InitializeComponent sets to Transparent.
            if (!this.Enabled)
                BackgroundColor = DisabledBackColor;
            else if (MouseState == CtrlMouseState.Over)
                BackgroundColor = OverBackColor;
            else if (MouseState == CtrlMouseState.Click)
                BackgroundColor = ClickBackColor;
            // Fills the whole client area with the chosen color; the brush is disposed right after
            // the call.
            using (SolidBrush BackgroundBrush = new SolidBrush(BackgroundColor)) Draw.Rectangle(e.Graphics, new Rectangle(0, 0, this.Width, this.Height), BackgroundBrush, BackgroundColor, 0);
            
            /*
             *  Set Smoothing Mode
             */
            e.Graphics.SmoothingMode = this.SmoothingMode;

            /*
             *  Determination des tailles des images
             */
            Size CurrentImageSize = new Size(0, 0);
            // Chooses the size reserved for the image. Example: a 48x48 Image with ImageSize (24,
            // 24) reserves 24x24, and when hovered with a 32x32 OverImage and OverImageSize left
            // at -1, it reserves 32x32. Without images it stays 0x0, so only the text is laid out.
            if (Image != null)
            {
                CurrentImageSize.Height = Image.Height;
                CurrentImageSize.Width = Image.Width;
                if (ImageSize.Width != -1)
                {
                    CurrentImageSize.Height = ImageSize.Height;
                    CurrentImageSize.Width = ImageSize.Width;
                }
            }
            if (MouseState == CtrlMouseState.Over && OverImage != null)
            {
                CurrentImageSize.Height = OverImage.Height;
                CurrentImageSize.Width = OverImage.Width;
                if (OverImageSize.Width != -1)
                {
                    CurrentImageSize.Height = OverImageSize.Height;
                    CurrentImageSize.Width = OverImageSize.Width;
                }
            }
            if (MouseState == CtrlMouseState.Click && ClickImage != null)
            {
                CurrentImageSize.Height = ClickImage.Height;
                CurrentImageSize.Width = ClickImage.Width;
                if (ClickImageSize.Width != -1)
                {
                    CurrentImageSize.Height = ClickImageSize.Height;
                    CurrentImageSize.Width = ClickImageSize.Width;
                }
            }
 
            /*
             *  Determination des tailles du texte
             */
            // Les polices de survol et d'appui suivent la même règle que les couleurs du texte
            // plus bas, et laissent place à Font quand elles ne sont pas définies.
            Font TextFont = this.Font;
            if (this.Enabled && MouseState == CtrlMouseState.Over && OverTextFont != null)
                TextFont = OverTextFont;
            else if (this.Enabled && MouseState == CtrlMouseState.Click && ClickTextFont != null)
                TextFont = ClickTextFont;
            // This measured size, not the drawn glyphs, drives the block layout and the text
            // rectangle's height.
            SizeF TextSizeF = e.Graphics.MeasureString(Text, TextFont);

            /*
             *  Calcul de la taille totale du contenu
             */
            SizeF BlockSizeF = new SizeF(0, 0);
            // Stacked: heights add up with the spacing, and the wider part sets the width.
            // Example: a 32x32 image, spacing 4 and 60x14 text give a 60x50 block.
            if (TextImageRelation == TextImageRelation.TextAboveImage || TextImageRelation == TextImageRelation.ImageAboveText)
            {
                BlockSizeF.Height = CurrentImageSize.Height + Image2TextSpacing + TextSizeF.Height;
                if (CurrentImageSize.Width > TextSizeF.Width) BlockSizeF.Width = CurrentImageSize.Width;
                else BlockSizeF.Width = TextSizeF.Width;
            }
            else if (TextImageRelation == TextImageRelation.TextBeforeImage || TextImageRelation == TextImageRelation.ImageBeforeText)
            {
                // Side by side: widths add up with the spacing plus one extra pixel, and the
                // taller part sets the height. Example: a 32x32 image, spacing 4 and 60.4x14.2
                // text give a 97.4x32 block.
                BlockSizeF.Width = CurrentImageSize.Width + Image2TextSpacing + TextSizeF.Width + 1;
                if (CurrentImageSize.Height > TextSizeF.Height) BlockSizeF.Height = CurrentImageSize.Height;
                else BlockSizeF.Height = TextSizeF.Height;
            }
            else if (TextImageRelation == TextImageRelation.Overlay)
            {
                // Overlay: image and text share one area, so each dimension is the larger of the
                // two.
                if (CurrentImageSize.Width > TextSizeF.Width) BlockSizeF.Width = CurrentImageSize.Width;
                else BlockSizeF.Width = TextSizeF.Width;
                if (CurrentImageSize.Height > TextSizeF.Height) BlockSizeF.Height = CurrentImageSize.Height;
                else BlockSizeF.Height = TextSizeF.Height;
            }

            /*
             *  Calcul des localisations de début et fin du contenu
             */
            PointF BlockAbsPos = new PointF(0, 0);
            /* Y */
            if (Alignment == ContentAlignment.TopLeft || Alignment == ContentAlignment.TopCenter || Alignment == ContentAlignment.TopRight)
            {
                BlockAbsPos.Y = 0;
            }
            else if (Alignment == ContentAlignment.MiddleLeft || Alignment == ContentAlignment.MiddleCenter || Alignment == ContentAlignment.MiddleRight)
            {
                // The division is in floats and Convert.ToInt32 rounds half to even. In a 50 px
                // tall control, a 32 px block gives 9, and a 33 px block gives 8.5, which rounds
                // to 8.
                BlockAbsPos.Y = System.Convert.ToInt32((this.Height - BlockSizeF.Height) /2  );
            }
            else if (Alignment == ContentAlignment.BottomLeft || Alignment == ContentAlignment.BottomCenter || Alignment == ContentAlignment.BottomRight)
            {
                // If the block is taller than the control, this goes negative and the top of the
                // content is clipped.
                BlockAbsPos.Y = this.Height - (int)BlockSizeF.Height;
            }
            /* X */
            if (Alignment == ContentAlignment.TopLeft || Alignment == ContentAlignment.MiddleLeft || Alignment == ContentAlignment.BottomLeft)
            {
                BlockAbsPos.X = 0;
            }
            else if (Alignment == ContentAlignment.TopCenter || Alignment == ContentAlignment.MiddleCenter || Alignment == ContentAlignment.BottomCenter)
            {
                // Here the subtraction uses ints, so the halving truncates before the conversion:
                // a width of 100 and a 97.4 block give (100 - 97) / 2 = 1.
                BlockAbsPos.X = System.Convert.ToInt32((this.Width - (int)BlockSizeF.Width) /2);
            }
            else if (Alignment == ContentAlignment.TopRight || Alignment == ContentAlignment.MiddleRight || Alignment == ContentAlignment.BottomRight)
            {
                // Negative as well when the block is wider than the control, which clips the left
                // side of the content.
                BlockAbsPos.X = this.Width - (int)BlockSizeF.Width;
            }

            /*
             *  Calcul de la localisation du rectangle du texte et de l'image
             */
            PointF TextAbsPoint = new PointF(0, 0);
            PointF ImageAbsPoint = new PointF(0, 0);
            // TextRectangle is what the text is finally drawn into. TextAbsPoint is an
            // intermediate that places it and, when the text comes first, also places the image
            // after it.
            Rectangle TextRectangle = new Rectangle(0, 0, 0, 0);
            /* Horizontal */
            if (TextImageRelation == TextImageRelation.TextBeforeImage || TextImageRelation == TextImageRelation.ImageBeforeText)
            {
                // Example with the 97.4x32 block at (0, 9): ImageBeforeText puts the image at x 0
                // and the text at x 36, while TextBeforeImage puts the text at x 0 and the image
                // at x 64.4.
                switch (TextImageRelation) 
                {
                    case TextImageRelation.ImageBeforeText :
                        ImageAbsPoint.X = BlockAbsPos.X;
                        TextAbsPoint.X = BlockAbsPos.X + CurrentImageSize.Width + Image2TextSpacing;
                        break;
                    case TextImageRelation.TextBeforeImage :
                        TextAbsPoint.X = BlockAbsPos.X;
                        ImageAbsPoint.X = TextAbsPoint.X + TextSizeF.Width + Image2TextSpacing;
                        break;
                }

                // Both parts are centered vertically in the block, with the half truncated: 14.2
                // px of text in a 32 px block at y 9 starts at 9 + (int)8.9 = 17.
                ImageAbsPoint.Y = BlockAbsPos.Y + (int)((BlockSizeF.Height - CurrentImageSize.Height) /2);
                TextAbsPoint.Y = BlockAbsPos.Y + (int)((BlockSizeF.Height - TextSizeF.Height) /2);
                
                TextRectangle.X = (int)TextAbsPoint.X;
                TextRectangle.Y = (int)TextAbsPoint.Y;
                // The block width minus the image and the spacing equals the text width plus the
                // extra pixel, truncated: (int)97.4 - 36 = 61.
                TextRectangle.Width = (int)BlockSizeF.Width - (CurrentImageSize.Width + Image2TextSpacing);
                TextRectangle.Height = (int)TextSizeF.Height;
            }
            /* Vertical */
            if (TextImageRelation == TextImageRelation.TextAboveImage || TextImageRelation == TextImageRelation.ImageAboveText)
            {
                // Example: ImageAboveText with a 32x32 image, spacing 4 and 60x14 text,
                // MiddleCenter in a 100x50 control. The 60x50 block sits at (20, 0), the image at
                // y 0 and the text at y 36.
                switch (TextImageRelation)
                {
                    case TextImageRelation.ImageAboveText:
                        ImageAbsPoint.Y = BlockAbsPos.Y;
                        TextAbsPoint.Y = BlockAbsPos.Y + CurrentImageSize.Height + Image2TextSpacing;
                        break;
                    case TextImageRelation.TextAboveImage:
                        TextAbsPoint.Y = BlockAbsPos.Y;
                        ImageAbsPoint.Y = TextAbsPoint.Y + TextSizeF.Height + Image2TextSpacing;
                        break;
                }

                // Centers the image in the block width: 20 + (int)((60 - 32) / 2) = 34.
                ImageAbsPoint.X = BlockAbsPos.X + (int)((BlockSizeF.Width - CurrentImageSize.Width) /2);
                TextAbsPoint.X = (this.Width /2);
                // The text rectangle spans the whole control width, less one pixel, and later gets
                // TopCenter alignment, so stacked text is centered on the control rather than on
                // the block.
                TextRectangle.X = 0;
                TextRectangle.Y = (int)TextAbsPoint.Y;
                TextRectangle.Width = this.Width - 1;
                TextRectangle.Height = (int)TextSizeF.Height;
            }

            /* Overlay */
            if (TextImageRelation == TextImageRelation.Overlay)
            {             
                // Image and text are each centered within the block.
                ImageAbsPoint.X = BlockAbsPos.X + (int)((BlockSizeF.Width - CurrentImageSize.Width) /2);
                TextAbsPoint.X = BlockAbsPos.X + (int)((BlockSizeF.Width - TextSizeF.Width) /2);
                ImageAbsPoint.Y = BlockAbsPos.Y + (int)((BlockSizeF.Height - CurrentImageSize.Height) /2);
                TextAbsPoint.Y = BlockAbsPos.Y + (int)((BlockSizeF.Height - TextSizeF.Height) /2);

                // The text rectangle covers the whole client area and the text is aligned inside
                // it by Alignment, so in this layout its placement follows Alignment over the full
                // control.
                TextRectangle.X = 0;
                TextRectangle.Y = 0;
                TextRectangle.Width = this.Width;
                TextRectangle.Height = this.Height;
            }

            /*
             *  Ajout des localisations de l'image
             */
             System.Drawing.Image DrawingImage;
             // Smoothing is turned off for the image and restored at the end of this step.
             if(Image != null)
             {
                 e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                 // OpacityImage keeps this first result because the branches below may replace
                 // DrawingImage with another image.
                 DrawingImage = Images.Opacity(Image, ImageOpacity);
                 System.Drawing.Image OpacityImage = DrawingImage;

                 // Only the first matching case applies. Disabled gives a grayscale of the faded
                 // base image, and the dimmed blink phase gives another grayscale of it; after
                 // that, hover or press swaps in that state's image and opacity. A hovered image
                 // that blinks without hiding therefore shows the dimmed base image in Hide and
                 // the over image in Show.
                 if (!this.Enabled)
                     DrawingImage = Images.ConvertToGrayScale(DrawingImage, DisabledImageGrayScale);
                 else if (!BlinkHideImage && BlinkImage && BlinkState == CtrlBlinkState.Hide)
                     DrawingImage = Images.ConvertToGrayScale(DrawingImage, -50);
                 else if (MouseState == CtrlMouseState.Over && OverImage != null)
                 {
                     DrawingImage = Images.Opacity(OverImage, OverImageOpacity);
                 }
                 else if (MouseState == CtrlMouseState.Click && ClickImage != null)
                 {
                     DrawingImage = Images.Opacity(ClickImage, ClickImageOpacity);
                 }
             

                 // Per-state image offsets take each other's place and are never summed: Over adds
                 // only OverImageLocation and Click adds only ClickImageLocation.
                 switch (MouseState)
                 {
                     case CtrlMouseState.None:
                         ImageAbsPoint.X = ImageAbsPoint.X + ImageLocation.X;
                         ImageAbsPoint.Y = ImageAbsPoint.Y + ImageLocation.Y;
                         break;
                     case CtrlMouseState.Over:
                         ImageAbsPoint.X = ImageAbsPoint.X + OverImageLocation.X;
                         ImageAbsPoint.Y = ImageAbsPoint.Y + OverImageLocation.Y;
                         break;
                     case CtrlMouseState.Click:
                         ImageAbsPoint.X = ImageAbsPoint.X + ClickImageLocation.X;
                         ImageAbsPoint.Y = ImageAbsPoint.Y + ClickImageLocation.Y;
                         break;
                 }

                 #region   BLINK
                 /* IMAGE */
                 if (!BlinkImage || !BlinkHideImage || (BlinkImage && BlinkState == CtrlBlinkState.Show))
                 {
                     // The image is skipped only when BlinkImage and BlinkHideImage are both true
                     // and the phase is Hide. Whatever image was chosen is stretched to
                     // CurrentImageSize.
                     e.Graphics.DrawImage(DrawingImage, new Rectangle((int)ImageAbsPoint.X, (int)ImageAbsPoint.Y, CurrentImageSize.Width, CurrentImageSize.Height));
                 }
                 #endregion
                 // Les images faites pour ce dessin sont libérées une fois dessinées.
                 if (DrawingImage != OpacityImage) OpacityImage.Dispose();
                 // DrawingImage is disposed in every case, including the Hide phase in which it
                 // was not drawn.
                 DrawingImage.Dispose();

                 e.Graphics.SmoothingMode = this.SmoothingMode;
             }
             

            /*
             *  Dessine le text
             *  Dessin du text avec ombre
             */
             e.Graphics.CompositingQuality = this.CompositingQuality;
             e.Graphics.SmoothingMode = this.SmoothingMode;
             e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
             // Disabled text keeps the ForeColor hue with DisabledTextOpacity as its alpha, while
             // the hover and press colors replace ForeColor completely.
             Color TextColor = ForeColor;
             if (!this.Enabled)
                 TextColor = Color.FromArgb(DisabledTextOpacity, ForeColor);
             else if (MouseState == CtrlMouseState.Over)
                 TextColor = OverTextColor;
             else if (MouseState == CtrlMouseState.Click)
                 TextColor = ClickTextColor;

             ContentAlignment TextAlignment = Alignment;
             // Stacked layouts center the text across their full-width rectangle; side-by-side and
             // overlay layouts keep Alignment.
             if (TextImageRelation == TextImageRelation.TextAboveImage || TextImageRelation == TextImageRelation.ImageAboveText)
                 TextAlignment = System.Drawing.ContentAlignment.TopCenter;
           

             // As with the image, only the current state's text offset is added. It shifts the
             // rectangle without changing its size.
             switch (MouseState)
             {
                 case CtrlMouseState.None:
                     TextRectangle = new Rectangle(TextRectangle.Left + TextLocation.X, TextRectangle.Top + TextLocation.Y, TextRectangle.Width, TextRectangle.Height);
                     break;
                 case CtrlMouseState.Over:
                     TextRectangle = new Rectangle(TextRectangle.Left + OverTextLocation.X, TextRectangle.Top + OverTextLocation.Y, TextRectangle.Width, TextRectangle.Height);
                     break;
                 case CtrlMouseState.Click:
                     TextRectangle = new Rectangle(TextRectangle.Left + ClickTextLocation.X, TextRectangle.Top + ClickTextLocation.Y, TextRectangle.Width, TextRectangle.Height);
                     break;
             }
             // The shadow depth drops to 0 while disabled, so no shadow is drawn. Text that does
             // not fit is cut with an ellipsis. A blinking text is left out in the Hide phase.
             if (!BlinkText || BlinkState == CtrlBlinkState.Show)
                 Draw.TextRectWithShadow(e.Graphics, Text, TextFont, TextColor, TextShadowColor, this.Enabled ? TextShadowDepth : 0, TextRectangle, TextAlignment, TextRendering, StringTrimming.EllipsisCharacter);

            /*
             *  Dessine le deuxième texte avec ombre
             */
             Draw.TextRectWithShadow(e.Graphics, Text2, Text2Font, this.Enabled ? Text2Color : Color.FromArgb(DisabledTextOpacity, Text2Color), Text2ShadowColor, this.Enabled ? Text2ShadowDepth : 0, Text2Bound, Text2Alignment, Text2Rendering, StringTrimming.EllipsisCharacter);
          
            /*
             *  Dessine les bords (Smoothing Off)
             */
             e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
             // Starts from the default Borders. In the enabled Over or Click state, all twelve
             // values are then taken from that state's Border.
             bool LeftBorderDisplayed = Borders.LeftVisible;
             bool RightBorderDisplayed = Borders.RightVisible;
             bool TopBorderDisplayed = Borders.TopVisible;
             bool BottomBorderDisplayed = Borders.BottomVisible;
             int LeftBorderWidth = Borders.LeftWidth;
             int RightBorderWidth = Borders.RightWidth;
             int TopBorderWidth = Borders.TopWidth;
             int BottomBorderWidth = Borders.BottomWidth;
             Color LeftBorderColor = Borders.LeftColor;
             Color RightBorderColor = Borders.RightColor;
             Color TopBorderColor = Borders.TopColor;
             Color BottomBorderColor = Borders.BottomColor;

           // Borders are drawn only while the control is enabled, so a disabled button has none
           // whatever the Border settings say.
           if(this.Enabled)
           {
             if (MouseState == CtrlMouseState.Over)
             {
                 LeftBorderDisplayed = OverBorders.LeftVisible;
                 RightBorderDisplayed = OverBorders.RightVisible;
                 TopBorderDisplayed = OverBorders.TopVisible;
                 BottomBorderDisplayed = OverBorders.BottomVisible;

                 LeftBorderWidth = OverBorders.LeftWidth;
                 RightBorderWidth = OverBorders.RightWidth;
                 TopBorderWidth = OverBorders.TopWidth;
                 BottomBorderWidth = OverBorders.BottomWidth;

                 LeftBorderColor = OverBorders.LeftColor;
                 RightBorderColor = OverBorders.RightColor;
                 TopBorderColor = OverBorders.TopColor;
                 BottomBorderColor = OverBorders.BottomColor;
             }
             else if (MouseState == CtrlMouseState.Click)
             {
                 LeftBorderDisplayed = ClickBorders.LeftVisible;
                 RightBorderDisplayed = ClickBorders.RightVisible;
                 TopBorderDisplayed = ClickBorders.TopVisible;
                 BottomBorderDisplayed = ClickBorders.BottomVisible;

                 LeftBorderWidth = ClickBorders.LeftWidth;
                 RightBorderWidth = ClickBorders.RightWidth;
                 TopBorderWidth = ClickBorders.TopWidth;
                 BottomBorderWidth = ClickBorders.BottomWidth;

                 LeftBorderColor = ClickBorders.LeftColor;
                 RightBorderColor = ClickBorders.RightColor;
                 TopBorderColor = ClickBorders.TopColor;
                 BottomBorderColor = ClickBorders.BottomColor;
             }

             // Each side is one line along its edge. A pen is centered on its line, so on the left
             // and top edges at 0, about half of a wider pen falls outside and is clipped.
             if (LeftBorderDisplayed) using (Pen BorderPen = new Pen(LeftBorderColor, LeftBorderWidth)) e.Graphics.DrawLine(BorderPen, 0, 0, 0, this.Height);
             // Right and bottom use Width - 1 and Height - 1 so that a one-pixel line stays inside
             // the client area.
             if (RightBorderDisplayed) using (Pen BorderPen = new Pen(RightBorderColor, RightBorderWidth)) e.Graphics.DrawLine(BorderPen, this.Width - 1, 0, this.Width - 1, this.Height);
             if (TopBorderDisplayed) using (Pen BorderPen = new Pen(TopBorderColor, TopBorderWidth)) e.Graphics.DrawLine(BorderPen, 0, 0, this.Width, 0);
             if (BottomBorderDisplayed) using (Pen BorderPen = new Pen(BottomBorderColor, BottomBorderWidth)) e.Graphics.DrawLine(BorderPen, 0, this.Height - 1, this.Width, this.Height - 1);
         }

            /*
             *  End Draw !
             */
            this.ResumeLayout(true);
        }

        #endregion

        #region _EVENTS & TIMERS

        /// <summary>
        /// Any mouse button switches to the Click look, since the button pressed is not checked.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            MouseState = CtrlMouseState.Click;
            this.Invalidate();
        }
        /// <summary>
        /// Releasing outside the client area, after dragging off the pressed button, returns to
        /// None.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Relâché sur le bouton, il reprend l'aspect de survol.
            MouseState = this.ClientRectangle.Contains(e.Location) ? CtrlMouseState.Over : CtrlMouseState.None;
            this.Invalidate();
        }
        /// <summary>
        /// Only repaints and leaves the state unchanged, so hover tracking depends on the enter and
        /// leave handlers; every move redraws the whole control.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            this.Invalidate();
        }
        /// <summary>
        /// Sets the hover look, which OnPaint uses for colors, image, font, offsets and borders.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            MouseState = CtrlMouseState.Over;
            this.Invalidate();
        }
        /// <summary>
        /// Clears any hover or press look.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseState = CtrlMouseState.None;
            this.Invalidate();
        }

        /// <summary>
        /// Flips the phase on each tick and repaints, so one full Show-and-Hide cycle spans two
        /// intervals.
        /// </summary>
        private void BlinkTimer_Tick(object sender, EventArgs e)
        {
            if (BlinkState == CtrlBlinkState.Show)
                BlinkState = CtrlBlinkState.Hide;
            else
                BlinkState = CtrlBlinkState.Show;
            this.Invalidate();
        }

        #endregion


    }
}
