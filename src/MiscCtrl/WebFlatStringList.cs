/*
 * A list control that paints its own rows: each row has text, an optional image and an indent
 * taken from its level, and is styled per level. Nested Item types hold the rows, and
 * ItemProperties together with Level (the levels file) hold the styles. The private fields here
 * are the shared view state that the methods file reads and writes. Properties expose the styling,
 * the scroll geometry and the selection. Setting SelectedIndex raises BeforeSelectionChanged and
 * SelectionChanged while the control is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace MiscCtrl
{
    /// <summary>
    /// WebFlatStringList Control
    /// </summary>

    [ToolboxBitmap(typeof(TabControl))]
    public partial class WebFlatStringList : System.Windows.Forms.UserControl
    {

        #region "Control's Variable Declarations"

        //Get the item at the top of th visible items.
        int FirstIndexVisible = 0;

        //Get the index the mouse is over. Is -1 if the index can't be selected.
        int MouseIndex = -1;

        //Get the index the mouse is over the Scroll bar. Is -1 if the index can't be selected.
        int ScrollMouseIndex = -1;

        //Get the state of the MouseButton
        //Used for the scroll wheel.
        MouseButtons MouseButtonState = MouseButtons.None;

        //Get the position the control was left-clicked.
        Point MouseDownPosition = new Point(0, 0);

        //Get the first item visible when the control was left-clicked.
        int MouseDownFirstIndexVisible = -1;

        #endregion

        #region "Constructor"

        public WebFlatStringList()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets user painting with double buffering and ResizeRedraw, and makes the control
        /// selectable with TabStop off. It creates the item and level collections, so both are
        /// non-null once construction ends. It also attaches the wheel handler, because wheel input
        /// is taken from the MouseWheel event rather than an override.
        /// </summary>
        private void InitializeComponent()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SuspendLayout();
            this.BackColor = Color.Transparent;
            this.Font = new Font("Arial", 6.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.Name = "FlatBtn";
            this.Size = new Size(50, 50);
            this.ResumeLayout(false);
            this.TabStop = false;
            _Items = new Item.Collection();
            _ItemLevelStyle = new Level.Collection();
            this.MouseWheel += new MouseEventHandler(OnMouseWheel);
        }

        #endregion

        #region "Items"

        /// <summary>
        /// Item Collection
        /// </summary>
        [Description("Liste des items")]
        private Item.Collection _Items;

        /// <summary>
        /// Item
        /// </summary>
        public class Item
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <remarks></remarks>
            public Item()
            {
            }

            /// <summary>
            /// One row of the list. Level picks the style entry and the indent. Id and Name are
            /// used for lookups, but nothing here makes them unique.
            /// </summary>
            public class Object
            {

                #region "Properties"


                /// <summary>
                /// Name
                /// </summary>
                [Description("Nom")]
                private String _Name = "Item";
                public String Name
                {
                    get
                    {
                        return _Name;
                    }
                    set
                    {
                        _Name = value;
                    }
                }


                /// <summary>
                /// Id
                /// </summary>
                [Description("Identifiant")]
                private int _Id = -1;
                public int Id
                {
                    get
                    {
                        return _Id;
                    }
                    set
                    {
                        _Id = value;
                    }
                }

                /// <summary>
                /// Level
                /// </summary>
                [Description("Niveau")]
                private int _Level = 0;
                public int Level
                {
                    get
                    {
                        return _Level;
                    }
                    set
                    {
                        _Level = value;
                    }
                }





                /// <summary>
                /// Image
                /// </summary>
                [Description("Image")]
                private Bitmap _Image = null;
                public Bitmap Image
                {
                    get
                    {
                        return _Image;
                    }
                    set
                    {
                        _Image = value;
                    }
                }




                /// <summary>
                /// Text
                /// </summary>
                [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
                [Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(System.Drawing.Design.UITypeEditor))]
                [Description("Texte")]
                private String _Text = "";
                public String Text
                {
                    get
                    {
                        return _Text;
                    }
                    set
                    {
                        _Text = value;
                    }
                }

                #endregion

                // Constructeur.
                public Object()
                {
                }

                /// <summary>
                /// Object Constructor Sets the Text property to equal the Object Text.
                /// </summary>
                /// <param name="_Id">Id</param>
                /// <param name="_Level">Level</param>
                /// <param name="_Name">Name</param>
                /// <param name="_Text">Text</param>
                /// <param name="_Image">Image</param>
                /// <remarks></remarks>
                public Object(int _Id, int _Level, String _Name, String _Text, Bitmap _Image)
                {
                    // Values are assigned through the properties; null text or image is stored as
                    // given.
                    this.Id = _Id;
                    this.Level = _Level;
                    this.Name = _Name;
                    this.Text = _Text;
                    this.Image = _Image;
                }

                #region "Methodes"

                /// <summary>
                /// This is declared with new rather than override, so it runs only through an
                /// Item.Object-typed reference; calls through object get the default ToString. Id
                /// and Text are joined with no separator: Level 1, Id 7, Text "A", Name "n" gives
                /// "Level=1|Id=7A (n)".
                /// </summary>
                public new String ToString()
                {
                    return "Level=" + Level.ToString() + "|Id=" + Id.ToString() + Text + " (" + Name + ")";
                }

                #endregion
            }

            /// <summary>
            /// Collection Class
            /// </summary>
            /// <remarks></remarks> 
            public class Collection : System.Collections.Generic.List<Object>
            {

                #region "Methodes"

                /// <summary>
                /// Add
                /// </summary>
                /// <param name="_Id">Id</param>
                /// <param name="_Text">Texte</param>
                /// <remarks></remarks>
                public int Add(int _Id, String _Text)
                {
                    // Adds a level 0 item with an empty name and no image.
                    return this.Add(_Id, 0, "", _Text, null);
                }

                public int Add(int _Id, int _Level, String _Name, String _Text)
                {
                    return this.Add(_Id, _Level, _Name, _Text, null);
                }

                public int Add(int _Id, int _Level, String _Name, String _Text, Bitmap _Image)
                {
                    int iReturn = 0;
                    // The call resolves to List<Object>.Add. The method returns the new Count, so
                    // the first item added to an empty list returns 1.
                    this.Add(new Item.Object(_Id, _Level, _Name, _Text, _Image));

                    return this.Count;
                }


                /// <summary>
                /// Insert
                /// </summary>
                /// <param name="_Index">Index</param>
                /// <param name="_Id">Id</param>
                /// <param name="_Text">Texte</param>
                /// <remarks></remarks>
                public int Insert(int _Index, int _Id, String _Text)
                {
                    return this.Insert(_Index, _Id, 0, "", _Text, null);
                }

                public int Insert(int _Index, int _Id, int _Level, String _Name, String _Text)
                {
                    return this.Insert(_Index, _Id, _Level, _Name, _Text, null);
                }

                public int Insert(int _Index, int _Id, int _Level, String _Name, String _Text, Bitmap _Image)
                {
                    int iReturn = 0;
                    // Returns the new Count, not the inserted position.
                    this.Insert(_Index, new Item.Object(_Id, _Level, _Name, _Text, _Image));

                    return this.Count;
                }

                #endregion

            }

        }


        /// <summary>
        /// Get/Set the Items collection.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
        public Item.Collection Items
        {
            get
            {
                return _Items;
            }
            set
            {

                // Refresh repaints at once. The selection and scroll indices are kept and are not
                // checked against the new collection.
                _Items = value;
                this.Refresh();
            }
        }
        #endregion

        #region "ImageTextSpacing"

        /// <summary>
        /// The number of pixels between the Image Size and the Text Size.
        /// </summary>
        [Description("Espacement entre l'image et le texte")]
        private int _ImageTextSpacing = 5;
        /// <summary>
        /// Its setter requests no repaint; the new value shows at the next paint.
        /// </summary>
        public int ImageTextSpacing
        {
            get
            {
                return _ImageTextSpacing;
            }
            set
            {
                _ImageTextSpacing = value;
            }
        }

        #endregion

        #region "Items Heights"

        /// <summary>
        /// Height of the items.
        /// </summary>
        [Description("Hauteur des items")]
        private int _ItemsHeight = 20;
        /// <summary>
        /// Used as a divisor in IndexFromPixel and GetTotalyVisibleLinesCount, so 0 makes those
        /// throw DivideByZeroException. The setter does not repaint.
        /// </summary>
        public int ItemsHeight
        {
            get
            {
                return _ItemsHeight;
            }
            set
            {
                _ItemsHeight = value;
            }
        }

        #endregion

        #region "Item Levels Style"

        /// <summary>
        /// Default style of the items.
        /// </summary>
        /// <remarks></remarks>
        /// 
        [System.ComponentModel.Description("Propriétés du style par défaut")]
        private ItemProperties _ItemDefaultStyle = new ItemProperties();
        /// <summary>
        /// The fallback style for every level that has no entry in ItemLevelStyle. Content
        /// serialization makes the designer write out its inner properties.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ItemProperties ItemDefaultStyle
        {
            get
            {
                return _ItemDefaultStyle;
            }
            set
            {
                _ItemDefaultStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Style of the items for each level.
        /// </summary>
        [System.ComponentModel.Description("Propriétés du style des niveaux")]
        private Level.Collection _ItemLevelStyle;
        /// <summary>
        /// Entry i styles items whose Level is i, and the indents of entries 0 to i are added
        /// together for that level.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Browsable(true)]
        public Level.Collection ItemLevelStyle
        {
            get
            {
                return _ItemLevelStyle;
            }
            set
            {
                _ItemLevelStyle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Item's style.
        /// </summary>
        /// <remarks></remarks>
        [Serializable]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class ItemProperties
        {
            #region "Properties"


            /// <summary>
            /// Selectable
            /// </summary>
            [Description("Sélectionnable")]
            private bool _Selectable = true;
            /// <summary>
            /// Unselectable rows get no hover or selection highlight. Presses on them do nothing,
            /// and keyboard moves step over them.
            /// </summary>
            public bool Selectable
            {
                get
                {
                    return _Selectable;
                }
                set
                {
                    _Selectable = value;
                }
            }


            /// <summary>
            /// Indent
            /// </summary>
            [Description("Retrait pour dessiner le contenu")]
            private int _Indent = 20;
            /// <summary>
            /// Indents add up across levels, so this is the extra offset for this level on top of
            /// all lower levels.
            /// </summary>
            public int Indent
            {
                get
                {
                    return _Indent;
                }
                set
                {
                    _Indent = value;
                }
            }


            /// <summary>
            /// Background Color
            /// </summary>
            [Description("Couleur du fond")]
            private Color _BackColor = Color.WhiteSmoke;
            public Color BackColor
            {
                get
                {
                    return _BackColor;
                }
                set
                {
                    _BackColor = value;
                }
            }


            /// <summary>
            /// Selection Color
            /// </summary>
            [Description("Couleur de la sélection")]
            private Color _SelectionColor = Color.LightSteelBlue;
            public Color SelectionColor
            {
                get
                {
                    return _SelectionColor;
                }
                set
                {
                    _SelectionColor = value;
                }
            }

            /// <summary>
            /// Over Style
            /// </summary>
            [Description("Couleur lors du survol")]
            private Color _OverColor = Color.FromArgb(242, 242, 242);
            public Color OverColor
            {
                get
                {
                    return _OverColor;
                }
                set
                {
                    _OverColor = value;
                }
            }


            /// <summary>
            /// Item Font
            /// </summary>
            [Description("Police du texte")]
            private Font _TextFont = new Font("Arial", 8, FontStyle.Regular);
            /// <summary>
            /// Each ItemProperties instance creates its own Font objects.
            /// </summary>
            public Font TextFont
            {
                get
                {
                    return _TextFont;
                }
                set
                {
                    _TextFont = value;
                }
            }

            /// <summary>
            /// Selected Item Font
            /// </summary>
            [Description("Police du texte si sélectionné")]
            private Font _SelectedTextFont = new Font("Arial", 8, FontStyle.Bold);
            public Font SelectedTextFont
            {
                get
                {
                    return _SelectedTextFont;
                }
                set
                {
                    _SelectedTextFont = value;
                }
            }

            /// <summary>
            /// Over Item Font
            /// </summary>
            [Description("Police du texte lors du survol")]
            private Font _OverTextFont = new Font("Arial", 8, FontStyle.Regular);
            public Font OverTextFont
            {
                get
                {
                    return _OverTextFont;
                }
                set
                {
                    _OverTextFont = value;
                }
            }


            /// <summary>
            ///  Item Text Color
            /// </summary>
            [Description("Couleur du texte")]
            private Color _TextColor = Color.Black;
            public Color TextColor
            {
                get
                {
                    return _TextColor;
                }
                set
                {
                    _TextColor = value;
                }
            }

            /// <summary>
            /// Selected Item Text Color
            /// </summary>
            [Description("Couleur du texte si sélectionné")]
            private Color _SelectedTextColor = Color.Black;
            public Color SelectedTextColor
            {
                get
                {
                    return _SelectedTextColor;
                }
                set
                {
                    _SelectedTextColor = value;
                }
            }

            /// <summary>
            /// Over Item Text Color
            /// </summary>
            [Description("Couleur du texte lors du survol")]
            private Color _OverTextColor = Color.Black;
            public Color OverTextColor
            {
                get
                {
                    return _OverTextColor;
                }
                set
                {
                    _OverTextColor = value;
                }
            }


            /// <summary>
            /// Item Image Size
            /// </summary>
            [Description("Taille de l'image")]
            private Size _ImageSize = new Size(24, 24);
            /// <summary>
            /// Images are stretched to this size. Its height is also what centres the image within
            /// the row.
            /// </summary>
            public Size ImageSize
            {
                get
                {
                    return _ImageSize;
                }
                set
                {
                    _ImageSize = value;
                }
            }
            #endregion

            /// <summary>
            /// A fixed label shown for the expandable object in a property grid.
            /// </summary>
            public override string ToString()
            {
                return "ItemProperties ";
            }
        }

        #endregion

        #region "TextRendering"

        /// <summary>
        /// Text Rendering Property
        /// </summary>
        [Description("Qualité du texte")]
        private System.Drawing.Text.TextRenderingHint _TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
        /// <summary>
        /// This value is handed to the text drawing call. A change repaints at once except at
        /// design time.
        /// </summary>
        public System.Drawing.Text.TextRenderingHint TextRendering
        {
            get
            {
                return _TextRendering;
            }
            set
            {
                _TextRendering = value;
                if (!DesignMode)
                    this.Refresh();
            }
        }

        #endregion

        #region "SelectedIndex"

        [Description("Retourne ou indique l'index de l'objet sélectionné")]
        private int _SelectedIndex = -1;
        /// <summary>
        /// Returns -1 when nothing is selected or the index is out of range.
        /// </summary>
        [Description("Retourne l'Id de l'objet sélectionné")]
        [Browsable(false)]
        public int SelectedId
        {
            get
            {
                return GetIdFromIndex(SelectedIndex);
            }
        }

        /// <summary>
        /// Get/Set the SelectedIndex Changes.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return _SelectedIndex;
            }
            set
            {

                // BeforeSelectionChanged is raised before the field changes, so its handlers read
                // the old index. Both events are raised even when the value does not change. The
                // value is not range-checked.
                if (Enabled)
                    OnBeforeSelectionChanged(new EventArgs());

                _SelectedIndex = value;
                this.Invalidate();

                if (Enabled)
                    OnSelectionChanged(new EventArgs());
            }
        }




        public event EventHandler BeforeSelectionChanged;
        protected virtual void OnBeforeSelectionChanged(EventArgs e)
        {
            // Nothing is raised when no handler is attached.
            if ((BeforeSelectionChanged != null))
            {
                BeforeSelectionChanged(this, e);
            }
        }

        public event EventHandler SelectionChanged;
        protected virtual void OnSelectionChanged(EventArgs e)
        {
            if ((SelectionChanged != null))
            {
                SelectionChanged(this, e);
            }
        }
        #endregion

        #region "SelectedName"

        [Description("Retourne ou indique le nom de l'objet sélectionné")]
        private String _SelectedName = "";
        /// <summary>
        /// The getter reads the name from the current selection. The setter selects the first item
        /// with that name and leaves the selection unchanged when no item has it.
        /// </summary>
        public String SelectedName
        {
            get
            {
                return GetNameFromIndex(SelectedIndex);

            }
            set
            {
                _SelectedName = value;
                int i = GetIndexFromName(value);
                if (i != -1)
                    SelectedIndex = i;
            }
        }

        #endregion

        #region "Scroll Bar"

        /// <summary>
        /// The Width of the Scroll Bar.
        /// </summary>
        [Description("Largeur de la barre de défilement")]
        private int _ScrollBarWidth = 5;
        public int ScrollBarWidth
        {
            get
            {
                return _ScrollBarWidth;
            }
            set
            {
                _ScrollBarWidth = value;
                this.Invalidate();
            }
        }

        [Description("Zone de dessin de la barre de défilement")]
        [Browsable(false)]
        public Rectangle ScrollBarBound
        {
            get
            {
                // A strip ScrollBarWidth wide down the full right edge.
                return new Rectangle(this.Width - ScrollBarWidth, 0, ScrollBarWidth, this.Height);
            }
        }

        [Description("Zone de dessin des items")]
        [Browsable(false)]
        public Rectangle ItemsBound
        {
            get
            {
                // Everything left of the scroll bar strip. It is the area where dragging with the
                // left button scrolls.
                return new Rectangle(0, 0, this.Width - ScrollBarWidth, this.Height);
            }
        }

        [Description("Couleur de la barre de défilement")]
        private Color _ScrollBarColor = Color.WhiteSmoke;
        public Color ScrollBarColor
        {
            get
            {
                return _ScrollBarColor;
            }
            set
            {
                _ScrollBarColor = value;
            }
        }

        [Description("Couleur du curseur de la barre de défilement")]
        private Color _ScrollBarCursorColor = Color.Gold;
        public Color ScrollBarCursorColor
        {
            get
            {
                return _ScrollBarCursorColor;
            }
            set
            {
                _ScrollBarCursorColor = value;
            }
        }

        [Description("Couleur lors du survol de la barre de défilement")]
        private Color _ScrollBarOverCursorColor = Color.Gainsboro;
        public Color ScrollBarOverCursorColor
        {
            get
            {
                return _ScrollBarOverCursorColor;
            }
            set
            {
                _ScrollBarOverCursorColor = value;
            }
        }

        [Description("Ratio hauteur total de la liste / hauteur du controle")]
        [Browsable(false)]
        public float ScrollRatio
        {
            get
            {
                float f = 0;
                // Items per visible page, for example 40 / 10 = 4. It is 0 for an empty list.
                if (Items.Count > 0)
                    f = Items.Count / (float)GetTotalyVisibleLinesCount();
                return f;
            }
        }

        [Description("hauteur en pixel d'une ligne rapporté à la hauteur du controle")]
        [Browsable(false)]
        public float ScrollItemPixel
        {
            get
            {
                float f = 0;
                // Pixels of track per item, for example 200 / 40 = 5. It is 0 for an empty list.
                if (Items.Count > 0)
                    f = this.Height / (float)Items.Count;
                return f;
            }
        }

        [Description("hauteur en pixel d'une ligne rapporté à la hauteur du controle")]
        [Browsable(false)]
        public int ScrollCursorHeight
        {
            get
            {
                // The thumb length: 5 pixels per item times 10 visible lines gives 50. Without a
                // scroll bar every item counts as visible, so it equals Height.
                return (int)(ScrollItemPixel * GetTotalyVisibleLinesCount());
            }
        }

        #endregion

        #region "Mouse Wheel Action"

        /// <summary>
        /// Define what will append when you use the wheel of the mouse.
        /// Selection : Change the seleted item.
        /// Scroll : Scroll the list.
        /// </summary>
        [Description("Action lors de l'utilisation de la roulette de la souris (changement de sélection ou défillement de la liste)")]
        public enum WheelAction
        {
            /// <summary>
            /// Selection moves the selected row one step per wheel notch, and Scroll moves the top
            /// row instead.
            /// </summary>
            Selection,
            Scroll,
        }

        /// <summary>
        /// Define what will append when you use the wheel of the mouse.
        /// Selection : Change the seleted item.
        /// Scroll : Scroll the list.
        /// </summary>
        private WheelAction _MouseWheelAction = WheelAction.Selection;
        public WheelAction MouseWheelAction
        {
            get
            {
                return _MouseWheelAction;
            }
            set
            {
                _MouseWheelAction = value;
            }
        }
        #endregion

        #region "Mouse Moving"

        /// <summary>
        /// Scroll the list when the mouse Left button is pressed while moving the mouse.
        /// </summary>
        /// <remarks></remarks>
        [Description("Défilement en glissant la souris avec le bouton gauche appuyé")]
        private bool _ScrollMouseMoveWithLeftBtn = false;
        /// <summary>
        /// When true, dragging over the rows with the left button scrolls the list relative to
        /// where the press started.
        /// </summary>
        public bool ScrollMouseMoveWithLeftBtn
        {
            get
            {
                return _ScrollMouseMoveWithLeftBtn;
            }
            set
            {
                _ScrollMouseMoveWithLeftBtn = value;
            }
        }

        #endregion

        #region "Selection / Over Styles"

        /// <summary>
        /// DrawSelection draws only Full, LeftLine and RightLine. None also switches the highlight
        /// off in OnPaint.
        /// </summary>
        public enum Style
        {
            None,
            Full,
            LeftLine,
            RightLine,
            LeftRightLines
        }

        /// <summary>
        /// Selection Style.
        /// </summary>
        [Description("Style lors de la sélection")]
        private Style _SelectionStyle = Style.None;
        /// <summary>
        /// The default is None, so a selected row gets no background highlight until this is
        /// changed.
        /// </summary>
        public Style SelectionStyle
        {
            get
            {
                return _SelectionStyle;
            }
            set
            {
                _SelectionStyle = value;
            }
        }

        /// <summary>
        /// Over Style.
        /// </summary>
        [Description("Style lors du survol")]
        private Style _OverStyle = Style.None;
        /// <summary>
        /// The default is None, so hovering shows no background highlight until this is changed.
        /// </summary>
        public Style OverStyle
        {
            get
            {
                return _OverStyle;
            }
            set
            {
                _OverStyle = value;
            }
        }

        [Description("Largeur de la ligne marquant la sélection")]
        private int _SelectionLineWidth = 5;
        public int SelectionLineWidth
        {
            get
            {
                return _SelectionLineWidth;
            }
            set
            {
                _SelectionLineWidth = value;
                this.Invalidate();
            }
        }

        #endregion

        [Description("Indique si l'objet sélectionné est le premièr")]
        [Browsable(false)]
        public bool IsFirstSelectedIndex
        {
            get
            {
                // False when nothing is selected, because the index is then -1.
                return SelectedIndex == 0;
            }
        }

        [Description("Indique si l'objet sélectionné est le dernièr")]
        [Browsable(false)]
        public bool IsLastSelectedIndex
        {
            get
            {
                // With an empty list and no selection, both sides are -1, so this returns true.
                return SelectedIndex == Items.Count - 1;
            }
        }

        [Description("Retourne le nombre de ligne")]
        [Browsable(false)]
        public int Count
        {
            get
            {
                // The same value as Items.Count.
                return Items.Count;
            }
        }
    }
}
