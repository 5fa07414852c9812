/*
 * Shows a list of bitmaps with captions as a vertically scrolling grid of fixed-size cells, with
 * mouse and keyboard selection, a hover bar and images drawn along the edges as shadows. Items
 * live in a List subclass. The column count follows the control width, and rows, cell rectangles
 * and item indexes are all derived on demand from ColumnsCount, CellSize, the two spacings and the
 * pixel offset yTop. Each paint visits only the rows that overlap the view and maps each 1-based
 * row and column to a 0-based item index. For each item it draws the image, the caption and the
 * selected or hover bar, then the edge shadows on top. The scroll bar, the mouse wheel and
 * CheckVisiblility all write yTop and keep it equal to the scroll bar's Value, and
 * CheckVerticalScrollBar has to run after the item count or size changes so the bar's visibility
 * and range match the content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Text;
using GfxLib;

namespace MiscCtrl
{
    /// <summary>
    /// ParentControlDesigner lets the control accept child controls dropped on it in the Windows
    /// Forms designer.
    /// </summary>
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(System.ComponentModel.Design.IDesigner))]
    public class ImagesListViewer : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Backing list for Items, created in the constructor. The Items setter can replace it
        /// wholesale, so code should read it through this field or the property rather than cache
        /// it.
        /// </summary>
        [Description("Liste d'images")]
        private Item.Collection _Items;

        /// <summary>
        /// Item only groups the element type Object and its list type Collection. An Item instance
        /// holds no state of its own.
        /// </summary>
        public class Item
        {
            public Item()
            {

            }
            /// <summary>
            /// One grid entry. Id is the caller's key used by SelectedId, IndexFromId and Delete,
            /// Text is the caption, and Image is drawn scaled into the ImagesSize box. Image may
            /// stay null, in which case only the caption is painted.
            /// </summary>
            public class Object
            {
                [Description("Nom de l'objet")]
                private string _Name = "Item";
                /// <summary>
                /// A new Object has Id -1, the same value SelectedId returns when nothing is
                /// selected.
                /// </summary>
                [Description("Identifiant")]
                private int _Id = -1;
                [Description("Image")]
                private System.Drawing.Bitmap _Image = null;
                /// <summary>
                /// MultilineStringEditor lets captions with line breaks be typed in the property
                /// grid.
                /// </summary>
                [Description("Texte de l'objet"), Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor)), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
                private string _Text = "";

                public string Name { get { return _Name; } set { _Name = value; } }
                public int Id { get { return _Id; } set { _Id = value; } }
                public System.Drawing.Bitmap Image { get { return _Image; } set { _Image = value; } }
                public string Text { get { return _Text; } set { _Text = value; } }

                public Object()
                {
                }
                /// <summary>
                /// Name keeps its default; only Id, Text and Image are set from the arguments.
                /// </summary>
                public Object(int _Id, string _Text, Bitmap _Image)
                {
                    Id = _Id;
                    Image = _Image;
                    Text = _Text;
                }
            }
            /// <summary>
            /// Because this is a plain List, Insert, Remove and indexer assignment are also
            /// available. Only the control's own Add, Clear and Delete also refresh the scroll bar.
            /// </summary>
            public class Collection : System.Collections.Generic.List<ImagesListViewer.Item.Object>
            {
                public int Add(int _Id, string _Text, Bitmap _Image)
                {
                    int Result = 0;
                    // Appends at the end, so the new item takes the last grid position.
                    base.Add(new ImagesListViewer.Item.Object(_Id, _Text, _Image));
                    return Result;
                }
            }
        }

        private bool IsLoading = false;
        private int FirstVisibleRow = 0;
        private int LastVisibleRow = 0;
        /// <summary>
        /// Vertical scroll offset in pixels, 0 at the top. GetDrawCellRect subtracts it from every
        /// cell's y and RowFromPixel adds it back. It is written by OnScroll, OnMouseWheel,
        /// CheckVisiblility and Clear.
        /// </summary>
        private int yTop = 0;

        /// <summary>
        /// Index of the item under the pointer, or -1. OnMouseMove sets it, OnPaint uses it for the
        /// hover bar and OnMouseDown uses it to pick the new selection.
        /// </summary>
        private int MouseOverIndex = -1;
        private int MouseOverRow = -1;
        private int MouseOverColumn = -1;
        /// <summary>
        /// OnMouseWheel compares this against None and scrolls only while it holds that value.
        /// </summary>
        private System.Windows.Forms.MouseButtons MouseButtonState = System.Windows.Forms.MouseButtons.None;
        private bool IsMouseOver = false;

        /// <summary>
        /// Child scroll bar docked on the right. The grid is painted on the control surface beneath
        /// it, so width figures subtract its Width while it is visible.
        /// </summary>
        private System.Windows.Forms.VScrollBar VScrollBar = new System.Windows.Forms.VScrollBar();

        [Description("Propriétés des ombres")]
        private Ctrls.Properties.Shadow _Shadow = new Ctrls.Properties.Shadow();

        [Description("Taille des images")]
        private System.Drawing.Size _ImagesSize = new Size(200, 200);
        [Description("Marge autour des images")]
        private System.Windows.Forms.Padding _ImagesMargin = new Padding(10, 5, 10, 20);
        [Description("Espace entre les lignes")]
        private int _RowsSpacing = 15;
        [Description("Espace entre les colonnes")]
        private int _ColumnsSpacing = 15;

        [Description("Qualité du Texte")]
        private System.Drawing.Text.TextRenderingHint _TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        [Description("Méthode de découpe du texte")]
        private System.Drawing.StringTrimming _TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
        [Description("Alignemant du texte")]
        private System.Drawing.ContentAlignment _TextAlignment = ContentAlignment.TopCenter;
        [Description("Police du texte")]
        private System.Drawing.Font _TextFont = new Font("Arial", 10);
        [Description("Couleur du texte")]
        private System.Drawing.Color _TextColor = Color.Black;
        [Description("Couleur de l'ombre du texte")]
        private System.Drawing.Color _TextShadowColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
        [Description("Epaisseur de l'ombre du texte")]
        private Int32 _TextShadowDepth = 1;
        [Description("Position du texte")]
        private System.Drawing.Point _TextLocation = new Point(0, 210);
        [Description("Position du texte")]
        private System.Drawing.Size _TextSize = new Size(220, 16);
        [Description("Police du texte de l'élément sélectionné")]
        private System.Drawing.Font _SelectedTextFont = new Font("Arial", 10);
        [Description("Couleur du texte de l'élément sélectionné")]
        private System.Drawing.Color _SelectedTextColor = Color.Black;
        [Description("Couleur de l'ombre du texte de l'élément sélectionné")]
        private System.Drawing.Color _SelectedTextShadowColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
        [Description("Epaisseur de l'ombre du texte de l'élément sélectionné")]
        private Int32 _SelectedTextShadowDepth = 1;
        [Description("Police du texte de l'élément survolé")]
        private System.Drawing.Font _OverTextFont = new Font("Arial", 10);
        [Description("Couleur du texte de l'élément survolé")]
        private System.Drawing.Color _OverTextColor = Color.Black;
        [Description("Couleur de l'ombre du texte de l'élément survolé")]
        private System.Drawing.Color _OverTextShadowColor = System.Drawing.Color.FromArgb(50, 0, 0, 0);
        [Description("Epaisseur de l'ombre du texte de l'élément survolé")]
        private Int32 _OverTextShadowDepth = 1;

        [Description("Dessin de l'item sélectionné")]
        private bool _SelectedDrawEnabled = true;
        [Description("Couleur du dessin de l'item sélectionné")]
        private Color _SelectedDrawColor = Color.Gold;
        /// <summary>
        /// Offset and size relative to the cell's top-left corner. The default is a 1 px bar across
        /// the full 220 px cell width at y 215, under the caption.
        /// </summary>
        [Description("Zone du dessin de l'item sélectionné")]
        private Rectangle _SelectedDrawRect = new Rectangle(0, 215, 220, 1);
        [Description("Dessin de l'item survolé")]
        private bool _OverDrawEnabled = true;
        [Description("Couleur du dessin de l'item survolé")]
        private Color _OverDrawColor = Color.SteelBlue;
        [Description("Zone du dessin de l'item survolé")]
        private Rectangle _OverDrawRect = new Rectangle(0, 215, 220, 1);

        [Description("Index de l'item sélectionné")]
        private int _SelectedIndex = -1;
        [Description("Pas de la roulette de la souris")]
        private int _MouseWheelStep = 20;

        public ImagesListViewer()
        {
            // UserPaint with AllPaintingInWmPaint and double buffering makes OnPaint draw the
            // whole surface off-screen. ResizeRedraw repaints on every size change, and Selectable
            // lets the control take focus for keys.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer |
                ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw |
                ControlStyles.Selectable |
                ControlStyles.SupportsTransparentBackColor |
                ControlStyles.UserPaint, true);
            this.TabStop = true;
            _Items = new Item.Collection();
            // The wheel is handled through the MouseWheel event by a private method that shares
            // its name with the base class override.
            MouseWheel += new MouseEventHandler(OnMouseWheel);


            // OnScroll copies the thumb position into yTop.
            VScrollBar.Scroll += new ScrollEventHandler(OnScroll);
            VScrollBar.Dock = DockStyle.Right;
            VScrollBar.Visible = true;
            this.Controls.Add(VScrollBar);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs the resize logic once, so the scroll bar and the paint match the size the
            // control has when its form loads.
            OnResize(e);
            IsLoading = true;
        }

        #region Propriétés

        #region FormProperties

        /// <summary>
        /// Content serialization makes the designer write the Shadow object's own properties rather
        /// than replace the object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Ctrls.Properties.Shadow Shadow
        {
            get { return _Shadow; }
            set { _Shadow = value; }
        }
        #endregion

        #region ImagesListViewer

        /// <summary>
        /// Content serialization makes the designer emit code that fills the existing list.
        /// Assigning a new list replaces _Items without refreshing the scroll bar.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Browsable(true)]
        public Item.Collection Items
        {
            get { return _Items; }
            set { _Items = value; }
        }

        public Size ImagesSize
        {
            get { return _ImagesSize; }
            // The cell size drives every layout figure. This setter only repaints, so the scroll
            // bar's visibility and range catch up on the next resize, Add, Clear or Delete.
            set
            {
                _ImagesSize = value;
                Invalidate();
            }
        }
        public Padding ImagesMargin
        {
            get { return _ImagesMargin; }
            set
            {
                _ImagesMargin = value;
                Invalidate();
            }
        }
        public int RowsSpacing
        {
            get { return _RowsSpacing; }
            set
            {
                _RowsSpacing = value;
                Invalidate();
            }
        }
        public int ColumnsSpacing
        {
            get { return _ColumnsSpacing; }
            set
            {
                _ColumnsSpacing = value;
                Invalidate();
            }
        }

        public TextRenderingHint TextRendering
        {
            get { return _TextRendering; }
            // Refresh repaints at once, while most other setters only queue a repaint with
            // Invalidate.
            set
            {
                _TextRendering = value;
                Refresh();
            }
        }
        public StringTrimming TextTrimming
        {
            get { return _TextTrimming; }
            set
            {
                _TextTrimming = value;
                Refresh();
            }
        }
        public ContentAlignment TextAlignment
        {
            get { return _TextAlignment; }
            set
            {
                _TextAlignment = value;
                Invalidate();
            }
        }
        public Font TextFont
        {
            get { return _TextFont; }
            // No repaint is requested, so the new font appears on the next paint from any other
            // cause.
            set
            {
                _TextFont = value;
            }
        }
        public Color TextColor
        {
            get { return _TextColor; }
            set
            {
                _TextColor = value;
            }
        }
        public System.Drawing.Color TextShadowColor
        {
            get { return _TextShadowColor; }
            set
            {
                _TextShadowColor = value;
            }
        }
        public Int32 TextShadowDepth
        {
            get { return _TextShadowDepth; }
            set
            {
                _TextShadowDepth = value;
            }
        }
        public Point TextLocation
        {
            get { return _TextLocation; }
            set
            {
                _TextLocation = value;
                Invalidate();
            }
        }

        public System.Drawing.Size TextSize
        {
            get { return _TextSize; }
            set
            {
                _TextSize = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Used only for the caption of the item at SelectedIndex.
        /// </summary>
        public Font SelectedTextFont
        {
            get { return _SelectedTextFont; }
            set
            {
                _SelectedTextFont = value;
            }
        }
        public Color SelectedTextColor
        {
            get { return _SelectedTextColor; }
            set
            {
                _SelectedTextColor = value;
            }
        }
        public System.Drawing.Color SelectedTextShadowColor
        {
            get { return _SelectedTextShadowColor; }
            set
            {
                _SelectedTextShadowColor = value;
            }
        }
        public Int32 SelectedTextShadowDepth
        {
            get { return _SelectedTextShadowDepth; }
            set
            {
                _SelectedTextShadowDepth = value;
            }
        }

        public Font OverTextFont
        {
            get { return _OverTextFont; }
            set
            {
                _OverTextFont = value;
            }
        }
        public Color OverTextColor
        {
            get { return _OverTextColor; }
            set
            {
                _OverTextColor = value;
            }
        }
        public System.Drawing.Color OverTextShadowColor
        {
            get { return _OverTextShadowColor; }
            set
            {
                _OverTextShadowColor = value;
            }
        }
        public Int32 OverTextShadowDepth
        {
            get { return _OverTextShadowDepth; }
            set
            {
                _OverTextShadowDepth = value;
            }
        }



        public bool SelectedDrawEnabled
        {
            get { return _SelectedDrawEnabled; }
            set
            {
                _SelectedDrawEnabled = value;
                Invalidate();
            }
        }

        public Color SelectedDrawColor
        {
            get { return _SelectedDrawColor; }
            set
            {
                _SelectedDrawColor = value;
                Invalidate();
            }
        }
        public Rectangle SelectedDrawRect
        {
            get { return _SelectedDrawRect; }
            set
            {
                _SelectedDrawRect = value;
                Invalidate();
            }
        }

        public bool OverDrawEnabled
        {
            get { return _OverDrawEnabled; }
            set
            {
                _OverDrawEnabled = value;
                Invalidate();
            }
        }
        public Color OverDrawColor
        {
            get { return _OverDrawColor; }
            set
            {
                _OverDrawColor = value;
                Invalidate();
            }
        }
        public Rectangle OverDrawRect
        {
            get { return _OverDrawRect; }
            set
            {
                _OverDrawRect = value;
                Invalidate();
            }
        }

        public int SelectedIndex
        {
            get { return _SelectedIndex; }
            // Any value outside 0 to Count - 1, -1 included, clears the selection. The view does
            // not scroll to the item and IndexChanged is not raised.
            set
            {
                if (value >= 0 && value < Items.Count)
                    _SelectedIndex = value;
                else
                    _SelectedIndex = -1;
                Invalidate();
            }
        }

        [Description("Id de l'item sélectionné")]
        public int SelectedId
        {
            // Returns -1 when nothing is selected, which looks the same as a selected item whose
            // Id is -1.
            get 
            {
                int Result = -1;
                if (_SelectedIndex != -1)
                    Result = _Items[_SelectedIndex].Id;
                return Result; 
            }
            // Selects the first item with this Id. An unknown Id clears the selection, because
            // IndexFromId returns -1.
            set
            {
                _SelectedIndex = IndexFromId(value);
                Invalidate();
            }
        }

        [Description("Texte de l'item sélectionné")]
        public string SelectedText
        {
            get
            {
                string Result = "";
                if (_SelectedIndex != -1)
                    Result = _Items[_SelectedIndex].Text;
                return Result;
            }
            // Writes the caption of the selected item and does nothing when none is selected. No
            // repaint is requested.
            set
            {
                if (_SelectedIndex != -1)
                    _Items[_SelectedIndex].Text = value;
            }
        }

        public int MouseWheelStep
        {
            get { return _MouseWheelStep; }
            set
            {
                _MouseWheelStep = value;
            }
        }


        [Description("Retourne le nombre d'images"), Browsable(false)]
        public int ImagesCount
        {
            get { return Items.Count; }
        }

        [Description("Retourne le nombre de lignes"), Browsable(false)]
        public int RowsCount
        {
            // Ceiling division of items by columns. For example, 7 images in 3 columns gives 2.33,
            // which becomes 3 rows. ColumnsCount is never below one.
            get
            {
                int Result = (int)((decimal)ImagesCount / (decimal)ColumnsCount);
                if (CommonLib.Numeric.IsFrac((decimal)ImagesCount / (decimal)ColumnsCount))
                    Result += 1;
                return Result;
            }
        }
        [Description("Retourne le nombre de colonnes"), Browsable(false)]
        public int ColumnsCount
        {
            // n cells have only n-1 gaps between them, so one spacing is added to the width before
            // dividing by the per-cell pitch. For example, width 500, spacing 15, a 17 px scroll
            // bar and a 220 px cell give (500+15-17)/235 = 2 columns. Integer division drops the
            // partial column, but a control narrower than one cell still has one column.
            get
            {
                return Math.Max(1, (this.Width + ColumnsSpacing - (VerticalScrollBarVisible ? VScrollBar.Width : 0)) / (ImagesSize.Width + ImagesMargin.Left + ImagesMargin.Right + ColumnsSpacing));
            }
        }
        [Description("Retourne le nombre de lignes visibles"), Browsable(false)]
        public int VisibleRowsCount
        {
            // Ceiling of the height over the row pitch, so a partly shown row counts. With the
            // default pitch 225 + 15 = 240, a 500 px control gives 2.08 and so 3 rows. It sets the
            // PageUp and PageDown step.
            get
            {
                int Result = (int)((decimal)this.Height / (decimal)(CellSize.Height + RowsSpacing));
                if (CommonLib.Numeric.IsFrac((decimal)this.Height / (decimal)(CellSize.Height + RowsSpacing)))
                    Result += 1;
                return Result;
            }
        }

        [Description("Visibilité de la barre de défilement"), Browsable(false)]
        public bool VerticalScrollBarVisible
        {
            get
            {
                bool Result = false;
                // The column count is computed here without the scroll bar width, because
                // ColumnsCount reads this property and calling it from here would recurse without
                // end. When the control is narrower than one cell this is 0 and the bar stays
                // hidden.
                int cc = (int)((decimal)(this.Width + ColumnsSpacing) / (decimal)(ImagesSize.Width + ImagesMargin.Left + ImagesMargin.Right + ColumnsSpacing));
                int rc;
                if (cc > 0)
                {
                    rc = (int)((decimal)ImagesCount / (decimal)cc);
                    if (CommonLib.Numeric.IsFrac((decimal)ImagesCount / (decimal)cc))
                        rc += 1;
                    // The grid's height is rows times the pitch, minus the spacing after the last
                    // row. For 7 images in 2 columns that is 4 x 240 - 15 = 945 px, so any control
                    // shorter than that shows the bar.
                    if (rc * (CellSize.Height + RowsSpacing) - RowsSpacing > this.Height)
                        Result = true;
                }
                return Result;
            }
        }

        [Description("Taille d'une cellule")]
        public System.Drawing.Size CellSize
        {
            // The image plus its margin, without the spacing. With defaults that is 200 + 10 + 10
            // = 220 wide and 200 + 5 + 20 = 225 high.
            get
            {
                int w = ImagesSize.Width + ImagesMargin.Left + ImagesMargin.Right;
                int h = ImagesSize.Height + ImagesMargin.Top + ImagesMargin.Bottom;
                return new Size(w, h);
            }
        }

        [Description("Taille de la zone contenant toutes images")]
        public System.Drawing.Rectangle ImagesBound
        {
            get
            {
                // Size of the whole grid in content pixels, with the trailing spacing removed and
                // 5 px of height added. For 3 rows at the default pitch the height is 3 x 240 - 15
                // + 5 = 710. The height is the scroll bar's Maximum and the upper bound for wheel
                // scrolling.
                int w = ColumnsCount * (ImagesSize.Width + ImagesMargin.Left + ImagesMargin.Right + ColumnsSpacing) - ColumnsSpacing;
                int h = RowsCount * (ImagesSize.Height + ImagesMargin.Top + ImagesMargin.Bottom + RowsSpacing) - RowsSpacing + 5;
                return new System.Drawing.Rectangle(0, 0, w, h);
            }
        }

        #endregion

        #endregion

        #region Events


        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The width decides the column count, and through it the row count, so the scroll bar
            // is re-evaluated before the repaint.
            CheckVerticalScrollBar();
            Invalidate();
        }
        /// <summary>
        /// Paints each enabled edge of Shadow over the grid: two corner images, then the middle
        /// image repeated between them. The top and bottom edges stop at the scroll bar's left side
        /// while it is visible. The left and right edges run the full height, and the right edge is
        /// placed against the full control width.
        /// </summary>
        private void DrawShadows(Graphics g)
        {
            int sx = 0;
            int ex = this.Width - (VerticalScrollBarVisible ? VScrollBar.Width : 0);
            int sy = 0;
            int ey = this.Height;

            #region Top
            sy = 0;
            if (Shadow.TopVisible)
            {
                if (Shadow.TopLeftImage != null)
                {
                    // When an intensity is set, Images.IntensityChange makes a changed copy, which
                    // is disposed right after it is drawn.
                    if (Shadow.TopIntensity != 0)
                        using (Bitmap sImage = Images.IntensityChange(Shadow.TopLeftImage, Shadow.TopIntensity)) g.DrawImage(sImage, new Rectangle(sx, sy, Shadow.TopLeftImage.Width, Shadow.TopLeftImage.Height));
                    else
                        g.DrawImage(Shadow.TopLeftImage, new Rectangle(sx, sy, Shadow.TopLeftImage.Width, Shadow.TopLeftImage.Height));
                    // The middle run starts where the corner image ends.
                    sx += Shadow.TopLeftImage.Width;
                }
                if (Shadow.TopRightImage != null)
                {
                    if (Shadow.TopIntensity != 0)
                        using (Bitmap sImage = Images.IntensityChange(Shadow.TopRightImage, Shadow.TopIntensity)) g.DrawImage(sImage, new Rectangle(ex - Shadow.TopRightImage.Width, sy, Shadow.TopRightImage.Width, Shadow.TopRightImage.Height));
                    else
                        g.DrawImage(Shadow.TopRightImage, new Rectangle(ex - Shadow.TopRightImage.Width, sy, Shadow.TopRightImage.Width, Shadow.TopRightImage.Height));
                    // The extra pixel ends the middle run one pixel short of the right corner
                    // image.
                    ex -= Shadow.TopRightImage.Width + 1;
                }
                if (Shadow.TopImage != null)
                {
                    // The loop steps one pixel, not one image width, so each copy overlaps the
                    // previous one and a wider image forms a continuous strip.
                    for (int x = sx; x <= ex; x++)
                    {
                        // A new intensity-changed copy is made for every pixel step of the run.
                        if (Shadow.TopIntensity != 0)
                            using (Bitmap sImage = Images.IntensityChange(Shadow.TopImage, Shadow.TopIntensity)) g.DrawImage(sImage, new Rectangle(x, sy, Shadow.TopImage.Width, Shadow.TopImage.Height));
                        else
                            g.DrawImage(Shadow.TopImage, new Rectangle(x, sy, Shadow.TopImage.Width, Shadow.TopImage.Height));
                    }
                }
            }
            #endregion

            #region Bottom
            sx = 0;
            ex = this.Width - (VerticalScrollBarVisible ? VScrollBar.Width : 0);
            if (Shadow.BottomVisible)
            {
                if (Shadow.BottomLeftImage != null)
                {
                    // Each bottom image is aligned by its own height, so pieces of different
                    // heights all touch the lower edge.
                    sy = this.Height - Shadow.BottomLeftImage.Height;
                    if (Shadow.BottomIntensity != 0)
                        using (Bitmap sImage = Images.IntensityChange(Shadow.BottomLeftImage, Shadow.BottomIntensity)) g.DrawImage(sImage, new Rectangle(0, sy, Shadow.BottomLeftImage.Width, Shadow.BottomLeftImage.Height));
                    else
                        g.DrawImage(Shadow.BottomLeftImage, new Rectangle(0, sy, Shadow.BottomLeftImage.Width, Shadow.BottomLeftImage.Height));
                    sx += Shadow.BottomLeftImage.Width;
                }
                if (Shadow.BottomRightImage != null)
                {
                    sy = this.Height - Shadow.BottomRightImage.Height;
                    if (Shadow.BottomIntensity != 0)
                        using (Bitmap sImage = Images.IntensityChange(Shadow.BottomRightImage, Shadow.BottomIntensity)) g.DrawImage(sImage, new Rectangle(ex - Shadow.BottomRightImage.Width, sy, Shadow.BottomRightImage.Width, Shadow.BottomRightImage.Height));
                    else
                        g.DrawImage(Shadow.BottomRightImage, new Rectangle(ex - Shadow.BottomRightImage.Width, sy, Shadow.BottomRightImage.Width, Shadow.BottomRightImage.Height));
                    ex -= Shadow.BottomRightImage.Width + 1;
                }
                if (Shadow.BottomImage != null)
                {
                    sy = this.Height - Shadow.BottomImage.Height;
                    for (int x = sx; x <= ex; x++)
                    {
                        if (Shadow.BottomIntensity != 0)
                            using (Bitmap sImage = Images.IntensityChange(Shadow.BottomImage, Shadow.BottomIntensity)) g.DrawImage(sImage, new Rectangle(x, sy, Shadow.BottomImage.Width, Shadow.BottomImage.Height));
                        else
                            g.DrawImage(Shadow.BottomImage, new Rectangle(x, sy, Shadow.BottomImage.Width, Shadow.BottomImage.Height));
                    }
                }
            }
            #endregion

            #region Left
            sy = 0;
            ey = this.Height;
            if (Shadow.LeftVisible)
            {
                // The left and right edges ignore the intensity settings and draw the images as
                // they are.
                if (Shadow.LeftTopImage != null)
                {
                    g.DrawImage(Shadow.LeftTopImage, new Rectangle(0, 0, Shadow.LeftTopImage.Width, Shadow.LeftTopImage.Height));
                    sy += Shadow.LeftTopImage.Height;
                }
                if (Shadow.LeftBottomImage != null)
                {
                    g.DrawImage(Shadow.LeftBottomImage, new Rectangle(0, this.Height - Shadow.LeftBottomImage.Height, Shadow.LeftBottomImage.Width, Shadow.LeftBottomImage.Height));
                    ey -= Shadow.LeftBottomImage.Height + 1;
                }
                if (Shadow.LeftImage != null)
                {
                    for (int y = sy; y <= ey; y++)
                    {
                        g.DrawImage(Shadow.LeftImage, new Rectangle(0, y, Shadow.LeftImage.Width, Shadow.LeftImage.Height));
                    }
                }
            }
            #endregion

            #region Right
            sy = 0;
            ey = this.Height;
            if (Shadow.RightVisible)
            {
                if (Shadow.RightTopImage != null)
                {
                    // The x position uses the full control width, so while the scroll bar is
                    // visible these images lie in the area the docked bar covers.
                    g.DrawImage(Shadow.RightTopImage, new Rectangle(this.Width - Shadow.RightTopImage.Width, 0, Shadow.RightTopImage.Width, Shadow.RightTopImage.Height));
                    sy += Shadow.RightTopImage.Height;
                }
                if (Shadow.RightBottomImage != null)
                {
                    g.DrawImage(Shadow.RightBottomImage, new Rectangle(this.Width - Shadow.RightBottomImage.Width, this.Height - Shadow.RightBottomImage.Height, Shadow.RightBottomImage.Width, Shadow.RightBottomImage.Height));
                    ey -= Shadow.RightBottomImage.Height + 1;
                }
                if (Shadow.RightImage != null)
                {
                    for (int y = sy; y <= ey; y++)
                    {
                        g.DrawImage(Shadow.RightImage, new Rectangle(this.Width - Shadow.RightImage.Width, y, Shadow.RightImage.Width, Shadow.RightImage.Height));
                    }
                }
            }
            #endregion
        }
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            // High-quality compositing and bicubic interpolation matter because each bitmap is
            // scaled into the ImagesSize box.
            e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            this.SuspendLayout();
            #region Draw Items
            // With no items RowsCount is 0, so the loops are skipped and only the shadows are
            // drawn.
            if (Items.Count > 0)
            {
                int MouseOverCount = 0;
                int vr = 0;

                // Only rows that overlap the view are drawn. For yTop 250 and height 500 at pitch
                // 240, that is rows 2 to 4, clamped to RowsCount.
                for (int r = GetFirstVisibleRows(); r <= GetLastVisibleRows(); r++)   //ligne
                {
                    // Every column of the row is visited, including the empty cells after the last
                    // item, which GetIndex reports as -1.
                    for (int c = 1; c <= ColumnsCount; c++)   //colonne
                    {
                        //zone de dessin
                        System.Drawing.Rectangle DrawRect = GetDrawCellRect(r, c);
                        //image position
                        System.Drawing.Rectangle ImageRect = new Rectangle(DrawRect.X + ImagesMargin.Left, DrawRect.Y + ImagesMargin.Top, ImagesSize.Width, ImagesSize.Height);
                        //text position
                        System.Drawing.Rectangle TextRect = new Rectangle((TextLocation.X + DrawRect.X), TextLocation.Y + DrawRect.Y, TextSize.Width, TextSize.Height);
                        //Erase Rect
                        System.Drawing.Rectangle EraseRect = new Rectangle(DrawRect.X + 1, DrawRect.Y + 1, DrawRect.Width - 2, DrawRect.Height - 2);
                        //index
                        int ItemIndex = GetIndex(r, c);
                        // Empty trailing cells of the last row get no image, caption or bar.
                        if (ItemIndex != -1)
                        {
                            //Attribution des zones lorsque l'item est visible
                            #region Draw Item
                            if (Items[ItemIndex].Image != null)
                                e.Graphics.DrawImage(Items[ItemIndex].Image, ImageRect);
                            // The selected item's caption uses the Selected font, colour and
                            // shadow, and every other caption uses the normal ones.
                            if(ItemIndex == SelectedIndex)
                                GfxLib.Draw.TextRectWithShadow(e.Graphics, Items[ItemIndex].Text, SelectedTextFont, SelectedTextColor, SelectedTextShadowColor, SelectedTextShadowDepth, TextRect, TextAlignment, TextRendering, TextTrimming);
                            else
                            GfxLib.Draw.TextRectWithShadow(e.Graphics, Items[ItemIndex].Text, TextFont, TextColor, TextShadowColor, TextShadowDepth, TextRect, TextAlignment, TextRendering, TextTrimming);
                            // Antialiasing is switched off so the 1 px marker bar keeps hard
                            // edges. It is restored afterwards for the next image and caption.
                            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                            // The selected bar takes priority: a hovered item that is also
                            // selected shows only the selected bar. The hover bar can appear on it
                            // only when SelectedDrawEnabled is false.
                            if (ItemIndex == SelectedIndex && SelectedDrawEnabled)
                                GfxLib.Draw.Rectangle(e.Graphics, new System.Drawing.Rectangle(DrawRect.X + SelectedDrawRect.X, DrawRect.Y + SelectedDrawRect.Y, SelectedDrawRect.Width, SelectedDrawRect.Height), new SolidBrush(SelectedDrawColor), SelectedDrawColor, 1);
                            else
                            {
                                if (ItemIndex == MouseOverIndex && OverDrawEnabled)
                                GfxLib.Draw.Rectangle(e.Graphics, new System.Drawing.Rectangle(DrawRect.X + OverDrawRect.X, DrawRect.Y + OverDrawRect.Y, OverDrawRect.Width, OverDrawRect.Height), new SolidBrush(OverDrawColor), OverDrawColor, 1);
                            }
                            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                            #endregion
                        }
                    }
                }
            }
            // Shadows are drawn after the items so they lie on top of cells that reach the edges.
            DrawShadows(e.Graphics);
            #endregion
            this.ResumeLayout(true);

        }
        #endregion

        #region Evénements Controlé

        /// <summary>
        /// Shows or hides the bar according to VerticalScrollBarVisible. While it is shown, its
        /// range becomes the content height with one page equal to the control height. A scroll
        /// bar's highest reachable Value is Maximum - LargeChange + 1, so the thumb stops about one
        /// view before the end of ImagesBound.
        /// </summary>
        private void CheckVerticalScrollBar()
        {
            VScrollBar.Visible = VerticalScrollBarVisible;
            if (VScrollBar.Visible)
            {
                VScrollBar.Minimum = 0;
                VScrollBar.Maximum = ImagesBound.Height;
                VScrollBar.LargeChange = this.Height;
            }
        }
        private void OnScroll(object sender, ScrollEventArgs e)
        {
            // The thumb position is used directly as the pixel offset.
            yTop = VScrollBar.Value;
            this.Invalidate();
        }
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            if (MouseButtonState == MouseButtons.None)
            {
                if (VerticalScrollBarVisible)
                {
                    // A positive delta scrolls up by MouseWheelStep. With step 20 and yTop 10, one
                    // notch up gives -10, which is clamped to 0.
                    yTop += e.Delta > 0 ? -MouseWheelStep : MouseWheelStep;
                    if (yTop < 0)
                        yTop = 0;
                    // The upper bound is the grid height minus one view. This keeps yTop within
                    // the bar's range for the Value assignment that follows.
                    if (yTop > ImagesBound.Height - this.Height)
                        yTop = ImagesBound.Height - this.Height;
                    VScrollBar.Value = yTop;
                    this.Invalidate();
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Pressing any button over an unselected item selects it, scrolls it fully into view
            // and raises IndexChanged. Pressing over the selected item or over empty space changes
            // nothing.
            if(MouseOverIndex != -1 && MouseOverIndex != SelectedIndex)
            {
                _SelectedIndex = MouseOverIndex;
                CheckVisiblility(_SelectedIndex);
                OnIndexChanged(new EventArgs());
            }
            if (e.Button == MouseButtons.Left)
            {

            }
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // The row and column are updated only when the hovered item changes, but the control
            // repaints on every move.
            int Index = IndexFromPixel(new Point(e.X, e.Y));
            if (Index != MouseOverIndex)
            {
                MouseOverIndex = Index;
                MouseOverRow = RowFromPixel(e.Y);
                MouseOverColumn = ColumnFromPixel(e.X);
            }
            Invalidate();
            base.OnMouseMove(e);
        }
        protected override void OnMouseEnter(EventArgs e)
        {
            IsMouseOver = true;
            // Taking focus on hover lets the arrow keys reach OnKeyDown without a click first.
            Focus();
            Invalidate();
        }
        protected override void OnMouseLeave(EventArgs e)
        {
            IsMouseOver = false;
            // Clearing the hover state removes the hover bar on the next repaint.
            MouseOverIndex = -1;
            MouseOverColumn = -1;
            MouseOverRow = -1;
            Invalidate();
        }
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }
        /// <summary>
        /// Arrow, paging, Home and End keys are normally taken for dialog navigation. Returning
        /// true delivers them to OnKeyDown instead.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Up:
                case Keys.Down:
                case Keys.Left:
                case Keys.Right:
                case Keys.PageUp:
                case Keys.PageDown:
                case Keys.Home:
                case Keys.End:
                    return true;
                default:
                    return base.IsInputKey(keyData);
            }
        }
        /// <summary>
        /// Every move goes through MoveIndex or its Home and End variants, which clamp and scroll.
        /// None of them raises IndexChanged.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left:
                    MoveIndex(-1);
                    Invalidate();
                    // SuppressKeyPress stops the key from producing a KeyPress and from further
                    // default handling.
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Right:
                    MoveIndex(1);
                    Invalidate();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Up:
                    // Moving one row up is one ColumnsCount step back in the flat list, because
                    // items fill rows from left to right.
                    MoveIndex(-ColumnsCount);
                    Invalidate();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Down:
                    MoveIndex(ColumnsCount);
                    Invalidate();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.PageUp:
                    // A page is the number of visible rows, partial ones included, times the
                    // column count. With 3 visible rows and 2 columns that is 6 items.
                    MoveIndex(-(VisibleRowsCount * ColumnsCount));
                    Invalidate();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.PageDown:
                    MoveIndex(VisibleRowsCount * ColumnsCount);
                    Invalidate();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Home:
                    MoveToFirstIndex();
                    Invalidate();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.End:
                    MoveToLastIndex();
                    Invalidate();
                    e.SuppressKeyPress = true;
                    break;
            }
            base.OnKeyDown(e);
        }
        #endregion

        #region Private

        /// <summary>
        /// Shifts the selection by an item count and clamps it to the list, so moves never wrap.
        /// With nothing selected (-1), Right gives 0 and Left gives -2, which is clamped to 0. With
        /// 7 items, index 5 and 3 columns, Down gives 8, which is clamped to 6, the last item.
        /// </summary>
        private void MoveIndex(int _Value)
        {
            if (ImagesCount > 0)
            {
                _SelectedIndex += _Value;
                if (_SelectedIndex < 0)
                    _SelectedIndex = 0;
                if (_SelectedIndex > Items.Count - 1)
                    _SelectedIndex = Items.Count - 1;
                CheckVisiblility(_SelectedIndex);
            }
        }
        private void MoveToFirstIndex()
        {
            if (ImagesCount > 0)
            {
                _SelectedIndex = 0;
                CheckVisiblility(_SelectedIndex);
            }
        }
        private void MoveToLastIndex()
        {
            if (ImagesCount > 0)
            {
                _SelectedIndex = Items.Count - 1;
                CheckVisiblility(_SelectedIndex);
            }
        }
        /// <summary>
        /// Linear search for the first position whose Id matches, so with duplicate Ids the
        /// earliest one wins. Returns -1 when none match.
        /// </summary>
        private int IndexFromId(int _Value)
        {
            int Result = -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].Id == _Value)
                {
                    Result = i;
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Ceiling of yTop over the row pitch, clamped to 1 to RowsCount. With pitch 240, yTop 0
        /// gives 1 through the clamp, 100 gives 1 and 250 gives 2.
        /// </summary>
        private int GetFirstVisibleRows()
        {
            decimal X = (decimal)yTop / (decimal)(CellSize.Height + RowsSpacing);
            int I = (int)X;
            if (CommonLib.Numeric.IsFrac(X))
                I += 1;
            if (I < 1)
                I = 1;
            if (I > RowsCount)
                I = RowsCount;
            return I;
        }
        /// <summary>
        /// Applies the same rounding at the bottom edge of the view, so a partly shown last row is
        /// included. With yTop 250 and height 500, 750 / 240 = 3.125 gives row 4.
        /// </summary>
        private int GetLastVisibleRows()
        {
            decimal X = (decimal)(yTop + Height) / (decimal)(CellSize.Height + RowsSpacing);
            int I = (int)X;
            if (CommonLib.Numeric.IsFrac(X))
                I += 1;
            if (I < 1)
                I = 1;
            if (I > RowsCount)
                I = RowsCount;
            return I;
        }
        /// <summary>
        /// Screen bounds of the cell at a 1-based row and column. Each step adds the cell size plus
        /// the spacing, and yTop is subtracted. With defaults, row 2 column 3 starts at x = 2 x 220
        /// + 2 x 15 = 470 and y = 225 + 15 - yTop. A row or column past the end gives an empty
        /// rectangle at the origin.
        /// </summary>
        private Rectangle GetDrawCellRect(int _Row, int _Column)
        {
            Rectangle Result = new Rectangle(0, 0, 0, 0);
            int x = 0;
            int y = -yTop;
            int Width = 0;
            int Height = 0;

            if (_Row <= RowsCount && _Column <= ColumnsCount)
            {
                x += (_Column - 1) * CellSize.Width;
                if (_Column > 1)
                    x += (_Column - 1) * ColumnsSpacing;
                y += (_Row - 1) * CellSize.Height;
                if (_Row > 1)
                    y += (_Row - 1) * RowsSpacing;
                Width += CellSize.Width;
                Height += CellSize.Height;
                Result = new Rectangle(x, y, Width, Height);
            }
            return Result;
        }
        /// <summary>
        /// Turns a 1-based row and column into a 0-based list position, filling rows from left to
        /// right. With 3 columns, row 3 column 1 is 6. A result below 0 or past the last item gives
        /// -1, for example row 3 column 2 with 7 items.
        /// </summary>
        private int GetIndex(int _Row, int _Column)
        {
            int Result = -1;
            Result = (_Row - 1) * ColumnsCount + _Column - 1;
            if (Result < 0)
                Result = -1;
            if (Result > ImagesCount - 1)
                Result = -1;
            return Result;
        }
        /// <summary>
        /// Ceiling of x over the column pitch, in control coordinates since there is no horizontal
        /// scrolling. With the default pitch 235, x from 1 to 235 gives column 1 and 236 gives 2,
        /// so the spacing after a cell counts as that cell. x of 0 or less, or a column past
        /// ColumnsCount, gives -1.
        /// </summary>
        private int ColumnFromPixel(int _X)
        {
            int Result = -1;
            int X = _X;

            Result = (int)((decimal)X / (decimal)(CellSize.Width + ColumnsSpacing));
            if (CommonLib.Numeric.IsFrac((decimal)X / (decimal)(CellSize.Width + ColumnsSpacing)))
                Result += 1;
            if (Result < 1)
                Result = -1;
            if (Result > ColumnsCount)
                Result = -1;
            return Result;
        }
        private int RowFromPixel(int _Y)
        {
            int Result = -1;
            // The offset is added so y is measured from the top of the whole grid, not from the
            // visible part.
            int Y = _Y + yTop;

            Result = (int)((decimal)Y / (decimal)(CellSize.Height + RowsSpacing));
            if (CommonLib.Numeric.IsFrac((decimal)Y / (decimal)(CellSize.Height + RowsSpacing)))
                Result += 1;
            if (Result < 1)
                Result = -1;
            if (Result > RowsCount)
                Result = -1;
            return Result;
        }
        /// <summary>
        /// Position within the row. With 3 columns, index 6 lies in row 3, so the column is 6 + 1 -
        /// 2 x 3 = 1.
        /// </summary>
        private int ColumnFromIndex(int _Value)
        {
            int Result = -1;
            if (_Value >= 0 && _Value < Items.Count)
                Result = _Value + 1 - (RowFromIndex(_Value) - 1) * ColumnsCount;

            return Result;
        }
        /// <summary>
        /// Ceiling of (index + 1) over the column count. Index 6 with 3 columns gives 7 / 3 = 2.33,
        /// so row 3. An index outside the list gives -1.
        /// </summary>
        private int RowFromIndex(int _Value)
        {
            int Result = -1;
            if (_Value >= 0 && _Value < Items.Count)
            {
                Result = (int)((decimal)(_Value + 1) / (decimal)(ColumnsCount));
                if (CommonLib.Numeric.IsFrac((decimal)(_Value + 1) / (decimal)(ColumnsCount)))
                    Result += 1;
            }
            return Result;

        }
        /// <summary>
        /// Returns a content-space point one spacing above and to the left of the cell corner that
        /// GetDrawCellRect uses. For index 0 with defaults this is (-15, -15), and for index 6 in 3
        /// columns it is (-15, 465). An index outside the list gives (0, 0).
        /// </summary>
        private Point LocationFromIndex(int _Value)
        {
            Point Result = new Point(0, 0);
            if (_Value >= 0 && _Value < Items.Count)
            {
                int x = (ColumnFromIndex(_Value) - 1) * (CellSize.Width + ColumnsSpacing) - ColumnsSpacing;
                int y = (RowFromIndex(_Value) - 1) * (CellSize.Height + RowsSpacing) - RowsSpacing;
                Result = new Point(x, y);
            }
            return Result;
        }
        private Point ScreenLocationFromIndex(int _Value)
        {
            // Moves into view coordinates by subtracting the scroll offset.
            return new Point(LocationFromIndex(_Value).X, LocationFromIndex(_Value).Y - yTop);
        }
        /// <summary>
        /// Scrolls so the item is inside the view. If its top is above the view, yTop moves up to
        /// it; if its bottom is below, yTop moves down until the bottom is near the lower edge.
        /// With height 500, index 6 in 3 columns sits at y 465 and reaches 465 + 225 = 690 &gt; 500
        /// with yTop 0, so yTop becomes 465 - 275 + 2 = 192. The method does not repaint by itself.
        /// </summary>
        private void CheckVisiblility(int _Value)
        {
            if (ScreenLocationFromIndex(_Value).Y < 0)
            {
                yTop = LocationFromIndex(_Value).Y;
            }
            else if(ScreenLocationFromIndex(_Value).Y + CellSize.Height > this.Height)
            {
                yTop = LocationFromIndex(_Value).Y - (this.Height - CellSize.Height) + 2;
            }
            // Needed for the first row, whose location lies above 0.
            if (yTop < 0)
                yTop = 0;
            // Keeps the thumb at the same offset. This runs even while the bar is hidden.
            VScrollBar.Value = yTop;
        }
        /// <summary>
        /// Combines the row and column found for the point, and leaves it to GetIndex to reject
        /// positions past the last item.
        /// </summary>
        private int IndexFromPixel(Point _Point)
        {
            return GetIndex(RowFromPixel(_Point.Y), ColumnFromPixel(_Point.X));
        }

        #endregion

        #region Public
        public string ToXmlString(string _DataSetName)
        {
            // The header contains an inline schema that declares one repeating element named
            // _DataSetName, with Id, Index and Label children. The name is inserted unescaped, so
            // it must already be a valid XML element name.
            string Result = "<?xml version='1.0'?><TableDataSet><xs:schema id='TableDataSet' xmlns='' xmlns:xs='http://www.w3.org/2001/XMLSchema' xmlns:msdata='urn:schemas-microsoft-com:xml-msdata'><xs:element name='TableDataSet' msdata:IsDataSet='true' msdata:UseCurrentLocale='true'><xs:complexType><xs:choice minOccurs='0' maxOccurs='unbounded'><xs:element name='" + _DataSetName + "'><xs:complexType><xs:sequence><xs:element name='Id' type='xs:integer' minOccurs='0' /><xs:element name='Index' type='xs:integer' minOccurs='0' /><xs:element name='Label' type='xs:string' minOccurs='0' /></xs:sequence></xs:complexType></xs:element></xs:choice></xs:complexType></xs:element></xs:schema>";

            for (int i = 0; i < Items.Count; i++)
            {
                // Index is the list position at export time. Only the caption is escaped, through
                // SecurityElement.Escape, which replaces the XML special characters.
                Result += "<" + _DataSetName + "><Id>" + Items[i].Id.ToString() + "</Id><Index>" + i.ToString() + "</Index><Label>" + System.Security.SecurityElement.Escape(Items[i].Text.ToString()) + "</Label></" + _DataSetName + ">";
            }
            Result += "</TableDataSet>";
            return Result;
        }

        /// <summary>
        /// Unlike Items.Add, this method also updates the scroll bar, but it does not request a
        /// repaint.
        /// </summary>
        public void Add(int _Id, string _Text, System.Drawing.Bitmap _Image)
        {
            Items.Add(_Id, _Text, _Image);
            CheckVerticalScrollBar();
        }
        /// <summary>
        /// Hover, selection and scroll state are reset together with the items, so no stale index
        /// or offset points past the now-empty list.
        /// </summary>
        public void Clear()
        {
            
            MouseOverIndex = -1;
            _SelectedIndex = -1;
            MouseOverColumn = -1;
            MouseOverRow = -1;
            FirstVisibleRow = 0;
            LastVisibleRow = 0;
            yTop = 0;
            Items.Clear();
            // With the list empty, VerticalScrollBarVisible is false, so the bar is hidden.
            CheckVerticalScrollBar();
            Invalidate();
        }
        public void Delete(int _Id)
        {
            // Removes every item with this Id, not only the first one.
            Items.RemoveAll(i => i.Id == _Id);
            // A selection that is still in range is kept as a position. After an earlier item is
            // removed, it therefore points to whichever item moved into that slot.
            if (_SelectedIndex > Items.Count - 1)
                _SelectedIndex = -1;
            CheckVerticalScrollBar();
            Invalidate();
        }
        #endregion
        #region Evénements

        /// <summary>
        /// Within this class it is raised only when a mouse press changes the selection.
        /// </summary>
        public event EventHandler IndexChanged;

        /// <summary>
        /// Derived classes can override this to react to selection changes without subscribing to
        /// the event.
        /// </summary>
        protected virtual void OnIndexChanged(EventArgs e)
        {
            if (IndexChanged != null)
            {
                IndexChanged(this, e);
            }
        }
        #endregion
    }
}
