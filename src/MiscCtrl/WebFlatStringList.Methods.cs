/*
 * Draws the list, handles mouse, wheel and keyboard input, and moves the selection and the scroll
 * position. The state lives in fields and properties of the main WebFlatStringList file:
 * SelectedIndex, FirstIndexVisible (the row drawn at the top), MouseIndex, ScrollMouseIndex and
 * the mouse-down snapshot. Input handlers change these values and then call Invalidate, and
 * OnPaint draws from whatever they hold at that moment. Style values come from
 * ItemLevelStyle[Level] when that entry exists and from ItemDefaultStyle otherwise. Row geometry
 * is always ItemsHeight pixels per row, counted from FirstIndexVisible.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drawing2D = System.Drawing.Drawing2D;

namespace MiscCtrl
{
    partial class WebFlatStringList
    {
        #region "Control Paint"

        /// <summary>
        /// Raises the Resize event
        /// Inherited from Control
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnResize(EventArgs e)
        {
            // The number of visible rows and whether the scroll bar appears both depend on Height,
            // so any resize needs a full repaint.
            base.OnResize(e);
            this.Invalidate();
        }

        /// <summary>
        /// Draw the Selection.
        /// </summary>
        /// <param name="g"></param>
        /// <param name="_Style"></param>
        /// <param name="_Color"></param>
        /// <param name="_Bound"></param>

        private void DrawSelection(Graphics g, Style _Style, Color _Color, Rectangle _Bound)
        {
            // Smoothing is turned off so the filled rectangles get hard pixel edges. It is set
            // back to HighQuality afterwards, which the rest of OnPaint expects. A style that
            // matches no case draws nothing, but the smoothing mode is still restored.
            g.SmoothingMode = Drawing2D.SmoothingMode.None;
            switch (_Style)
            {
                case Style.Full:
                    using (SolidBrush oBrush = new SolidBrush(_Color)) GfxLib.Draw.Rectangle(g, _Bound, oBrush, _Color, 0);
                    break;
                case Style.LeftLine:
                    // LeftLine fills only a strip SelectionLineWidth pixels wide at the left edge
                    // of the row.
                    using (SolidBrush oBrush = new SolidBrush(_Color)) GfxLib.Draw.Rectangle(g, new Rectangle(_Bound.X, _Bound.Y, SelectionLineWidth, _Bound.Height), oBrush, _Color, 0);
                    break;
                case Style.RightLine:
                    // RightLine puts the strip against the right edge. For a row 195 wide at X 0
                    // with a line width of 5, the strip starts at X 190.
                    using (SolidBrush oBrush = new SolidBrush(_Color)) GfxLib.Draw.Rectangle(g, new Rectangle(_Bound.X + _Bound.Width - SelectionLineWidth, _Bound.Y, SelectionLineWidth, _Bound.Height), oBrush, _Color, 0);
                    break;
            }
            g.SmoothingMode = Drawing2D.SmoothingMode.HighQuality;
        }

        /// <summary>
        /// Raises the Paint event
        /// Inherited from Control
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The quality settings are applied to every paint. Text drawing also receives the
            // TextRendering property separately.
            e.Graphics.CompositingQuality = Drawing2D.CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = Drawing2D.SmoothingMode.HighQuality;
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            e.Graphics.InterpolationMode = Drawing2D.InterpolationMode.HighQualityBicubic;
            // This is paired with ResumeLayout(true) at the end of the method, which runs whether
            // or not there are items.
            this.SuspendLayout();

            if (this.Items.Count > 0)
            {
                // This is the Y pixel of the row being drawn. It starts at 0 for the
                // FirstIndexVisible row and grows by ItemsHeight for each row.
                int i = 0;
                int fullheight = GetFullHeight();

                bool hasScrollBar = false;

                // The scroll bar is shown only when all rows together are taller than the control.
                // The same test is used by HasScrollBar.
                if (fullheight > this.Height)
                    hasScrollBar = true;

                // A negative top index is corrected here before it is used as the loop start.
                if (FirstIndexVisible < 0)
                    FirstIndexVisible = 0;

                //Dessin des items
                for (int iItems = FirstIndexVisible; iItems <= Items.Count - 1; iItems++)
                {
                    // The loop runs from the top row to the last item. Rows below the bottom edge
                    // are still drawn, and the control's surface clips them.
                    int iLevel = Items[iItems].Level;
                    //zone de dessin du fond de l'item i
                    Rectangle RctItem = new Rectangle(0, i, this.Width - 1 - (hasScrollBar ? ScrollBarWidth : 0), ItemsHeight);
                    //Name Indent Level
                    int iIndent = GetIndentLevel(iLevel);
                    // The content area starts at the row's cumulative indent. With the default
                    // indent of 20 per level, a level 1 item starts at X 40.
                    Rectangle RctItemContent = new Rectangle(iIndent, i, this.Width - 1 - (hasScrollBar ? ScrollBarWidth : 0) - iIndent, ItemsHeight);
                    //Fond de l'item

                    Color cBackColor = ItemDefaultStyle.BackColor;
                    // Every style lookup in this loop follows the same pattern: use the level's
                    // entry when Level is below ItemLevelStyle.Count, otherwise use
                    // ItemDefaultStyle.
                    if (iLevel < ItemLevelStyle.Count)
                        cBackColor = ItemLevelStyle[iLevel].BackColor;

                    e.Graphics.SmoothingMode = Drawing2D.SmoothingMode.None;
                    // The background fills the whole row width, ignoring indent, but stops short
                    // of the scroll bar when one is shown.
                    using (SolidBrush oBrush = new SolidBrush(cBackColor)) GfxLib.Draw.Rectangle(e.Graphics, RctItem, oBrush, cBackColor, 0);
                    e.Graphics.SmoothingMode = Drawing2D.SmoothingMode.HighQuality;
                    //Dessin de l'état survol
                    if (iItems == MouseIndex && IsSelectable(iItems) && OverStyle != Style.None)
                    {
                        Color cOverColor = ItemDefaultStyle.OverColor;
                        if (iLevel < ItemLevelStyle.Count)
                            cOverColor = ItemLevelStyle[iLevel].OverColor;

                        // Hover is drawn before selection, so when the pointer is over the
                        // selected row, the selection paint lies on top.
                        DrawSelection(e.Graphics, OverStyle, cOverColor, RctItem);
                    }

                    //Dessin de l'état de sélection
                    if (iItems == SelectedIndex && IsSelectable(iItems) && SelectionStyle != Style.None)
                    {
                        Color cSelectionColor = ItemDefaultStyle.SelectionColor;
                        if (iLevel < ItemLevelStyle.Count)
                            cSelectionColor = ItemLevelStyle[iLevel].SelectionColor;

                        DrawSelection(e.Graphics, SelectionStyle, cSelectionColor, RctItem);
                    }

                    //Dessin de l'image (si il y'a)
                    Size szImage = new Size(0, 0);
                    //Image
                    if (Items[iItems].Image != null)
                    {
                        szImage = ItemDefaultStyle.ImageSize;
                        if (iLevel < ItemLevelStyle.Count)
                            szImage = ItemLevelStyle[iLevel].ImageSize;

                        // The image is centred vertically in the row and stretched to ImageSize.
                        // With ItemsHeight 20 and a 24 pixel image, the offset is (20-24)/2 = -2,
                        // so it overflows by 2 pixels above and below.
                        Rectangle RctImage = new Rectangle(RctItemContent.X, RctItemContent.Y + (ItemsHeight - szImage.Height) / 2, szImage.Width, szImage.Height);
                        e.Graphics.DrawImage(Items[iItems].Image, RctImage);
                    }

                    //Zone de dessin du texte de l'item
                    int iTextLeftMargin = szImage.Width > 0  ? szImage.Width + this.ImageTextSpacing : 0;
                    // The text starts after the image plus ImageTextSpacing. With a 24 pixel image
                    // and a spacing of 5, it starts 29 pixels into the content area. With no
                    // image, it starts at the content area's left edge.
                    Rectangle RctItemString = new Rectangle(RctItemContent.X + iTextLeftMargin, RctItemContent.Y, RctItemContent.Width - iTextLeftMargin, RctItemContent.Height);

                    // The colour precedence is selected, then hovered, then normal. When the level
                    // has no style entry, ItemDefaultStyle.TextColor is used in all three states.
                    Color cStringColor = ItemDefaultStyle.TextColor;
                    if (iItems == SelectedIndex)
                    {
                        if (iLevel < ItemLevelStyle.Count)
                            cStringColor = ItemLevelStyle[iLevel].SelectedTextColor;
                    }
                    else if (iItems == MouseIndex)
                    {
                        if (iLevel < ItemLevelStyle.Count)
                            cStringColor = ItemLevelStyle[iLevel].OverTextColor;
                    }
                    else
                    {
                        if (iLevel < ItemLevelStyle.Count)
                            cStringColor = ItemLevelStyle[iLevel].TextColor;
                    }

                    // Fonts follow the same precedence as colours. A level with no style entry
                    // always gets ItemDefaultStyle.TextFont.
                    Font fStringFont = ItemDefaultStyle.TextFont;
                    if (iItems == SelectedIndex)
                    {
                        if (iLevel < ItemLevelStyle.Count)
                            fStringFont = ItemLevelStyle[iLevel].SelectedTextFont;
                    }
                    else if (iItems == MouseIndex)
                    {
                        if (iLevel < ItemLevelStyle.Count)
                            fStringFont = ItemLevelStyle[iLevel].OverTextFont;
                    }
                    else
                    {
                        if (iLevel < ItemLevelStyle.Count)
                            fStringFont = ItemLevelStyle[iLevel].TextFont;
                    }

                    // A fully transparent colour is passed with 0 next to it for the shadow
                    // arguments. The text is placed middle-left and cut with an ellipsis when it
                    // is too wide.
                    GfxLib.Draw.TextRectWithShadow(e.Graphics, Items[iItems].Text, fStringFont, cStringColor, Color.FromArgb(0, 0, 0, 0), 0, RctItemString, ContentAlignment.MiddleLeft, TextRendering, StringTrimming.EllipsisCharacter);

                    // Move to the next row position.
                    i += ItemsHeight;


                }

                //la barre de défilement
                if (hasScrollBar)
                {
                    e.Graphics.SmoothingMode = Drawing2D.SmoothingMode.None;
                    // The scroll track fills ScrollBarBound before the cursors are drawn on it.
                    using (SolidBrush oBrush = new SolidBrush(ScrollBarColor)) GfxLib.Draw.Rectangle(e.Graphics, ScrollBarBound, oBrush, ScrollBarColor, 0);

                    if (ScrollMouseIndex != -1)
                    {
                        // The hover cursor is placed at ScrollMouseIndex rows and is
                        // ScrollCursorHeight tall. With ScrollItemPixel 5 and ScrollMouseIndex 19,
                        // it starts at Y 95.
                        Rectangle RctScrollMouse = new Rectangle(ScrollBarBound.Left, (int)(ScrollMouseIndex * ScrollItemPixel), ScrollBarBound.Width, this.ScrollCursorHeight);
                        using (SolidBrush oBrush = new SolidBrush(this.ScrollBarOverCursorColor)) GfxLib.Draw.Rectangle(e.Graphics, RctScrollMouse, oBrush, ScrollBarOverCursorColor, 0);
                    }

                    // The thumb's position and length are in rows scaled by ScrollItemPixel. With
                    // Height 200 and 40 items, ScrollItemPixel is 5. With 10 visible lines and a
                    // top index of 12, the thumb spans Y 60 to 110.
                    Rectangle RctScroll = new Rectangle(ScrollBarBound.Left, (int)(FirstIndexVisible * ScrollItemPixel), this.ScrollBarBound.Width, (int)(GetTotalyVisibleLinesCount() * ScrollItemPixel));
                    using (SolidBrush oBrush = new SolidBrush(ScrollBarCursorColor)) GfxLib.Draw.Rectangle(e.Graphics, RctScroll, oBrush, ScrollBarCursorColor, 0);

                    e.Graphics.SmoothingMode = Drawing2D.SmoothingMode.HighQuality;
                }
            }

            this.ResumeLayout(true);

        }

        #endregion

        #region "Control Events"

        /// <summary>
        /// MouseWheel move Event Handler.
        /// </summary>
        /// <param name="sender">Who raised the event.</param>
        /// <param name="e">Mouse Event Args.</param>
        /// <remarks></remarks>
        private void OnMouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel acts only while MouseButtonState is None.
            if (MouseButtonState == MouseButtons.None)
            {
                switch (MouseWheelAction)
                {
                    case WheelAction.Selection:
                        // A positive Delta (wheel away from the user) moves the selection up one
                        // row, and a negative Delta moves it down.
                        this.MoveIndex(e.Delta > 0 ? -1 : 1);
                        break;
                    case WheelAction.Scroll:
                        // The list scrolls by one row, and the new top is clamped to the range 0
                        // to Count minus the visible lines. With 40 items and 10 visible lines,
                        // the top stops at 30.
                        int newIndex = FirstIndexVisible + (e.Delta > 0 ? -1 : 1);

                        if (newIndex < 0)
                            newIndex = 0;
                        else if (newIndex > Items.Count - this.GetTotalyVisibleLinesCount())
                            newIndex = Items.Count - this.GetTotalyVisibleLinesCount();

                        FirstIndexVisible = newIndex;

                        this.Invalidate();
                        break;
                }
            }
        }

        /// <summary>
        /// Raises the MouseDown event
        /// </summary>
        /// <param name="e">Provides data for the MouseDown event</param>
        /// <remarks></remarks>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // The press position and the top index at press time are kept so that OnMouseMove can
            // scroll by dragging relative to them.
            MouseDownPosition = new Point(e.X, e.Y);
            MouseDownFirstIndexVisible = FirstIndexVisible;

            // A press on the scroll bar gives MouseIndex -1, which reaches the scroll-bar branch;
            // a press on the selected item or an unselectable one changes nothing.
            if (IsSelectable(this.MouseIndex) || this.MouseIndex == -1)
            {
                if (this.MouseIndex != -1 && this.MouseIndex != this.SelectedIndex)
                    this.SelectedIndex = this.MouseIndex;
                else
                {
                    // A press on the scroll bar jumps the top to the row index that OnMouseMove
                    // last computed under the pointer.
                    if (HasScrollBar() && GfxLib.Misc.PointIsInRectangle(new Point(e.X, e.Y), ScrollBarBound))
                        this.FirstIndexVisible = this.ScrollMouseIndex;
                }
            }
        }

        /// <summary>
        /// Raises the MouseUp event
        /// </summary>
        /// <param name="e">Provides data for the MouseUp event</param>
        /// <remarks></remarks>
        protected override void OnMouseUp(MouseEventArgs e)
        {
        }

        /// <summary>
        /// Raises the MouseMove event
        /// </summary>
        /// <param name="e">Provides data for the MouseMove event</param>
        /// <remarks></remarks>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Records whether anything visible changed, so there is at most one Invalidate per
            // move.
            bool bRefresh = false;
            int iIndex = CheckIndex(IndexFromPixel(new Point(e.X, e.Y)));
            // MouseIndex follows the row under the pointer, even an unselectable one. When the
            // pointer leaves the rows, for example onto the scroll bar, it becomes -1, so a
            // press there scrolls instead of selecting the last hovered row.
            if (iIndex != -1 || iIndex != this.MouseIndex)
            {
                this.MouseIndex = iIndex;
                bRefresh = true;
            }

            // The scroll hover is cleared on every move and set again only while the pointer is
            // over the scroll bar.
            ScrollMouseIndex = -1;

            if (iIndex == -1 && HasScrollBar())
            {
                if (GfxLib.Misc.PointIsInRectangle(new Point(e.X, e.Y), ScrollBarBound))
                {
                    ScrollMouseIndex = 0;
                    // The cursor is centred on the pointer. With Y 120 and a cursor height of 50,
                    // dec is 95; divided by ScrollItemPixel 5 that gives index 19. The result is
                    // then clamped to the range 0 to Count minus the visible lines.
                    int dec = e.Y - ScrollCursorHeight / 2;

                    if (dec > 0)
                        ScrollMouseIndex = (int)(dec / ScrollItemPixel);

                    if (ScrollMouseIndex < 0)
                        ScrollMouseIndex = 0;
                    else if (ScrollMouseIndex > Items.Count - this.GetTotalyVisibleLinesCount())
                        ScrollMouseIndex = Items.Count - this.GetTotalyVisibleLinesCount();

                    // Moving over the bar with the left button held drags the thumb, because the
                    // top follows the computed index.
                    if (e.Button == MouseButtons.Left)
                        FirstIndexVisible = ScrollMouseIndex;

                    bRefresh = true;
                }
            }

            // Drag scrolling makes the content follow the pointer. The shift is the row index at
            // the press minus the row index now. For example, if the press was over index 15 with
            // top 10 and the pointer is now over index 13, the shift is 2 and the top becomes 12,
            // clamped like the wheel.
            if (ScrollMouseMoveWithLeftBtn && e.Button == MouseButtons.Left && GfxLib.Misc.PointIsInRectangle(new Point(e.X, e.Y), ItemsBound))
            {
                int iAdd = CheckIndex(IndexFromPixel(MouseDownPosition)) - iIndex;
                int iNewTop = MouseDownFirstIndexVisible + iAdd;
                if (iNewTop < 0)
                    iNewTop = 0;
                else if (iNewTop > Items.Count - this.GetTotalyVisibleLinesCount())
                    iNewTop = Items.Count - this.GetTotalyVisibleLinesCount();

                FirstIndexVisible = iNewTop;

                bRefresh = true;
            }

            if (bRefresh)
                this.Invalidate();
        }

        /// <summary>
        /// Raises the Enter event
        /// </summary>
        /// <param name="e">Provides data for the MouseEventArgs event</param>
        /// <remarks></remarks>
        protected override void OnMouseEnter(EventArgs e)
        {
            // Entering takes the focus, so wheel and key events reach this control without a
            // click.
            this.Focus();
            this.Invalidate();
        }

        /// <summary>
        /// Raises the Leave event
        /// </summary>
        /// <param name="e">Provides data for the MouseEventArgs event</param>
        /// <remarks></remarks>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving clears both hover markers so no hover highlight stays drawn.
            this.MouseIndex = -1;
            this.ScrollMouseIndex = -1;
            this.Invalidate();
        }

        /// <summary>
        /// Raises the MouseDoubleClick event
        /// Inherited from Control
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
        }

        /// <summary>
        /// Raises the Click event
        /// Inherited from Control
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
        }

        /// <summary>
        /// Arrow, page, Home and End keys are claimed as input keys. Without this, the form would
        /// use them for focus navigation and OnKeyDown would never see them.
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
            }
            return base.IsInputKey(keyData);
        }

        /// <summary>
        /// Raises the KeyDown event
        /// Inherited from Contol
        /// </summary>
        /// <param name="e"></param>
        /// <remarks></remarks>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Left and Right act the same as Up and Down. PageUp and PageDown move by the number
            // of fully visible lines. Home and End go to the first and last selectable rows.
            switch (e.KeyCode)
            {
                //Item précédent.
                case Keys.Left:
                    MoveIndex(-1);
                    this.Invalidate();
                    // SuppressKeyPress stops a KeyPress event from following the handled key.
                    e.SuppressKeyPress = true;
                    break;

                //Item suivant.
                case Keys.Right:
                    MoveIndex(1);
                    this.Invalidate();
                    e.SuppressKeyPress = true;
                    break;

                //Item précédent.
                case Keys.Up:
                    MoveIndex(-1);
                    this.Invalidate();
                    e.SuppressKeyPress = true;
                    break;

                //Item suivant.
                case Keys.Down:
                    MoveIndex(1);
                    this.Invalidate();
                    e.SuppressKeyPress = true;
                    break;

                //Page précédent.
                case Keys.PageUp:
                    MoveIndex(-GetTotalyVisibleLinesCount());
                    this.Invalidate();
                    e.SuppressKeyPress = true;
                    break;

                //Page suivant.
                case Keys.PageDown:
                    MoveIndex(GetTotalyVisibleLinesCount());
                    this.Invalidate();
                    e.SuppressKeyPress = true;
                    break;

                //Home
                case Keys.Home:
                    MoveToFirstSelectableIndex();
                    this.Invalidate();
                    e.SuppressKeyPress = true;
                    break;

                //End
                case Keys.End:
                    MoveToLastSelectableIndex();
                    this.Invalidate();
                    e.SuppressKeyPress = true;
                    break;
            }

            // The base KeyDown is raised after the move, so its handlers see the new selection.
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Updates the hover row for an outside point and, for the left button, selects it or
        /// scrolls like a press. Unlike OnMouseDown, it selects the row without checking
        /// IsSelectable.
        /// </summary>
        public void SelectFromPosition(MouseButtons _MouseButton, Point _MouseLocation)
        {
            int iIndex = CheckIndex(IndexFromPixel(_MouseLocation));

            if (iIndex != this.MouseIndex)
            {
                this.MouseIndex = iIndex;
                this.Invalidate();
            }

            if (_MouseButton == MouseButtons.Left)
            {
                if (this.MouseIndex != -1 && this.MouseIndex != this.SelectedIndex)
                    this.SelectedIndex = this.MouseIndex;
                else if (HasScrollBar() && GfxLib.Misc.PointIsInRectangle(_MouseLocation, ScrollBarBound))
                    this.FirstIndexVisible = this.ScrollMouseIndex;
            }
        }
        #endregion

        #region "Current Index Functions"

        /// <summary>
        /// Return the index if it exists, otherwise -1.
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private int CheckIndex(int _Index)
        {
            // Maps an index outside the item range to -1. With 5 items, 4 stays 4, while 5 and -1
            // both give -1.
            int iReturn = -1;

            if (_Index >= 0 && _Index <= Items.Count - 1)
                iReturn = _Index;

            return iReturn;
        }

        /// <summary>
        /// Return if the item at the index can be selected.
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool IsSelectable(int _Index)
        {
            // An index out of range is never selectable. Otherwise the level's Selectable flag is
            // used, falling back to ItemDefaultStyle.Selectable.
            bool bReturn = false;
            if (_Index >= 0 && _Index <= Items.Count - 1)
            {

                int iLevel = Items[_Index].Level;
                bReturn = ItemDefaultStyle.Selectable;

                if (iLevel < ItemLevelStyle.Count)
                    bReturn = ItemLevelStyle[iLevel].Selectable;
            } 
            return bReturn;
        }

        /// <summary>
        /// Return if the scroll bar is shown
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool HasScrollBar()
        {
            // Uses the same test as OnPaint. For example, 12 rows of 20 pixels (240) in a control
            // 200 tall shows the bar.
            bool bReturn = false;

            if (GetFullHeight() > this.Height)
                bReturn = true;

            return bReturn;
        }

        /// <summary>
        /// Retourne l'index d'un item en fonction de la position sur l'écran
        /// </summary>
        /// <param name="_Point"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private int IndexFromPixel(Point _Point)
        {
            // Points in the rightmost 5 pixels give -1 while the bar is shown. A point in the rows
            // gives Y divided by ItemsHeight plus the top index: Y 45 with height 20 and top 10
            // gives 12. Points below the last item give -1 through CheckIndex.
            int iReturn = -1;

            if (GfxLib.Misc.PointIsInRectangle(_Point, new Rectangle(0, 0, this.Width - (HasScrollBar() ? 5 : 0), this.Height)))
            {
                if (Items.Count > 0)
                {
                    iReturn = _Point.Y / ItemsHeight + FirstIndexVisible;
                }

                iReturn = CheckIndex(iReturn);
            }

            return iReturn;
        }

        /// <summary>
        /// Return the pixel x y of an Index.
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private Point PixelFromIndex(int _Index)
        {
            // The Y value is relative to the current top row, so rows scrolled above it give a
            // negative Y. An invalid index gives (0, 0).
            int iX = 0;
            int iY = 0;

            if (CheckIndex(_Index) != -1)
            {
                iY = ItemsHeight * _Index - ItemsHeight * FirstIndexVisible;

            }

            return new Point(iX, iY);
        }

        /// <summary>
        /// Get the ID of one item
        /// </summary>
        /// <param name="_Index">Index of the item to know the ID</param>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetIdFromIndex(int _Index)
        {
            // Returns -1 for an out-of-range index, including no selection.
            int iReturn = -1;

            if (_Index >= 0 && _Index < Items.Count)
                iReturn = Items[_Index].Id;

            return iReturn;
        }

        /// <summary>
        /// Index à partir de l'identifiant
        /// </summary>
        /// <param name="_Id"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int GetIndexFromId(int _Id)
        {
            // A linear search that returns the first item with this Id, so later items sharing the
            // Id are never found.
            int iReturn = -1;

            if (Items.Count > 0)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    if (Items[i].Id == _Id)
                    {
                        iReturn = i;
                        break;
                    }
                }
            }

            return iReturn;
        }

        /// <summary>
        /// Get the Name of one item
        /// </summary>
        /// <param name="_Index">Index of the item to know the Name</param>
        /// <returns></returns>
        /// <remarks></remarks>
        private string GetNameFromIndex(int _Index)
        {
            // Returns an empty string when the index is out of range, including no selection.
            string sReturn = "";
            if (_Index >= 0 && _Index < Items.Count)
                sReturn = Items[_Index].Name;

            return sReturn;
        }

        /// <summary>
        /// Index à partir du nom de l'item
        /// </summary>
        /// <param name="_Name"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public int GetIndexFromName(string _Name)
        {
            int iReturn = -1;

            if (Items.Count > 0)
            {
                for (int i = 0; i < Items.Count; i++)
                {
                    // Returns the first item whose Name matches. The string == comparison is
                    // ordinal and case-sensitive.
                    if (Items[i].Name == _Name)
                    {
                        iReturn = i;
                        break;
                    }
                }
            }

            return iReturn;
        }

        /// <summary>
        /// Set the text of an item from its name
        /// </summary>
        /// <param name="_Name"></param>
        /// <param name="_Value"></param>
        /// <remarks></remarks>
        public void SetText(string _Name, string _Value)
        {
            // The control repaints even when no item has this name.
            int iIndex = GetIndexFromName(_Name);
            if (iIndex != -1)
                Items[iIndex].Text = _Value;
            this.Invalidate();
        }

        /// <summary>
        /// This is the total height of all rows. It is what decides whether the scroll bar appears.
        /// </summary>
        public int GetFullHeight()
        {
            int iHeight = 0;
            if (Items.Count > 0)
                iHeight = Items.Count * ItemsHeight;

            return iHeight;
        }

        #endregion

        #region "Index Functions"

        /// <summary>
        /// Move the index by the values provided
        /// </summary>
        /// <param name="_Value"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private int MoveIndex(int _Value)
        {
            // Moves that would go past either end are sent to the first or last selectable row.
            // Otherwise the step is taken and then extended over unselectable rows in the
            // direction of travel. For example, from index 3 with a step of -1 where index 2 is
            // unselectable, the search lands on 1. Finally the top is shifted to keep the
            // selection in view.
            if (Items.Count >= 0)
            {
                if (SelectedIndex + _Value < 0)
                    MoveToFirstSelectableIndex();
                else if (SelectedIndex + _Value > Items.Count - 1)
                    MoveToLastSelectableIndex();
                else
                {
                    // Each assignment to SelectedIndex goes through its setter, so one move can
                    // raise the selection events more than once.
                    SelectedIndex += _Value;
                    if (_Value < 0)
                    {
                        if (!IsSelectable(this.SelectedIndex))
                            SelectedIndex = MoveToPriorSelectableIndex(SelectedIndex);

                        // Landing on index 0 hands over to MoveToFirstSelectableIndex, which also
                        // scrolls the top back to 0.
                        if (this.SelectedIndex == 0)
                            SelectedIndex = this.MoveToFirstSelectableIndex();
                    }
                    else
                    {
                        if (!IsSelectable(this.SelectedIndex))
                            SelectedIndex = MoveToNextSelectableIndex(SelectedIndex);

                        if (this.SelectedIndex == Items.Count - 1)
                            SelectedIndex = this.MoveToLastSelectableIndex();
                    }

                    // Keeps the selection inside the visible window. With top 10, 10 visible lines
                    // and a selection of 21, the top becomes 12.
                    if (HasScrollBar())
                    {
                        if (SelectedIndex < this.FirstIndexVisible)
                            this.FirstIndexVisible = SelectedIndex;
                        else if (this.SelectedIndex > this.FirstIndexVisible + this.GetTotalyVisibleLinesCount() - 1)
                            this.FirstIndexVisible = this.SelectedIndex - this.GetTotalyVisibleLinesCount() + 1;
                    }
                }
            }
            else
                SelectedIndex = -1;

            return SelectedIndex;
        }

        /// <summary>
        /// Walks backwards until it finds a selectable row or passes index 0. If none is found, the
        /// starting index is returned unchanged.
        /// </summary>
        private int MoveToPriorSelectableIndex(int _Index)
        {

            int iIndex = _Index;

            if (Items.Count >= 0)
            {
                while (!IsSelectable(iIndex) && !(iIndex < 0))
                {
                    iIndex -= 1;
                }

                if (!IsSelectable(iIndex))
                    iIndex = _Index;
            }

            return iIndex;
        }

        /// <summary>
        /// Walks forwards until it finds a selectable row or runs past the last item. If none is
        /// found, the starting index is returned unchanged.
        /// </summary>
        private int MoveToNextSelectableIndex(int _Index)
        {

            int iIndex = _Index;

            if (Items.Count >= 0)
            {
                while (IsSelectable(iIndex) == false && iIndex < Items.Count)
                {
                    iIndex += 1;
                }

                if (!IsSelectable(iIndex))
                    iIndex = _Index;
            }

            return iIndex;
        }

        #endregion

        #region "First Items Visible Functions"

        /// <summary>
        /// Starts at index 0, steps forward to the first selectable row, and always resets the top
        /// to 0.
        /// </summary>
        private int MoveToFirstSelectableIndex()
        {
            if (Items.Count >= 0)
            {
                SelectedIndex = 0;

                if (!IsSelectable(SelectedIndex))
                    SelectedIndex = MoveToNextSelectableIndex(SelectedIndex);

            }
            else
                SelectedIndex = -1;

            this.FirstIndexVisible = 0;

            return SelectedIndex;
        }


        /// <summary>
        /// Starts at the last index and steps back to a selectable row. When the bar is shown, the
        /// top goes to the last full page: 40 items with 10 visible lines gives 30.
        /// </summary>
        private int MoveToLastSelectableIndex()
        {
            if (Items.Count >= 0)
            {
                SelectedIndex = Items.Count - 1;

                if (!IsSelectable(SelectedIndex))
                    SelectedIndex = MoveToPriorSelectableIndex(SelectedIndex);
            }
            else
                SelectedIndex = -1;

            if (this.HasScrollBar())
            {
                this.FirstIndexVisible = Items.Count - this.GetTotalyVisibleLinesCount();
            }
            else
                this.FirstIndexVisible = 0;

            return SelectedIndex;
        }

        /// <summary>
        /// Return true if the provided index is visible and totaly resideof sight.
        /// </summary>
        /// <param name="_Index"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        private bool IsTotalyVisibleItemIndex(int _Index)
        {
            // A row counts as fully visible when both its top-left point and the point ItemsHeight
            // below it lie inside the control's rectangle.
            bool bReturn = false;
            Point ptIndex = PixelFromIndex(_Index);

            Rectangle RctMain = new Rectangle(0, 0, this.Width, this.Height);

            if (GfxLib.Misc.PointIsInRectangle(ptIndex, RctMain) && GfxLib.Misc.PointIsInRectangle(new Point(ptIndex.X, ptIndex.Y + this.ItemsHeight), RctMain))
                bReturn = true;

            return bReturn;
        }

        /// <summary>
        /// Return the Total Visible Count of items
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetTotalyVisibleLinesCount()
        {

            // Without a scroll bar every item counts as visible. With one, the count is the number
            // of whole rows that fit: 210 / 20 gives 10.
            int iReturn = 0;

            if (!HasScrollBar())
                iReturn = Items.Count;
            else
                iReturn = this.Height / this.ItemsHeight;

            return iReturn;
        }

        /// <summary>
        /// Retourne l'index du premier item totalement visible.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetFirstTotalyVisibleItemIndex()
        {
            // Returns the row under the top-left pixel, or -1 when there is none.
            return IndexFromPixel(new Point(0, 0));

        }

        /// <summary>
        /// Retourne l'index du dernier item totalement visible.
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        private int GetLastTotalyVisibleItemIndex()
        {
            return IndexFromPixel(new Point(this.Width - 1, this.Height - 1));
        }

        /// <summary>
        /// Met l'objet show à la position de l'index.
        /// Si cet item est déjà visible alors rien ne se passe.
        /// </summary>
        /// <param name="_Index"></param>
        /// <remarks></remarks>
        public void SetVisibleItem(int _Index)
        {

            // For -1 the top is reset to 0. PixelFromIndex(-1) then gives (0, 0), which is inside
            // the control, so nothing more changes.
            if (_Index == -1)
                FirstIndexVisible = 0;

            if (!IsTotalyVisibleItemIndex(_Index))
            {
                // Near the end of the list, the top is set so the last page stays full. For
                // example, 40 items with 10 visible gives a top of 30.
                if (_Index + GetTotalyVisibleLinesCount() > Count)
                    FirstIndexVisible = Count - GetTotalyVisibleLinesCount();
                else
                    FirstIndexVisible = _Index;
            }

            this.Invalidate();
        }

        #endregion

        #region "Indent"

        /// <summary>
        /// Sums the Indent of every level from 0 up to and including this one. With the default 20
        /// per level, level 2 gives 60. A level with no style entry gets no indent.
        /// </summary>
        private int GetIndentLevel(int _Level)
        {
            int iReturn = 0;

            if (_Level < ItemLevelStyle.Count)
            {
                for (int i = 0; i <= _Level; i++)
                    iReturn += ItemLevelStyle[i].Indent;
            }

            return iReturn;
        }
        #endregion

        #region "CRUD"


        public void Add(int _Id, int _Level, String _Name, String _Text)
        {
            // Adds an item without an image.
            this.Add(_Id, _Level, _Name, _Text, null);
        }

        public void Add(int _Id, int _Level, String _Name, String _Text, Bitmap _Image)
        {
            // The item is only appended to Items; no repaint is requested here.
            this.Items.Add(_Id, _Level, _Name, _Text, _Image);

        }


        public void Clear()
        {

            // The selection, hover and scroll indices are reset with the items, and the list is
            // repainted.
            Items.Clear();
            // The backing field is written directly, so clearing raises no selection events.
            _SelectedIndex = -1;
            MouseIndex = -1;
            FirstIndexVisible = 0;
            this.Invalidate();


        }


        public void Delete(int _Id)
        {
            int _Index = GetIndexFromId(_Id);
            // Removes only the first item with this Id.
            if (_Index > -1) Items.RemoveAt(_Index);
            this.Invalidate();
        }
        #endregion


        internal void OnDesignModeMouseDown(Point _MousePosition)
        {
            // Builds a single left-button click at the given point and feeds it through the normal
            // press handling, which uses the MouseIndex already stored.
            OnMouseDown(new MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, _MousePosition.X, _MousePosition.Y, 0));
        }
    }


}
