/*
 * Draws a product comparison table: a header row of up to four version titles after an empty
 * feature column, then one row per feature with a checkbox image for each visible version.
 * Features live in Items as Item.Object entries, each holding its text and four version flags. The
 * control itself stores only layout and style settings, and OnPaint reads all of them again on
 * every paint. OnPaint lays cells out left to right with a running x and top to bottom with a
 * running y, so a hidden version takes no column and the columns after it shift left.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

using GfxLib;
using CustomGrid;

namespace MiscCtrl
{
	/// <summary>
	/// Contrôle de comparaison de version de produit
	/// </summary>
	[Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
	public class VersionsCompareViewer : UserControl
	{
		/// <summary>Classe caractéristique de produit</summary>
		public class Item
		{
            /// <summary>Classe objet caractéristique de produit</summary>
            public class Object
            {
                /// <summary>
                /// Read-only alias of Text, so a feature shows the same string under both names.
                /// </summary>
                [Description("Nom de l'objet")]
                public String Name { get { return this.Text; } }
                /// <summary>
                /// Every version flag starts true, so a feature created with the parameterless
                /// constructor shows as present in all four versions.
                /// </summary>
                [Description("Première version")]
                private bool _Version1 = true;
                public bool Version1 { get { return this._Version1; } set { this._Version1 = value; } }
                [Description("Deuxième version")]
                private bool _Version2 = true;
                public bool Version2 { get { return this._Version2; } set { this._Version2 = value; } }
                [Description("Troisième version")]
                private bool _Version3 = true;
                public bool Version3 { get { return this._Version3; } set { this._Version3 = value; } }
                [Description("Quatrième version")]
                private bool _Version4 = true;
                public bool Version4 { get { return this._Version4; } set { this._Version4 = value; } }
                [Description("Texte de caractéristique"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
                private String _Text = "";
                /// <summary>
                /// The multiline string editor lets the feature text span several lines when edited
                /// in the property grid.
                /// </summary>
                [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
                public String Text { get { return this._Text; } set { this._Text = value; } }

                /// <summary>
                /// Keeps every field default: all four versions checked and empty text.
                /// </summary>
                public Object()
                {
                }

                /// <summary>
                /// Assigns through the properties, so the values land in the same backing fields
                /// the getters read.
                /// </summary>
                public Object(bool _Version1, bool _Version2, bool _Version3, bool _Version4, String _Text)
                {
                    this.Version1 = _Version1;
                    this.Version2 = _Version2;
                    this.Version3 = _Version3;
                    this.Version4 = _Version4;
                    this.Text = _Text;
                }
            }

            /// <summary>Liste des objets caractéristique de produit</summary>
            public class Collection : System.Collections.Generic.List<VersionsCompareViewer.Item.Object>
            {
                /// <summary>
                /// Adds a feature built from its text and flags and returns its position in the
                /// list.
                /// </summary>
                public int Add(bool _Version1, bool _Version2, bool _Version3, bool _Version4, String _Text)
                {
                    // The count is read before adding, so it equals the index of the new entry; on
                    // an empty list this returns 0.
                    int Index = this.Count;
                    base.Add(new Object(_Version1, _Version2, _Version3, _Version4, _Text));
                    return Index;
                }
            }
		}

		/// <summary>
		/// Feature rows in display order; OnPaint reads its Count, so it must not be null.
		/// </summary>
		[Description("")]
		private Item.Collection _Items;
		/// <summary>
		/// Set to true once OnLoad has run.
		/// </summary>
		bool IsLoading = false;

        [Description("Qualité du texte")]
        private TextRenderingHint _TextRendering = TextRenderingHint.ClearTypeGridFit;
        [Description("Version 1 Visible")]
        private bool _Version1Visible = true;
        [Description("Titre de la version 1")]
        private String _Version1Title = "Basic";
        [Description("Version 2 Visible")]
        private bool _Version2Visible = true;
        [Description("Titre de la version 2")]
        private string _Version2Title = "Premium";
        [Description("Version 3 Visible")]
        private bool _Version3Visible = true;
        [Description("Titre de la version 3")]
        private string _Version3Title = "Professional";
        [Description("Version 4 Visible")]
        private bool _Version4Visible = true;
        [Description("Titre de la version 4")]
        private string _Version4Title = "Ultimate";
        [Description("Epaisseur de l'ombre du texte du titre des versions")]
        private Size _VersionTitleSize = new Size(100, 30);
        [Description("Qualité du texte du titre des versions")]
        private TextRenderingHint _VersionTitleRendering = TextRenderingHint.ClearTypeGridFit;
        [Description("Police du texte du titre des versions")]
        private Font _VersionTitleFont = new Font("Arial", 8, FontStyle.Bold);
        [Description("Couleur du texte du titre des versions")]
        private Color _VersionTitleColor = Color.Black;
        [Description("Couleur du texte du titre des versions")]
        private Color _VersionTitleShadowColor = Color.FromArgb(40, 0, 0, 0);
        [Description("Epaisseur de l'ombre du texte du titre des versions")]
        private int _VersionTitleShadowDepth = 1;
        [Description("Qualité du texte des caractéristiques")]
        private TextRenderingHint _FeatureTextRendering = TextRenderingHint.ClearTypeGridFit;  
        [Description("Police du texte des caractéristiques")]
        private Font _FeatureTextFont = new Font("Arial", 8, FontStyle.Bold);
        [Description("Couleur du texte des caractéristiques")]
        private Color _FeatureTextColor = Color.Black;
        [Description("Couleur du texte des caractéristiques")]
        private Color _FeatureTextShadowColor = Color.FromArgb(40, 0, 0, 0);
        [Description("Epaisseur de l'ombre du texte des caractéristiques")]
        private int _FeatureTextShadowDepth = 1;
        /// <summary>
        /// Width of the first column, which holds the feature text and is left empty in the header
        /// row.
        /// </summary>
        [Description("Largeur de la colonne des caractéristiques")]
        private int _FeatureWidth = 150;
        /// <summary>
        /// Vertical step between feature rows; OnPaint moves y down by this after each row.
        /// </summary>
        [Description("Hauteur des lignes")]
        private int _RowsHeight = 40;
        [Description("Couleur des lignes horizontales")]
        private Color _HorizontalLinesColor = Color.Black;
        /// <summary>
        /// Stays null until set; while it is null DrawCheckImg draws nothing, so only the feature
        /// texts and lines appear.
        /// </summary>
        [Description("Image case à cocher")]
        private Bitmap _CheckImage = null;

		/// <summary>Constructeur par défaut</summary>
		public VersionsCompareViewer()
		{
			// UserPaint together with AllPaintingInWmPaint sends all drawing through OnPaint
			// without a separate background erase, and double buffering draws off-screen first to
			// avoid flicker.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // ResizeRedraw repaints the whole control on every size change, which the full-width
            // horizontal lines need.
            SetStyle(ControlStyles.ResizeRedraw, true);
			// Selectable together with TabStop lets the control take keyboard focus.
			SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.UserPaint, true);
            TabStop = true;
            // An empty list is created here so that OnPaint can read Items.Count before any
            // feature is added.
            this._Items = new VersionsCompareViewer.Item.Collection();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Calling OnResize runs its Invalidate, which queues the first full paint once loading
			// is done.
			OnResize(e);
			IsLoading = true;
		}

        /// <summary>Lignes pour paramètre</summary>
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Item.Collection Items { get { return this._Items; } set { this._Items = value; this.Refresh(); } }

        /// <summary>
        /// Refreshes only at run time, not in the designer.
        /// </summary>
        public TextRenderingHint TextRendering { get { return this._TextRendering; } set { this._TextRendering = value; if (!this.DesignMode) this.Refresh(); } }
        /// <summary>
        /// Visibility and title setters do not invalidate, so a change here shows on the next
        /// paint.
        /// </summary>
        public bool Version1Visible { get { return this._Version1Visible; } set { this._Version1Visible = value; } }
        public String Version1Title { get { return this._Version1Title; } set { this._Version1Title = value; } }
        public bool Version2Visible { get { return this._Version2Visible; } set { this._Version2Visible = value; } }
        public string Version2Title { get { return this._Version2Title; } set { this._Version2Title = value; } }
        public bool Version3Visible { get { return this._Version3Visible; } set { this._Version3Visible = value; } }
        public string Version3Title { get { return this._Version3Title; } set { this._Version3Title = value; } }
        public bool Version4Visible { get { return this._Version4Visible; } set { this._Version4Visible = value; } }
        public string Version4Title { get { return this._Version4Title; } set { this._Version4Title = value; } }
        /// <summary>
        /// Changing this size moves every version column and the whole header row, and it also
        /// resizes the checkbox boxes.
        /// </summary>
        public Size VersionTitleSize { get { return this._VersionTitleSize; } set { this._VersionTitleSize = value; this.Invalidate(); } }
        public TextRenderingHint VersionTitleRendering { get { return this._VersionTitleRendering; } set { this._VersionTitleRendering = value; this.Invalidate(); } }
        public Font VersionTitleFont { get { return this._VersionTitleFont; } set { this._VersionTitleFont = value; this.Invalidate(); } }
        public Color VersionTitleColor { get { return this._VersionTitleColor; } set { this._VersionTitleColor = value; this.Invalidate(); } }
        public Color VersionTitleShadowColor { get { return this._VersionTitleShadowColor; } set { this._VersionTitleShadowColor = value; this.Invalidate(); } }
        public int VersionTitleShadowDepth { get { return this._VersionTitleShadowDepth; } set { this._VersionTitleShadowDepth = value; this.Invalidate(); } }
        public TextRenderingHint FeatureTextRendering { get { return this._FeatureTextRendering; } set { this._FeatureTextRendering = value; this.Invalidate(); } }
        public Font FeatureTextFont { get { return this._FeatureTextFont; } set { this._FeatureTextFont = value; this.Invalidate(); } }
        public Color FeatureTextColor { get { return this._FeatureTextColor; } set { this._FeatureTextColor = value; this.Invalidate(); } }
        public Color FeatureTextShadowColor { get { return this._FeatureTextShadowColor; } set { this._FeatureTextShadowColor = value; this.Invalidate(); } }
        public int FeatureTextShadowDepth { get { return this._FeatureTextShadowDepth; } set { this._FeatureTextShadowDepth = value; this.Invalidate(); } }
        public int FeatureWidth { get { return this._FeatureWidth; } set { this._FeatureWidth = value; this.Invalidate(); } }
        public int RowsHeight { get { return this._RowsHeight; } set { this._RowsHeight = value; this.Invalidate(); } }
        public Color HorizontalLinesColor { get { return this._HorizontalLinesColor; } set { this._HorizontalLinesColor = value; this.Invalidate(); } }
        /// <summary>
        /// Does not invalidate; the new image appears at the next paint.
        /// </summary>
        public Bitmap CheckImage { get { return this._CheckImage; } set { this._CheckImage = value; } }


		/// <summary>Evenement de redimentionnement du contrôle</summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			// Asks for a repaint so the layout follows the new size.
			Invalidate();
		}

        /// <summary>Permet de dessiner la case à cocher</summary>
        private void DrawCheckImg(Graphics g, Rectangle _Rect, bool _Checked)
        {
            // A null image skips the cell entirely, with no placeholder drawn.
            if (CheckImage != null)
            {
                Image img = CheckImage;
                // An unchecked cell gets a grayscale copy from GfxLib, so absent features look
                // dimmed while checked ones keep full color.
                if (!_Checked) img = Images.GrayScale(img, -100);
                // Centers the image at its own pixel size without scaling: in a 100x30 cell at
                // (150,30), a 16x16 image lands at (150+42, 30+7) = (192,37). An image larger than
                // the cell gets negative offsets and spills out evenly on both sides.
                Rectangle imgrect = new Rectangle(_Rect.Left + (_Rect.Width - CheckImage.Width) / 2, _Rect.Top + (_Rect.Height - CheckImage.Height) / 2, CheckImage.Width, CheckImage.Height);
                g.DrawImage(img, imgrect);
                // Only the grayscale copy is disposed, because it was created for this single
                // draw; CheckImage itself belongs to the control.
                if (img != CheckImage) img.Dispose();
            }
        }

		protected override void OnPaint(PaintEventArgs e)
		{
            // The hint set here applies to the Graphics object; each text call below is also given
            // its own rendering hint.
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            this.SuspendLayout();

            // Worked layout with the defaults (feature width 150, title cell 100x30, rows 40, all
            // versions visible): the titles start at x = 150, 250, 350 and 450, the header line
            // sits at y = 30, and the feature rows start at y = 30, 70, 110 and so on.
            int x = 0;
            int y = 0;
            x += this.FeatureWidth;
            // Each visible version moves x right by one title width; with Version2 hidden,
            // Version3 starts at 250 instead of 350.
            if (this.Version1Visible)
            {
                GfxLib.Draw.TextRectWithShadow(e.Graphics, this.Version1Title, this.VersionTitleFont, this.VersionTitleColor, this.VersionTitleShadowColor, this.VersionTitleShadowDepth, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), ContentAlignment.MiddleCenter, this.VersionTitleRendering, StringTrimming.None);
                x += this.VersionTitleSize.Width;
            }
            if (this.Version2Visible)
            {
                GfxLib.Draw.TextRectWithShadow(e.Graphics, this.Version2Title, this.VersionTitleFont, this.VersionTitleColor, this.VersionTitleShadowColor, this.VersionTitleShadowDepth, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), ContentAlignment.MiddleCenter, this.VersionTitleRendering, StringTrimming.None);
                x += this.VersionTitleSize.Width;
            }
            if (this.Version3Visible)
            {
                GfxLib.Draw.TextRectWithShadow(e.Graphics, this.Version3Title, this.VersionTitleFont, this.VersionTitleColor, this.VersionTitleShadowColor, this.VersionTitleShadowDepth, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), ContentAlignment.MiddleCenter, this.VersionTitleRendering, StringTrimming.None);
                x += this.VersionTitleSize.Width;
            }
            if (this.Version4Visible)
            {
                GfxLib.Draw.TextRectWithShadow(e.Graphics, this.Version4Title, this.VersionTitleFont, this.VersionTitleColor, this.VersionTitleShadowColor, this.VersionTitleShadowDepth, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), ContentAlignment.MiddleCenter, this.VersionTitleRendering, StringTrimming.None);
                x += this.VersionTitleSize.Width;
            }
            // The feature rows begin directly below the header row.
            y += this.VersionTitleSize.Height;
            // Lines span the full control width, including the area past the last column.
            using (Pen LinePen = new Pen(this.HorizontalLinesColor)) e.Graphics.DrawLine(LinePen, 0, y, this.Width, y);
            if (this.Items.Count > 0)
            {
                // Rows are drawn in list order, each one directly below the previous, and nothing
                // stops them at the bottom edge of the control.
                for (int c = 0; c <= this.Items.Count - 1; c++)
                {
                    // x goes back to the left edge for each row so that its cells line up under
                    // the header columns.
                    x = 0;
                    // The feature text is drawn left-aligned in a cell that is FeatureWidth wide
                    // and one row high.
                    GfxLib.Draw.TextRectWithShadow(e.Graphics, this.Items[c].Text, this.FeatureTextFont, this.FeatureTextColor, this.FeatureTextShadowColor, this.FeatureTextShadowDepth, new Rectangle(x, y, this.FeatureWidth, this.RowsHeight), ContentAlignment.MiddleLeft, this.FeatureTextRendering, StringTrimming.None);
                    x += this.FeatureWidth;
                    // The same visibility tests as the header keep each checkbox under its own
                    // title.
                    if (this.Version1Visible)
                    {
                        // The checkbox box is one title cell high and starts at the row top, so
                        // the image is centered within VersionTitleSize rather than within
                        // RowsHeight.
                        this.DrawCheckImg(e.Graphics, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), this.Items[c].Version1);
                        x += this.VersionTitleSize.Width;
                    }
                    if (this.Version2Visible)
                    {
                        this.DrawCheckImg(e.Graphics, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), this.Items[c].Version2);
                        x += this.VersionTitleSize.Width;
                    }
                    if (this.Version3Visible)
                    {
                        this.DrawCheckImg(e.Graphics, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), this.Items[c].Version3);
                        x += this.VersionTitleSize.Width;
                    }
                    if (this.Version4Visible)
                    {

                        this.DrawCheckImg(e.Graphics, new Rectangle(x, y, this.VersionTitleSize.Width, this.VersionTitleSize.Height), this.Items[c].Version4);
                        x += this.VersionTitleSize.Width;
                    }
                    // After y moves down, the separator line is drawn at the bottom of the row
                    // just finished.
                    y += this.RowsHeight;
                    using (Pen LinePen = new Pen(this.HorizontalLinesColor)) e.Graphics.DrawLine(LinePen, 0, y, this.Width, y);
                }
            }

            this.ResumeLayout(true);
		}
	}
}
