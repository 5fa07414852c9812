/*
 * Static helpers for a WinForms DataGridView. They read values from the current or selected row,
 * move to a row by its Id, translate the sort order into SQL, set which columns show and in what
 * order, and paint cell backgrounds from CellPainting handlers. No state is kept between calls,
 * and each method works only on the grid passed in. VisibleColumns hides every column first and
 * then reveals and orders the listed ones. The first and last visible column lookups read the
 * display order it sets. NoScrollResizeColumn counts only visible columns, so it gives the
 * intended width once visibility has been set.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GfxLib;
using CommonLib;

namespace DataBaseLib
{
	/// <summary>
	/// Holds static members only and is never instantiated by the code here.
	/// </summary>
	public class DataGrid
	{
		        /// <summary>
		        /// Reads a field from the binding's current row, not from SelectedRows. The grid
		        /// must be bound so that its current item is a DataRowView, such as a DataTable or
		        /// DataView; any other item makes the explicit cast throw InvalidCastException.
		        /// </summary>
		        public static object GetValue(System.Windows.Forms.DataGridView AGrid, string AField)
		        {
			            // The same DataSource and DataMember pair must be used that the grid was
			            // bound with, or a different CurrencyManager and current row are returned.
			            System.Windows.Forms.CurrencyManager lCm = (System.Windows.Forms.CurrencyManager)AGrid.BindingContext[AGrid.DataSource, AGrid.DataMember];
			            System.Data.DataRowView lDrv = (System.Data.DataRowView)lCm.Current;
			            return lDrv.Row[AField];
			        }
		
		        /// <summary>
		        /// Shorthand for the column named "Id".
		        /// </summary>
		        public static int GetSelectedRowId(System.Windows.Forms.DataGridView AGrid)
		        {
			            return GetSelectedRowId(AGrid, "Id");
			        }
		
		        /// <summary>
		        /// Returns -1 when no row is selected or the Id cell holds DBNull. Only the first
		        /// entry of SelectedRows is read. A cell holding null rather than DBNull passes the
		        /// check, and Convert.ToInt32 turns it into 0.
		        /// </summary>
		        public static int GetSelectedRowId(System.Windows.Forms.DataGridView _Grid, string _IdField)
		        {
			            int lReturnValue = -1;
			            if (_Grid.SelectedRows.Count > 0)
			                if (_Grid.SelectedRows[0].Cells[_IdField].Value != System.DBNull.Value) {
			                    lReturnValue = System.Convert.ToInt32(_Grid.SelectedRows[0].Cells[_IdField].Value);
			                }
			            return lReturnValue;
			        }
		
		        /// <summary>
		        /// Shorthand for the column named "Id".
		        /// </summary>
		        public static bool MoveToIndex(System.Windows.Forms.DataGridView AGrid, int AId)
		        {
			            return MoveToIndex(AGrid, "Id", AId);
			        }
		
		        /// <summary>
		        /// Makes the row whose Id cell equals AId current and returns true. If no row
		        /// matches, row 0 becomes current and false is returned. On an empty grid nothing
		        /// changes and false is returned.
		        /// </summary>
		        public static bool MoveToIndex(System.Windows.Forms.DataGridView AGrid, string AIdFieldName, int AId)
		        {
			            bool lReturnValue = false;
			            int i = -1;
			
			            // The loop stops at the last row index without comparing that row, because
			            // the || short-circuits. The check after the loop covers it. Example with
			            // Ids 5, 7, 9 and AId 9: i runs 0, 1, 2 and stops on the bound, and then
			            // the test after the loop matches row 2.
			            do {
			                i += 1;
			            } while (!((i >= AGrid.Rows.Count - 1) || (System.Convert.ToInt32(AGrid.Rows[i].Cells[AIdFieldName].Value) == AId)));
			
			            // With zero rows the loop ends at i = 0 and Rows.Count - 1 = -1, so this
			            // guard skips all cell access. The else below belongs to the inner if, so
			            // it runs only when rows exist but none matched.
			            if (!(i > AGrid.Rows.Count - 1))
			                if (System.Convert.ToInt32(AGrid.Rows[i].Cells[AIdFieldName].Value) == AId) {
			                    // The cell is taken from the first column scrolled into view, so
			                    // the current cell change does not scroll the grid sideways.
			                    AGrid.CurrentCell = AGrid.Rows[i].Cells[AGrid.FirstDisplayedScrollingColumnIndex];
			                    lReturnValue = true;
			                } else {
			                    AGrid.CurrentCell = AGrid.Rows[0].Cells[AGrid.FirstDisplayedScrollingColumnIndex];
			                }
			            return lReturnValue;
			        }
		
		        /// <summary>
		        /// The leading space lets the result go straight after a column name in an ORDER BY
		        /// clause. With no sort glyph the result is empty, leaving the database default
		        /// order.
		        /// </summary>
		        public static string GetSortOrderSqlExpression(System.Windows.Forms.DataGridView AGrid)
		        {
			            if (AGrid.SortOrder == System.Windows.Forms.SortOrder.Ascending) {
			                return " ASC";
			            } else if (AGrid.SortOrder == System.Windows.Forms.SortOrder.Descending) {
			                return " DESC";
			            } else {
			                return "";
			            }
			        }
		
		        /// <summary>
		        /// Defaults to Programmatic mode.
		        /// </summary>
		        public static void DisableColumnSort(System.Windows.Forms.DataGridView aGrid)
		        {
			            DisableColumnSort(aGrid, true);
			        }
		
		        /// <summary>
		        /// Both modes stop sorting when a header is clicked. Programmatic leaves the column
		        /// open to sorting from code, and NotSortable does not.
		        /// </summary>
		        public static void DisableColumnSort(System.Windows.Forms.DataGridView aGrid, bool aProgrammatic)
		        {
			            foreach (System.Windows.Forms.DataGridViewColumn lItem in aGrid.Columns) {
			                if (aProgrammatic)
			                    lItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic; else
			                    lItem.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			            }
			        }
		
		        public static void AllHeaderCellTextAlignment(System.Windows.Forms.DataGridView AGrid, System.Windows.Forms.DataGridViewContentAlignment AAlignment)
		        {
			            foreach (System.Windows.Forms.DataGridViewColumn lItem in AGrid.Columns) {
			                lItem.HeaderCell.Style.Alignment = AAlignment;
			            }
			        }
		
		        public static void AllHeaderCellTextFont(System.Windows.Forms.DataGridView _Grid, System.Drawing.Font _Font)
		        {
			            foreach (System.Windows.Forms.DataGridViewColumn lItem in _Grid.Columns) {
			                lItem.HeaderCell.Style.Font = _Font;
			            }
			        }
		
		        /// <summary>
		        /// Makes every column visible and does not change display order or widths.
		        /// </summary>
		        public static void ShowAllColumns(System.Windows.Forms.DataGridView AGrid)
		        {
			            foreach (System.Windows.Forms.DataGridViewColumn lItem in AGrid.Columns) {
			                if (!lItem.Visible) {
			                    lItem.Visible = true;
			                }
			            }
			        }
		
		        /// <summary>
		        /// Does nothing for a null grid or a grid with no columns. Before hiding, it
		        /// scrolls horizontally to the column shown leftmost, that is the column with
		        /// DisplayIndex 0, so the scroll position starts from the left when columns are
		        /// shown again.
		        /// </summary>
		        public static void HideAllColumns(System.Windows.Forms.DataGridView AGrid)
		        {
			            if (AGrid != null) {
			                if (AGrid.Columns.Count > 0) {
			                    // Stays 0 if no column reports DisplayIndex 0.
			                    int lFirstVisible = 0;
			                    foreach (System.Windows.Forms.DataGridViewColumn lColumnItem in AGrid.Columns) {
			                        if (lColumnItem.DisplayIndex == 0) {
			                            lFirstVisible = lColumnItem.Index;
			                            break;
			                        }
			                    }
			                    // Frozen or hidden columns cannot be used as the first scrolling
			                    // column, so the scroll is skipped for them.
			                    if (!AGrid.Columns[lFirstVisible].Frozen && AGrid.Columns[lFirstVisible].Visible) AGrid.FirstDisplayedScrollingColumnIndex = lFirstVisible;
			                    // Every column is hidden after the scroll, because the scroll
			                    // target must still be visible when
			                    // FirstDisplayedScrollingColumnIndex is set.
			                    foreach (System.Windows.Forms.DataGridViewColumn lColumnItem in AGrid.Columns) {
			                        lColumnItem.Visible = false;
			                    }
			                }
			            }
			        }
		
		        /// <summary>
		        /// Passes false, so the column headers are restyled as well.
		        /// </summary>
		        public static void ColumnsFont(System.Windows.Forms.DataGridView aGrid, System.Drawing.Font aFont)
		        {
			            ColumnsFont(aGrid, aFont, false);
			        }
		
		        /// <summary>
		        /// aFont is applied only to cell text. Unless aRowsOnly is true, the headers get a
		        /// fixed height of 24 and a bold Arial 9 font, whatever aFont is.
		        /// </summary>
		        public static void ColumnsFont(System.Windows.Forms.DataGridView aGrid, System.Drawing.Font aFont, bool aRowsOnly)
		        {
			            foreach (System.Windows.Forms.DataGridViewColumn lItem in aGrid.Columns) {
			                lItem.DefaultCellStyle.Font = aFont;
			            }
			            if (!aRowsOnly) {
			                // Resizing is disabled before the height is set, so the fixed height
			                // is not recomputed automatically.
			                aGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			                aGrid.ColumnHeadersHeight = 24;
			                aGrid.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 9, System.Drawing.FontStyle.Bold);
			            }
			        }
		
		        /// <summary>
		        /// Sets header height and font together. Automatic header sizing is turned off
		        /// first so that aHeight is kept.
		        /// </summary>
		        public static void HeadersColumnsFont(System.Windows.Forms.DataGridView aGrid, System.Drawing.Font aFont, int aHeight)
		        {
			            aGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			            aGrid.ColumnHeadersHeight = aHeight;
			            aGrid.ColumnHeadersDefaultCellStyle.Font = aFont;
			        }
		
		        /// <summary>
		        /// Each visible column adds an entry of the form "DisplayIndex=ColumnIndex", with
		        /// DisplayIndex zero-padded so that the text sort follows the numbers, and the first
		        /// entry after sorting is read. The result stays -1 when no column is
		        /// visible or the value read is not numeric.
		        /// </summary>
		        public static int GetFirstVisibleColumnIndex(System.Windows.Forms.DataGridView _Grid)
		        {
			            int lReturnValue = -1;
			            StringsList lSl = new StringsList();
			            for (int f = 0; f <= _Grid.Columns.Count - 1; f++) {
			                if (_Grid.Columns[f].Visible) lSl.Lines.Add(_Grid.Columns[f].DisplayIndex.ToString("D5") + "=" + f.ToString());
			            }
			            if (lSl.Lines.Count > 0) {
			                lSl.Sort();
			                string lReturnInfo = lSl.GetValue(0);
			                if (Strings.IsNumeric(lReturnInfo)) lReturnValue = Convert.ToInt32(lReturnInfo);
			            }
			            lSl.Dispose();
			            return lReturnValue;
			        }
		
		        /// <summary>
		        /// Works like GetFirstVisibleColumnIndex but reads the last sorted entry, which is
		        /// the visible column farthest right in display order. It returns -1 under the same
		        /// conditions.
		        /// </summary>
		        public static int GetLastVisibleColumnIndex(System.Windows.Forms.DataGridView _Grid)
		        {
			            int lReturnValue = -1;
			            StringsList lSl = new StringsList();
			            for (int f = 0; f <= _Grid.Columns.Count - 1; f++) {
			                // The D5 padding keeps the text sort in numeric order. For example,
			                // "00002" sorts before "00010", whereas "2" would sort after "10".
			                if (_Grid.Columns[f].Visible) lSl.Lines.Add(_Grid.Columns[f].DisplayIndex.ToString("D5") + "=" + f.ToString());
			            }
			            if (lSl.Lines.Count > 0) {
			                lSl.Sort();
			                string lReturnInfo = lSl.GetValue(lSl.Lines.Count - 1);
			                if (Strings.IsNumeric(lReturnInfo)) lReturnValue = Convert.ToInt32(lReturnInfo);
			            }
			            lSl.Dispose();
			            return lReturnValue;
			        }
		
		        /// <summary>
		        /// Each entry names a column and may add "%Header%" text and a ":Width" suffix.
		        /// Listed columns are shown in array order from the left, and every unlisted column
		        /// stays hidden. Names the grid does not contain are skipped without using a
		        /// display slot.
		        /// </summary>
		        public static void VisibleColumns(System.Windows.Forms.DataGridView AGrid, string[] AColumnsName)
		        {
			            try {
			                HideAllColumns(AGrid);
			                int i = 0;
			                if (AGrid.Columns.Count > 0) {
			                    string fld;
			                    string lColumnHeaderText;
			                    string lColumnName;
			                    int lColumnWidth;
			                    foreach (string lString in AColumnsName) {
			                        fld = lString;
			                        lColumnHeaderText = "";
			                        // The header text between the '%' marks is taken out, and the
			                        // whole "%text%" part is removed from the entry before the
			                        // name and width are parsed.
			                        if (fld.IndexOf("%") > -1) {
			                            lColumnHeaderText = Strings.GetStringBetween(fld, "%");
			                            fld = fld.Replace("%" + lColumnHeaderText + "%", "");
			                        }
			                        lColumnName = fld;
			                        lColumnWidth = -1;
			                        // The ':' is turned into '=' so the NameValue helpers can
			                        // split the entry. For example, "Name:120" is read as the pair
			                        // "Name=120", giving column "Name" and width 120.
			                        if (fld.IndexOf(":") > -1) {
			                            lColumnName = Strings.NameValue.GetName(fld.Replace(":", "="));
			                            lColumnWidth = Convert.ToInt32(Strings.NameValue.GetValue(fld.Replace(":", "=")));
			                        }
			                        if (AGrid.Columns.Contains(lColumnName)) {
			                            AGrid.Columns[lColumnName].Visible = true;
			                            // i grows only when a column is found, so the display
			                            // indexes stay contiguous: 0, 1, 2 and so on.
			                            AGrid.Columns[lColumnName].DisplayIndex = i;
			                            if (lColumnWidth != -1) AGrid.Columns[lColumnName].Width = lColumnWidth;
			                            if (lColumnHeaderText != "") AGrid.Columns[lColumnName].HeaderText = lColumnHeaderText;
			                            i += 1;
			                        }
			                    }
			                }
			            } catch (System.Exception ex) {
			                System.Windows.Forms.MessageBox.Show(ex.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
			            }
			        }
		
		        /// <summary>
		        /// Widens or narrows one column so that the visible columns fill the grid's display
		        /// area. It does nothing while the grid is hidden or has no columns.
		        /// </summary>
		        public static void NoScrollResizeColumn(System.Windows.Forms.DataGridView _Grid, string _ColumnResizeName)
		        {
			            if (_Grid.Visible) {
			                // Starting the sum at 1 and adding 1 back below cancel out. For
			                // example, with a display width of 500 and other columns of 100 and
			                // 150: the sum is 251, the width is 500 - 251 + 1 = 250, and it
			                // becomes 248 when the border is FixedSingle.
			                int lSumWidth = 1;
			                if (_Grid.Columns.Count > 0) {
			                    foreach (System.Windows.Forms.DataGridViewColumn lItem in _Grid.Columns) {
			                        if (lItem.Name != _ColumnResizeName && lItem.Visible) {
			                            lSumWidth += lItem.Width;
			                        }
			                    }
			                    _Grid.Columns[_ColumnResizeName].Width = _Grid.DisplayRectangle.Width - lSumWidth + 1;
			                    // A FixedSingle border takes two more pixels from the display
			                    // area, so the column is narrowed to match.
			                    if (_Grid.BorderStyle == System.Windows.Forms.BorderStyle.FixedSingle) _Grid.Columns[_ColumnResizeName].Width = _Grid.Columns[_ColumnResizeName].Width - 2;
			                }
			            }
			        }
		
		        /// <summary>
		        /// Fills a cell with two stacked vertical gradients: the top half runs from
		        /// aTopColor1 to aTopColor2, and the bottom half from aBottomColor1 to
		        /// aBottomColor2. Grid lines are then drawn on the right and bottom edges. It
		        /// paints no cell content and never sets e.Handled, so both are left to the
		        /// CellPainting handler.
		        /// </summary>
		        public static void DrawGradientBackGroundCell(System.Windows.Forms.DataGridView aGrid, System.Windows.Forms.DataGridViewCellPaintingEventArgs e, System.Drawing.Color aTopColor1, System.Drawing.Color aTopColor2, System.Drawing.Color aBottomColor1, System.Drawing.Color aBottomColor2)
		        {
			
			            // When cell borders are drawn, the last pixel column is left free for the
			            // grid line. Without borders, the width is extended by one pixel.
			            Rectangle lRectTop = new Rectangle(e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - (aGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : -1), e.CellBounds.Height / 2);
			            int lLeft = e.CellBounds.Left;
			            int lTop = e.CellBounds.Top + e.CellBounds.Height / 2;
			            int lWidth = e.CellBounds.Width - (aGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : -1);
			            int lHeight = e.CellBounds.Height / 2;
			            int lBorder = aGrid.CellBorderStyle == System.Windows.Forms.DataGridViewCellBorderStyle.None ? 0 : 1;
			            // The bottom half loses one pixel row when borders are drawn. For example,
			            // a cell 20 high fills rows 0 to 9 on top and 10 to 18 below, and the grid
			            // line lands on row 19.
			            Rectangle lRectBottom = new Rectangle(lLeft, lTop, lWidth, lHeight - lBorder);
			
			            using (LinearGradientBrush lBrush = new LinearGradientBrush(lRectTop, aTopColor1, aTopColor2, LinearGradientMode.Vertical)) e.Graphics.FillRectangle(lBrush, lRectTop);
			            using (LinearGradientBrush lBrush = new LinearGradientBrush(lRectBottom, aBottomColor1, aBottomColor2, LinearGradientMode.Vertical)) e.Graphics.FillRectangle(lBrush, lRectBottom);
			
			            // The grid lines are redrawn by hand because the fills above cover the
			            // cell area.
			            if (aGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None) {
			                using (Pen lPen = new Pen(aGrid.GridColor)) {
			                    e.Graphics.DrawLine(lPen, new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height));
			                    e.Graphics.DrawLine(lPen, new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height - 1), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height - 1));
			                }
			            }
			        }
		
		        /// <summary>
		        /// Paints a vertical gradient derived from the cell's back color, or from its
		        /// selection color when the row is the first selected row and AShowSelection is
		        /// true. With AOnlySelection true, only that selected row gets a gradient, and
		        /// other rows get a solid fill.
		        /// </summary>
		        public static void DrawGradientBackGroundCell(System.Windows.Forms.DataGridView AGrid, System.Windows.Forms.DataGridViewCellPaintingEventArgs e, bool AShowSelection, bool AOnlySelection)
		        {
			            Color lBackColor = e.CellStyle.BackColor;
			            // Set only while AShowSelection is true. So with AShowSelection false and
			            // AOnlySelection true, every cell falls back to the solid fill.
			            bool lSelected = false;
			            if (AGrid.SelectedRows.Count > 0 && AShowSelection) {
			                if (e.RowIndex == AGrid.SelectedRows[0].Index) {
			                    lBackColor = e.CellStyle.SelectionBackColor;
			                    lSelected = true;
			                }
			            }
			
			            int lLeft = e.CellBounds.Left;
			            int lTop = e.CellBounds.Top;
			            int lWidth = e.CellBounds.Width - (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : -1);
			            int lHeight = e.CellBounds.Height;
			            int lBorder = AGrid.CellBorderStyle == System.Windows.Forms.DataGridViewCellBorderStyle.None ? 0 : 1;
			            Rectangle lRectBack = new Rectangle(lLeft, lTop, lWidth, lHeight - lBorder);
			
			            // The brush rectangle starts one pixel above the cell and is two pixels
			            // taller than the filled area, so the gradient's end colors fall just
			            // outside what is painted.
			            Rectangle lRect = new Rectangle(e.CellBounds.Left, e.CellBounds.Top - 1, e.CellBounds.Width - (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : -1), e.CellBounds.Height + 2);
			            if (!AOnlySelection || lSelected && AOnlySelection)
			                using (LinearGradientBrush lBrush = new LinearGradientBrush(lRect, Misc.ChangeContrastColor(lBackColor, 30), Misc.ChangeContrastColor(lBackColor, -50), LinearGradientMode.Vertical)) e.Graphics.FillRectangle(lBrush, lRectBack); else
			                using (SolidBrush lBrush = new SolidBrush(lBackColor)) e.Graphics.FillRectangle(lBrush, lRectBack);
			
			            if (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None) {
			                using (Pen lPen = new Pen(AGrid.GridColor)) {
			                    e.Graphics.DrawLine(lPen, new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height));
			                    e.Graphics.DrawLine(lPen, new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height - 1), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height - 1));
			                }
			            }
			        }
		
		        /// <summary>
		        /// Solid fill with the cell's back color, or its selection back color when
		        /// AShowSelection is set and the row is the first selected row. Grid lines are
		        /// drawn afterwards when borders are on.
		        /// </summary>
		        public static void DrawBackGroundCell(System.Windows.Forms.DataGridView AGrid, System.Windows.Forms.DataGridViewCellPaintingEventArgs e, bool AShowSelection)
		        {
			            Color lBackColor = e.CellStyle.BackColor;
			            if (AGrid.SelectedRows.Count > 0 && AShowSelection) {
			                if (e.RowIndex == AGrid.SelectedRows[0].Index) {
			                    lBackColor = e.CellStyle.SelectionBackColor;
			                }
			            }
			            // Width and height are reduced by one when borders are drawn, leaving the
			            // right and bottom pixel lines for the grid lines below.
			            e.Graphics.FillRectangle(new SolidBrush(lBackColor), e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : 0), e.CellBounds.Height - (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : 0));
			            if (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None) {
			                e.Graphics.DrawLine(new Pen(AGrid.GridColor), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height));
			                e.Graphics.DrawLine(new Pen(AGrid.GridColor), new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height - 1), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height - 1));
			            }
			        }
		
		        /// <summary>
		        /// Same as DrawBackGroundCell but with caller-given colors, and the selection check
		        /// is always applied.
		        /// </summary>
		        public static void DrawCustomBackGroundCell(System.Windows.Forms.DataGridView AGrid, System.Windows.Forms.DataGridViewCellPaintingEventArgs e, System.Drawing.Color ABackColor, System.Drawing.Color ASelectedColor)
		        {
			            Color lBackColor = ABackColor;
			            if (AGrid.SelectedRows.Count > 0) {
			                if (e.RowIndex == AGrid.SelectedRows[0].Index) {
			                    lBackColor = ASelectedColor;
			                }
			            }
			            e.Graphics.FillRectangle(new SolidBrush(lBackColor), e.CellBounds.Left, e.CellBounds.Top, e.CellBounds.Width - (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : 0), e.CellBounds.Height - (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None ? 1 : 0));
			            if (AGrid.CellBorderStyle != System.Windows.Forms.DataGridViewCellBorderStyle.None) {
			                e.Graphics.DrawLine(new Pen(AGrid.GridColor), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height));
			                e.Graphics.DrawLine(new Pen(AGrid.GridColor), new Point(e.CellBounds.Left, e.CellBounds.Top + e.CellBounds.Height - 1), new Point(e.CellBounds.Left + e.CellBounds.Width - 1, e.CellBounds.Top + e.CellBounds.Height - 1));
			            }
			        }
		
		        /// <summary>
		        /// Makes the cell under a right-click current, so code that reads the current row
		        /// sees the row the user clicked. Clicks on a column header or empty area have
		        /// RowIndex -1 and are ignored. A click on the row header gives a negative
		        /// ColumnIndex, so the row's first cell is used.
		        /// </summary>
		        public static void SelectRightClick(System.Windows.Forms.DataGridView AGrid, System.Windows.Forms.MouseEventArgs e)
		        {
			            if (e.Button == System.Windows.Forms.MouseButtons.Right) {
			                System.Windows.Forms.DataGridView.HitTestInfo lHitTestInfo = AGrid.HitTest(e.X, e.Y);
			                if (lHitTestInfo.RowIndex > -1)
			                    if (lHitTestInfo.ColumnIndex < 0) AGrid.CurrentCell = AGrid.Rows[lHitTestInfo.RowIndex].Cells[0]; else AGrid.CurrentCell = AGrid.Rows[lHitTestInfo.RowIndex].Cells[lHitTestInfo.ColumnIndex];
			            }
			        }
		}
}
