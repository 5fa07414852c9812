/*
 * Holds ItemObject entries, each with an integer id, text and two colours, and draws each one as a
 * background-colour swatch next to its text. Items are meant to go in through Add, since
 * IndexOfId, SelectedItemObject and OnDrawItem all cast entries to ItemObject. The closed box
 * repaints the selected item with the same layout as the open list. An item whose Id equals
 * NotDrawId shows only the plain row background. With ShowTextColor set, a small "A" in the item's
 * TextColor is drawn over the swatch.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MiscCtrl {
    public class ColoredItemComboBox : ComboBox {
        private Color _BorderColor = Color.Black;
        private bool _ShowTextColor = false;
        /// <summary>
        /// Items with this Id get no swatch or text; the default -99 matters only if some item uses
        /// that id.
        /// </summary>
        private int _NotDrawId = -99;

        /// <summary>
        /// Value carried by each entry; ToString returns Text, so the control's own string for an
        /// entry is its Text.
        /// </summary>
        public class ItemObject{
            public ItemObject(int aId, String aText, Color aTextColor, Color aBackgroundColor) {
                this._Id = aId;
                this._Text = aText;
                this._TextColor= aTextColor;
                this._BackgroundColor = aBackgroundColor;
            }

            private int _Id = -1;
            public int Id {
                get { return _Id; }
                set { _Id = value; }
            }
            private String _Text = "";
            public String Text {
                get { return _Text; }
                set { _Text = value; }
            }
            private Color _TextColor = Color.Black;
            public Color TextColor {
                get { return _TextColor; }
                set { _TextColor = value; }
            }
            private Color _BackgroundColor = Color.White;
            public Color BackgroundColor {
                get { return _BackgroundColor; }
                set { _BackgroundColor = value; }
            }

            public override String ToString() {
                return this._Text;
            }
        }
        
        public ColoredItemComboBox() {
            this.SuspendLayout();
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ColoredItemComboBox";
            this.ResumeLayout(false);
            this.Sorted = false;
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        #region properties
        public Color BorderColor {
            get {
                return _BorderColor;
            }
            set {
                _BorderColor = value;
            }
        }
        /// <summary>
        /// Read at each draw; setting it does not repaint the control.
        /// </summary>
        public bool ShowTextColor {
            get {
                return _ShowTextColor;
            }
            set {
                _ShowTextColor = value;
            }
        }
        public int NotDrawId {
            get {
                return _NotDrawId;
            }
            set {
                _NotDrawId = value;
            }
        }
        #endregion

        #region methods
        /// <summary>
        /// Ids are not checked for duplicates; IndexOfId finds only the first of them.
        /// </summary>
        public void Add(int aId, String aText, Color aTextColor, Color aBackgroundColor) {
            this.Items.Add(new ItemObject(aId, aText, aTextColor, aBackgroundColor));
        }

        public int IndexOfId(int aId) {
            int index = -1;
            if (this.Items.Count > 0) {
                for (int i = 0; i < this.Items.Count; i++)
                    if (((MiscCtrl.ColoredItemComboBox.ItemObject)this.Items[i]).Id == aId) {
                        index = i;
                        break;
                    }
            }
            return index;
        }

        public ItemObject SelectedItemObject() {
            ItemObject item = null;
            // Null when nothing is selected, so callers must check before reading the result.
            if (this.SelectedIndex > -1) item = (ItemObject)this.Items[this.SelectedIndex];
            return item;
        }

        protected override void OnDrawItem(DrawItemEventArgs e) {
            Color bkgColor = this.BackColor;
            Color fgColor = this.ForeColor;
            
            // blue highlight when we mouse-over
            if ((e.State & DrawItemState.Selected) != 0) {
                bkgColor = SystemColors.Highlight;
                fgColor = SystemColors.HighlightText;
            }

            // Selected rows fill with the system highlight, others with BackColor, covering the
            // whole row before the swatch is drawn.
            using (SolidBrush brush = new SolidBrush(bkgColor)) e.Graphics.FillRectangle(brush, e.Bounds);

            if (e.Index != -1) {
                // NotDrawId rows keep only the background fill drawn above.
                if (((ItemObject)this.Items[e.Index]).Id != NotDrawId) {
                    using (SolidBrush brush = new SolidBrush(((ItemObject)this.Items[e.Index]).BackgroundColor)) e.Graphics.FillRectangle(brush,
                        new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                    using (Pen pen = new Pen(this.BorderColor)) e.Graphics.DrawRectangle(pen, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                    // The label uses the row's foreground colour, not the item's TextColor, which
                    // appears only through the ShowTextColor marker.
                    using (SolidBrush brush = new SolidBrush(fgColor)) e.Graphics.DrawString(((ItemObject)this.Items[e.Index]).Text, GfxLib.Text.AdjustToNormalFontSize(e.Graphics, e.Font), brush, e.Bounds.Left + 25, e.Bounds.Top);
                    // A 7-point "A" in TextColor is centred in the same 20 by height-4 rectangle
                    // as the swatch, so it sits on top of the background colour.
                    if (ShowTextColor) using (Font font = new Font("Arial", 7, FontStyle.Regular)) GfxLib.Draw.TextRectWithShadow(e.Graphics, "A", font, ((ItemObject)this.Items[e.Index]).TextColor, Color.FromArgb(20, 0, 0, 0), 0, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4), ContentAlignment.MiddleCenter, System.Drawing.Text.TextRenderingHint.AntiAliasGridFit, StringTrimming.EllipsisCharacter);
                }
            }
            else if (this.SelectedIndex != -1) {
                // Index -1 is the closed box: it is drawn from SelectedIndex with the same layout,
                // and gets nothing beyond the background when no item is selected.
                if (((ItemObject)this.Items[this.SelectedIndex]).Id != NotDrawId) {
                    using (SolidBrush brush = new SolidBrush(((ItemObject)this.Items[SelectedIndex]).BackgroundColor)) e.Graphics.FillRectangle(brush,
                        new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                    using (Pen pen = new Pen(this.BorderColor)) e.Graphics.DrawRectangle(pen, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                    using (SolidBrush brush = new SolidBrush(fgColor)) e.Graphics.DrawString(((ItemObject)this.Items[this.SelectedIndex]).Text, GfxLib.Text.AdjustToNormalFontSize(e.Graphics, e.Font), brush, e.Bounds.Left + 25, e.Bounds.Top);
                    if (ShowTextColor) using (Font font = new Font("Arial", 7, FontStyle.Regular)) GfxLib.Draw.TextRectWithShadow(e.Graphics, "A", font, ((ItemObject)this.Items[this.SelectedIndex]).TextColor, Color.FromArgb(20, 0, 0, 0), 0, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4), ContentAlignment.MiddleCenter, System.Drawing.Text.TextRenderingHint.AntiAliasGridFit, StringTrimming.EllipsisCharacter);
                }
            }

            base.OnDrawItem(e);
        }

        protected override void OnDropDown(EventArgs e) {
            base.OnDropDown(e);
        }

        protected override void OnSelectedValueChanged(EventArgs e) {
            base.OnSelectedValueChanged(e);
        }
        #endregion
    }
}
