/*
 * Gives a combo box owner-drawn rows that can show an image beside their text, and placeholder
 * text when no item is drawn. ModComboBoxItem pairs a text with an index into the ImageList, where
 * -1 means no image. OnDrawItem runs only when DrawMode is set to an owner-draw mode; for each row
 * it fills the background, draws the image if there is one, then draws the text to the right of
 * it. ReadOnly only changes the colours used for drawing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace MiscCtrl
{
	/// <summary>
	/// Description résumée de ModComboBoxItem.
	/// </summary>
	public class ModComboBoxItem
	{
		private string _text;
		private int _imageIndex;

		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}

		public int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			set
			{
				_imageIndex = value;
			}
		}

		/// <summary>
		/// Chains to an empty text with image index -1, so a new item has no image.
		/// </summary>
		public ModComboBoxItem() : this("")
		{
		}

		public ModComboBoxItem(string text) : this(text, -1)
		{
		}

		public ModComboBoxItem(string text, int imageIndex)
		{
			_text = text;
			_imageIndex = imageIndex;
		}

		/// <summary>
		/// Returns the text, so drawing falls back to the same text for code that only calls
		/// ToString.
		/// </summary>
		public override string ToString()
		{
			return _text;
		}
	}
	/// <summary>
	/// Description résumée de ModComboBox.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.ComboBox))]
	public class ModComboBox : System.Windows.Forms.ComboBox
	{
		[System.ComponentModel.Description("Lien avec un controle ImageList")]
		private ImageList imageList;
		public ImageList ImageList
		{
			get
			{
				return imageList;
			}
			set
			{
				imageList = value;
			}
		}
		[System.ComponentModel.Description("Lecture seule")]
		private bool _ReadOnly = false;
		/// <summary>
		/// Only read by OnDrawItem, where it swaps the colours; nothing here blocks the user from
		/// changing the selection.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return _ReadOnly;
			}
			set
			{
				_ReadOnly = value;
			}
		}
		[System.ComponentModel.Description("Texte si aucune sélection")]
		private string _NoSelectionText = "Sélectionnez ...";
		public string NoSelectionText
		{
			get
			{
				return _NoSelectionText;
			}
			set
			{
				_NoSelectionText = value;
			}
		}
		[System.ComponentModel.Description("Couleur du texte si aucune sélection")]
		private Color _NoSelectionTextColor = Color.FromArgb(80, 0, 0, 0);
		public Color NoSelectionTextColor
		{
			get
			{
				return _NoSelectionTextColor;
			}
			set
			{
				_NoSelectionTextColor = value;
			}
		}

		public ModComboBox() : base()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			// An index of -1 means there is no item to draw, such as the edit portion with nothing
			// selected; the else branch draws NoSelectionText instead.
			if(e.Index != -1)
			{
				Color _backColor = this.BackColor;

				Color _textColor = Color.Black;
		
				// Highlight colours apply only to list rows, not to the edit portion, because that
				// part carries the ComboBoxEdit flag.
				if((e.State & DrawItemState.Selected) != 0 && (e.State & DrawItemState.ComboBoxEdit) == 0)
				{
					_backColor = SystemColors.Highlight;
					_textColor = SystemColors.HighlightText;
				}

				// En lecture seule, pas de surbrillance : le texte garde sa couleur normale.
				if (ReadOnly)
				{
					_backColor = Color.WhiteSmoke;
					_textColor = Color.Black;
				}

				using (SolidBrush _brush = new SolidBrush(_backColor)) e.Graphics.FillRectangle(_brush, e.Bounds);

				Image lImage = null;
				Rectangle lImageRect;
				// The exact type must match, so a subclass of ModComboBoxItem gets no image and is
				// drawn through ToString.
				if (Items[e.Index].GetType() == System.Type.GetType("MiscCtrl.ModComboBoxItem"))
				{
					if (((ModComboBoxItem)Items[e.Index]).ImageIndex != -1)
					{
						lImage = ImageList.Images[((ModComboBoxItem)Items[e.Index]).ImageIndex];
						// The image is drawn as a square with sides equal to the row height, 2
						// pixels in from the left edge.
						lImageRect = new Rectangle(e.Bounds.Left + 2, e.Bounds.Top, e.Bounds.Height, e.Bounds.Height);
						e.Graphics.DrawImage(lImage, lImageRect);
					}
				}
		
				Rectangle _bound = e.Bounds;
				if (lImage != null)
				{
					// The offset uses the image's own pixel width; a 16-pixel image with
					// Bounds.Left 0 starts the text at 18.
					_bound = new Rectangle(e.Bounds.Left + lImage.Width + 2, e.Bounds.Top, e.Bounds.Width, e.Bounds.Height);
				}

				string _text = "";
				if (Items[e.Index].GetType() == System.Type.GetType("MiscCtrl.ModComboBoxItem"))
					_text = ((ModComboBoxItem)Items[e.Index]).Text;
				else
					_text = Items[e.Index].ToString();

				// Only a size of exactly 8 is raised to 8.5. The shadow colour has zero alpha and
				// a zero offset, so no shadow is visible.
				using (Font _font = new Font(e.Font.Name, e.Font.Size + (e.Font.Size == 8 ? 0.5f : 0), e.Font.Style))
				GfxLib.Draw.TextRectWithShadow(e.Graphics,
					_text,
					_font,
					_textColor, Color.FromArgb(0, 0, 0, 0), 0,
					_bound,
					ContentAlignment.TopLeft,
					System.Drawing.Text.TextRenderingHint.ClearTypeGridFit,
					StringTrimming.EllipsisCharacter);
			}
			else
			{
				using (SolidBrush _brush = new SolidBrush(this.BackColor)) e.Graphics.FillRectangle(_brush, e.Bounds);

				using (Font _font = new Font(e.Font.Name, e.Font.Size + (e.Font.Size == 8 ? 0.5f : 0), FontStyle.Regular))
				GfxLib.Draw.TextRectWithShadow(e.Graphics,
					NoSelectionText,
					_font,
					NoSelectionTextColor, Color.FromArgb(0, 0, 0, 0), 0,
					e.Bounds,
					ContentAlignment.TopLeft,
					System.Drawing.Text.TextRenderingHint.ClearTypeGridFit,
					StringTrimming.EllipsisCharacter);
			}
		}
	}
}
