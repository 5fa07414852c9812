/*
 * Extends DataGridView with appearance settings only: colors for vertical row gradients, the
 * selected row, shadows and a flat look, none of which this class paints itself. Each property
 * setter stores its value and calls Invalidate so the grid repaints with it. The nested
 * FlatAppearance groups the flat-look colors as one expandable designer property.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CustomGrid
{
    /// <summary>
    /// DataGridView portant les réglages de dessin lus par CustomGrid.Draw : dégradés des lignes,
    /// ligne sélectionnée, ombres et apparence "web" à plat.
    /// </summary>
    public class ModDataGridView : DataGridView
    {
        /// <summary>
        /// Normal rows end in WhiteSmoke, which is the color alternating rows start with.
        /// </summary>
        private Color _RowsBackColorTop = Color.White;
        private Color _RowsBackColorBottom = Color.WhiteSmoke;
        private Color _AlternatingRowsBackColorTop = Color.WhiteSmoke;
        private Color _AlternatingRowsBackColorBottom = Color.Gainsboro;
        /// <summary>
        /// By default the selection's bottom color equals FlatAppearance.SelectedRowsColor.
        /// </summary>
        private Color _SelectionRowBackColorTop = Color.FromArgb(220, 235, 252);
        private Color _SelectionRowBackColorBottom = Color.FromArgb(193, 219, 252);
        private bool _ShowSelectedRow = true;
        private Ctrls.Properties.Shadow _Shadow = new Ctrls.Properties.Shadow();
        private Padding _ShadowMargin = new Padding(0);
        private FlatAppearance _WebFlatAppearance = new FlatAppearance();

        [Category("Apparence"), Description("Couleur du haut des lignes")]
        public Color RowsBackColorTop
        {
            get { return _RowsBackColorTop; }
            set { _RowsBackColorTop = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Couleur du bas des lignes")]
        public Color RowsBackColorBottom
        {
            get { return _RowsBackColorBottom; }
            set { _RowsBackColorBottom = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Couleur du haut des lignes impaires")]
        public Color AlternatingRowsBackColorTop
        {
            get { return _AlternatingRowsBackColorTop; }
            set { _AlternatingRowsBackColorTop = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Couleur du bas des lignes impaires")]
        public Color AlternatingRowsBackColorBottom
        {
            get { return _AlternatingRowsBackColorBottom; }
            set { _AlternatingRowsBackColorBottom = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Couleur du haut de la ligne sélectionnée")]
        public Color SelectionRowBackColorTop
        {
            get { return _SelectionRowBackColorTop; }
            set { _SelectionRowBackColorTop = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Couleur du bas de la ligne sélectionnée")]
        public Color SelectionRowBackColorBottom
        {
            get { return _SelectionRowBackColorBottom; }
            set { _SelectionRowBackColorBottom = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Afficher la ligne sélectionnée")]
        public bool ShowSelectedRow
        {
            get { return _ShowSelectedRow; }
            set { _ShowSelectedRow = value; Invalidate(); }
        }
        /// <summary>
        /// Content serialization makes the designer write the inner properties of the existing
        /// object instead of assigning a new one.
        /// </summary>
        [Category("Apparence"), Description("Ombres sur les bords")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Ctrls.Properties.Shadow Shadow
        {
            get { return _Shadow; }
            set { _Shadow = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Marge des ombres")]
        public Padding ShadowMargin
        {
            get { return _ShadowMargin; }
            // Padding is a struct, so one side cannot be changed through this property; assign a
            // whole new Padding so that the setter and its Invalidate run.
            set { _ShadowMargin = value; Invalidate(); }
        }
        [Category("Apparence"), Description("Apparence web à plat")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public FlatAppearance WebFlatAppearance
        {
            get { return _WebFlatAppearance; }
            // Only replacing the whole object invalidates the grid; changing one of its
            // auto-properties, such as RowsColor, does not trigger a repaint by itself.
            set { _WebFlatAppearance = value; Invalidate(); }
        }

        /// <summary>
        /// Couleurs de l'apparence web à plat (CustomGrid.Draw.FlatWebCell).
        /// </summary>
        [Serializable()]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class FlatAppearance
        {
            /// <summary>
            /// These defaults repeat the gradient settings: Gainsboro borders, WhiteSmoke odd rows,
            /// White rows, and the selection's bottom color.
            /// </summary>
            [Description("Couleur des bords des cellules")]
            public Color CellBorderColor { get; set; } = Color.Gainsboro;
            [Description("Couleur des lignes impaires")]
            public Color OddRowsColor { get; set; } = Color.WhiteSmoke;
            [Description("Couleur des lignes")]
            public Color RowsColor { get; set; } = Color.White;
            [Description("Couleur des lignes sélectionnées")]
            public Color SelectedRowsColor { get; set; } = Color.FromArgb(193, 219, 252);
        }
    }
}
