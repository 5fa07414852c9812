/*
 * Maps a DataGridView cell alignment onto the matching System.Drawing ContentAlignment, so a
 * cell's alignment can be passed to drawing code that expects ContentAlignment.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using GfxLib;

namespace CustomGrid
{
	public static class Tools
	{
		/// <summary>
		/// Converti l'alignement des données d'une cellule
		/// </summary>
		public static ContentAlignment DataGridViewContentAlignmentToContentAlignment(DataGridViewContentAlignment aAlignment)
		{
			// MiddleLeft is the fallback for any value the switch does not match, such as
			// DataGridViewContentAlignment.NotSet, so the method always returns a valid
			// ContentAlignment.
			ContentAlignment Result = ContentAlignment.MiddleLeft;
			switch (aAlignment)
			{
				case DataGridViewContentAlignment.BottomCenter:
					Result = ContentAlignment.BottomCenter;
					break;
				case DataGridViewContentAlignment.BottomLeft:
					Result = ContentAlignment.BottomLeft;
					break;
				case DataGridViewContentAlignment.BottomRight:
					Result = ContentAlignment.BottomRight;
					break;
				case DataGridViewContentAlignment.MiddleCenter:
					Result = ContentAlignment.MiddleCenter;
					break;
				case DataGridViewContentAlignment.MiddleLeft:
					Result = ContentAlignment.MiddleLeft;
					break;
				case DataGridViewContentAlignment.MiddleRight:
					Result = ContentAlignment.MiddleRight;
					break;
				case DataGridViewContentAlignment.TopCenter:
					Result = ContentAlignment.TopCenter;
					break;
				case DataGridViewContentAlignment.TopLeft:
					Result = ContentAlignment.TopLeft;
					break;
				case DataGridViewContentAlignment.TopRight:
					Result = ContentAlignment.TopRight;
					break;
			}
			return Result;
		}
	}
}
