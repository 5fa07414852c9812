/*
 * Shows a drop-down of named colours and draws each entry as a swatch followed by its French name.
 * Opening the list rebuilds Items from the KnownColor enumeration. It leaves out members named
 * like a SystemColors property, Transparent unless CanSelectTransparentColor is set, and any
 * colour with no French name. Picking an entry copies its colour into Color, whose setter clears
 * the selection so the closed box is drawn from the stored colour, then raises ColorChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MiscCtrl {
    public class ColorComboBox : ComboBox{

        public delegate void ColorChangedEventHandler(object sender, EventArgs e);
        /// <summary>
        /// Raised from the Color setter, so it fires on every assignment, including one that stores
        /// the same colour, as well as after a pick from the list.
        /// </summary>
        public event ColorChangedEventHandler ColorChanged;

        protected virtual void OnColorChanged(EventArgs e) {
            if (ColorChanged != null) {
                this.ColorChanged(this, e);
            }
        }

        private Color _Color = Color.Black;
        private Color _BorderColor = Color.Black;
        private bool _CanSelectTransparentColor = true;
        
        public ColorComboBox() {
            this.SuspendLayout();
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ColorComboBox";
            this.ResumeLayout(false);
            this.Sorted = false;
            // Owner drawing sends every list entry and the closed box through OnDrawItem.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        
        #region properties
        public Color Color {
            get {
                return _Color;
            }
            set {
                _Color = value;
                // Clearing the selection makes the closed box paint through the e.Index == -1
                // branch of OnDrawItem, which reads _Color; any SelectedValueChanged this raises
                // stops at the -1 guard in OnSelectedValueChanged instead of setting Color again.
                this.SelectedIndex = -1;
                this.Invalidate();
                this.OnColorChanged(new EventArgs());
            }
        }
        public Color BorderColor {
            get {
                return _BorderColor;
            }
            set {
                _BorderColor = value;
            }
        }
        public bool CanSelectTransparentColor {
            get {
                return _CanSelectTransparentColor;
            }
            set {
                _CanSelectTransparentColor = value;
            }
        }
        #endregion

        protected override void OnDrawItem(DrawItemEventArgs e) {
            Color bkgColor = this.BackColor;
            Color fgColor = this.ForeColor;
            
            // blue highlight when we mouse-over
            if ((e.State & DrawItemState.Selected) != 0) {
                bkgColor = SystemColors.Highlight;
                fgColor = SystemColors.HighlightText;
            }

            using (SolidBrush brush = new SolidBrush(bkgColor)) e.Graphics.FillRectangle(brush, e.Bounds);

            if (e.Index != -1) {
                // Items must be KnownColor values, as OnDropDown adds them; the swatch is 20 px
                // wide and inset 2 px, so for bounds at (0, 0) with height 15 it covers (2, 2, 20,
                // 11) and the text starts at x = 25.
                using (SolidBrush brush = new SolidBrush(Color.FromKnownColor((KnownColor)this.Items[e.Index]))) e.Graphics.FillRectangle(brush, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                using (Pen pen = new Pen(this.BorderColor)) e.Graphics.DrawRectangle(pen, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                using (SolidBrush brush = new SolidBrush(fgColor)) e.Graphics.DrawString(GfxLib.Colors.Name.Get(CommonType.Language.Item.French, this.Items[e.Index].ToString().ToLower()), GfxLib.Text.AdjustToNormalFontSize(e.Graphics, e.Font), brush, e.Bounds.Left + 25, e.Bounds.Top);
            }
            else {
                Color tmpColor;
                // Only the name comes from this round trip through the OLE value and back; the
                // swatch below is still filled with Color itself.
                tmpColor = ColorTranslator.FromWin32(Convert.ToInt32(ColorTranslator.ToOle(this.Color).ToString()));
                using (SolidBrush brush = new SolidBrush(this.Color)) e.Graphics.FillRectangle(brush, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                using (Pen pen = new Pen(this.BorderColor)) e.Graphics.DrawRectangle(pen, new Rectangle(e.Bounds.Left + 2, e.Bounds.Top + 2, 20, e.Bounds.Height - 4));
                using (SolidBrush brush = new SolidBrush(fgColor)) e.Graphics.DrawString(GfxLib.Colors.Name.Get(CommonType.Language.Item.French, tmpColor.Name.ToLower()), GfxLib.Text.AdjustToNormalFontSize(e.Graphics, e.Font), brush, e.Bounds.Left + 25, e.Bounds.Top);
            }

            base.OnDrawItem(e);
        }

        protected override void OnDropDown(EventArgs e) {
            // Names of every SystemColors property; KnownColor members whose name matches one of
            // these are left out of the list.
            String[] StrKnownColor = new string[typeof(SystemColors).GetProperties().Length];

            int i = 0;
            foreach (System.Reflection.MemberInfo mi in typeof(SystemColors).GetProperties()) {
                StrKnownColor[i++] = mi.Name;
            }
            
            // Rebuilt on every drop-down, so items added any other way are discarded.
            this.Items.Clear();
            foreach (KnownColor knowncolor in Enum.GetValues(typeof(KnownColor))) {
                if (!(StringIsInArray(StrKnownColor, knowncolor.ToString()))) {
                    // Transparent gets past only when CanSelectTransparentColor is true; the next
                    // test drops any colour whose French name comes back empty.
                    if ((knowncolor.ToString() != "Transparent" || (knowncolor.ToString() == "Transparent" && this.CanSelectTransparentColor)))
                        if (GfxLib.Colors.Name.Get(CommonType.Language.Item.French, knowncolor.ToString().ToLower()) != "")
                            this.Items.Add(knowncolor);
                }
            }

            base.OnDropDown(e);
        }

        protected override void OnSelectedValueChanged(EventArgs e) {
            // Converts the picked KnownColor into Color; the Color setter explains why this does
            // not loop.
            if (this.SelectedIndex != -1) this.Color = Color.FromKnownColor((KnownColor)this.Items[this.SelectedIndex]);
            base.OnSelectedValueChanged(e);
        }

        /// <summary>
        /// Linear, case-sensitive scan for an exact match; returns false for an empty array.
        /// </summary>
        private bool StringIsInArray(String[] aStringArray, String aString) {
            Boolean isInArray = false;
            foreach (String str in aStringArray) {
                if (str == aString) {
                    isInArray = true;
                    break;
                }
            }
            return isInArray;
        }
    }
}
