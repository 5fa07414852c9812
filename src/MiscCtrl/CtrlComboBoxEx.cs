/*
 * Draws combo box entries as an optional ImageList image followed by text, and accepts both plain
 * strings and ComboBoxExItem entries. OnDrawItem turns a string into a text-only item and casts
 * anything else to ComboBoxExItem. On any exception it falls back to drawing the item's ToString
 * or, for the closed box, the control's Text. Custom drawing happens only while DrawMode stays
 * OwnerDrawVariable.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MiscCtrl {
    internal class ComboBoxEx : ComboBox {
        /// <summary>
        /// When null, an item whose ImageIndex is not -1 throws in imageList.Draw and is drawn by
        /// the catch block as plain text.
        /// </summary>
        private ImageList imageList;

        public ImageList ImageList  {
            get { return imageList; }
            set { imageList = value; }
        }

        public ComboBoxEx()
            : base() {
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void OnDrawItem(DrawItemEventArgs ea) {
            if (this.DrawMode == DrawMode.OwnerDrawVariable) {
                ea.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                ea.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                ea.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                Rectangle rect = new Rectangle(ea.Bounds.Left, ea.Bounds.Top, ea.Bounds.Width, ea.Bounds.Height);
                // ea.BackColor already reflects selection, so this fill paints the highlight for
                // selected rows and erases the previous contents.
                using (SolidBrush brush = new SolidBrush(ea.BackColor)) ea.Graphics.FillRectangle(brush, rect);
                using (Pen pen = new Pen(ea.BackColor)) ea.Graphics.DrawRectangle(pen, rect);

                ComboBoxExItem item = new ComboBoxExItem("", -1);
                // Sans ImageList, les éléments sont dessinés en texte seul, sans place pour l'image.
                Size imageSize = imageList != null ? imageList.ImageSize : Size.Empty;
                Rectangle bounds = ea.Bounds;
                // Centres the image vertically: a 20 px row with 16 px images gives margin 2; with
                // no ImageList the height is 0, so a 20 px row gives 10, and text is drawn at that
                // offset too.
                int margin = (ea.Bounds.Height - imageSize.Height) / 2;
                try {
                    // For the closed box ea.Index is -1, Items[-1] throws, and the catch block
                    // draws the control's Text instead.
                    if (this.Items[ea.Index].GetType() == Type.GetType("System.String"))
                        item.Text = this.Items[ea.Index].ToString();
                    else item = (ComboBoxExItem)this.Items[ea.Index];

                    if (item.ImageIndex != -1) {
                        imageList.Draw(ea.Graphics, bounds.Left + 3, bounds.Top + margin, item.ImageIndex);
                        // The image sits at left + 3, and text starts at left + image width + 5,
                        // so a 16 px image puts the text at left + 21.
                        ea.Graphics.DrawString(item.Text, GfxLib.Text.AdjustToNormalFontSize(ea.Graphics, ea.Font), new SolidBrush(ea.ForeColor), bounds.Left + imageSize.Width + 5, bounds.Top + margin);
                    }
                    else {
                        ea.Graphics.DrawString(item.Text, GfxLib.Text.AdjustToNormalFontSize(ea.Graphics, ea.Font), new SolidBrush(ea.ForeColor), bounds.Left, bounds.Top + margin);
                    }
                }
                catch {
                    if (ea.Index != -1)
                        ea.Graphics.DrawString(this.Items[ea.Index].ToString(), GfxLib.Text.AdjustToNormalFontSize(ea.Graphics, ea.Font), new SolidBrush(ea.ForeColor), bounds.Left, bounds.Top + margin);
                    else
                        ea.Graphics.DrawString(this.Text, GfxLib.Text.AdjustToNormalFontSize(ea.Graphics, ea.Font), new SolidBrush(ea.ForeColor), bounds.Left, bounds.Top + margin);
                }
            }

            base.OnDrawItem(ea);
        }

    }

    /// <summary>
    /// Entry with display text and an ImageList index, where -1 means no image; ToString returns
    /// the text, so the control's own string for the item is that text.
    /// </summary>
    internal class ComboBoxExItem {
        private string _text;
        private int _imageIndex;
        public string Text {
            get {
                return _text;
            }
            set {
                _text = value;
            }
        }
        public int ImageIndex {
            get {
                return _imageIndex;
            }
            set {
                _imageIndex = value;
            }
        }
        public ComboBoxExItem()
            : this("") {
        }
        public ComboBoxExItem(string text)
            : this(text, -1) {
        }
        public ComboBoxExItem(string text, int imageIndex) {
            _text = text;
            _imageIndex = imageIndex;
        }
        public override string ToString() {

            return _text;
        }
    }
}
