/*
 * Groups appearance settings that show up as expandable sub-properties of controls: border sides,
 * a gradient fill, visibility and enabled state, and per-side shadows. Each nested class is a
 * plain holder whose properties only read and write a backing field with a default, so changing a
 * default means changing the field initializer. Only GradientBackground does any work. Its Paint
 * method enlarges the target rectangle by Margin, maps the local Mode to a GDI+ linear gradient
 * direction and fills the area, adding a blend for the centered modes.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing;

namespace Ctrls
{
	/// <summary>
	/// Ensemble des propriétés utilisables
	/// qui ne sont pas native à Microsoft
	/// </summary>
	public class Properties
	{
		/// <summary>
		/// Holds no state; the nested classes are used on their own, without an instance of
		/// Properties.
		/// </summary>
		public Properties()
		{
		}

		#region Border
		/// <summary>
		/// Serializable with an ExpandableObjectConverter, so a property grid shows a Border
		/// property as a node holding its twelve fields. Each side has its own visibility, colour
		/// and width, which start as hidden, gray and 1.
		/// </summary>
		[Serializable()]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class Border
		{
			[Description("Bord gauche")]
			private bool _LeftVisible = false;
			public bool LeftVisible
			{
				get
				{
					return _LeftVisible;
				}
				set
				{
					_LeftVisible = value;
				}
			}
			
			[Description("Bord haut")]
			private bool _TopVisible = false;
			public bool TopVisible
			{
				get
				{
					return _TopVisible;
				}
				set
				{
					_TopVisible = value;
				}
			}
			
			[Description("Bord droit")]
			private bool _RightVisible = false;
			public bool RightVisible
			{
				get
				{
					return _RightVisible;
				}
				set
				{
					_RightVisible = value;
				}
			}
			
			[Description("Bord bas")]
			private bool _BottomVisible = false;
			public bool BottomVisible
			{
				get
				{
					return _BottomVisible;
				}
				set
				{
					_BottomVisible = value;
				}
			}
			
			[Description("Couleur du bord gauche")]
			private Color _LeftColor = Color.Gray;
			public Color LeftColor
			{
				get
				{
					return _LeftColor;
				}
				set
				{
					_LeftColor = value;
				}
			}
			
			[Description("Couleur du bord haut")]
			private Color _TopColor = Color.Gray;
			public Color TopColor
			{
				get
				{
					return _TopColor;
				}
				set
				{
					_TopColor = value;
				}
			}
			
			[Description("Couleur du bord droit")]
			private Color _RightColor = Color.Gray;
			public Color RightColor
			{
				get
				{
					return _RightColor;
				}
				set
				{
					_RightColor = value;
				}
			}
			
			[Description("Couleur du bord bas")]
			private Color _BottomColor = Color.Gray;
			public Color BottomColor
			{
				get
				{
					return _BottomColor;
				}
				set
				{
					_BottomColor = value;
				}
			}

			/// <summary>
			/// Widths are plain ints stored as given, with no range check, so zero or negative
			/// values are kept.
			/// </summary>
			[Description("Epaisseur du bord gauche")]
			private int _LeftWidth = 1;
			public int LeftWidth
			{
				get
				{
					return _LeftWidth;
				}
				set
				{
					_LeftWidth = value;
				}
			}
			
			[Description("Epaisseur du bord haut")]
			private int _TopWidth = 1;
			public int TopWidth
			{
				get
				{
					return _TopWidth;
				}
				set
				{
					_TopWidth = value;
				}
			}
			
			[Description("Epaisseur du bord droit")]
			private int _RightWidth = 1;
			public int RightWidth
			{
				get
				{
					return _RightWidth;
				}
				set
				{
					_RightWidth = value;
				}
			}
			
			[Description("Epaisseur du bord bas")]
			private int _BottomWidth = 1;
			public int BottomWidth
			{
				get
				{
					return _BottomWidth;
				}
				set
				{
					_BottomWidth = value;
				}
			}
		}
		#endregion
		
		#region GradientBackground
		/// <summary>
		/// Holds the colours, direction and margin that Paint uses. Enabled is stored here, but
		/// Paint does not read it, so the caller decides whether to paint.
		/// </summary>
		[Serializable()]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class GradientBackground
		{
			[Description("Actif")]
			private bool _Enabled = false;
			public bool Enabled
			{
				get
				{
					return _Enabled;
				}
				set
				{
					_Enabled = value;
				}
			}

			[Description("Couleur 1")]
			private Color _Color1 = Color.Blue;
			public Color Color1
			{
				get
				{
					return _Color1;
				}
				set
				{
					_Color1 = value;
				}
			}

			[Description("Couleur 2")]
			private Color _Color2 = Color.White;
			public Color Color2
			{
				get
				{
					return _Color2;
				}
				set
				{
					_Color2 = value;
				}
			}

			[Description("Mode")]
			private Mode _GradientMode = Mode.Horizontal;
			public Mode GradientMode
			{
				get
				{
					return _GradientMode;
				}
				set
				{
					_GradientMode = value;
				}
			}
			
			/// <summary>
			/// Added to ARect field by field rather than used as a rectangle. The default (-1, -1,
			/// 2, 2) grows the painted area by one pixel on each side, so ARect (10, 20, 100, 50)
			/// becomes (9, 19, 102, 52).
			/// </summary>
			[Description("Marge pour le dessin")]
			private Rectangle _Margin = new Rectangle(-1, -1, 2, 2);
			public Rectangle Margin
			{
				get
				{
					return _Margin;
				}
				set
				{
					_Margin = value;
				}
			}

			/// <summary>
			/// Peint le dégradé dans ARect élargi de Margin, de Color1 vers Color2 selon le mode ; les
			/// modes centrés placent Color2 au milieu et Color1 sur les bords.
			/// </summary>
			public void Paint(Graphics g, Rectangle ARect)
			{
				// Margin's Width and Height are added to the size, not treated as a right or
				// bottom edge, so a margin of (2, 2, -4, -4) shrinks the area by two pixels on
				// every side.
				Rectangle _Rect = new Rectangle(ARect.X + Margin.X, ARect.Y + Margin.Y, ARect.Width + Margin.Width, ARect.Height + Margin.Height);
				// Nothing is painted when the adjusted area is empty or inverted, for example a
				// Margin.Width of -100 on an ARect 100 pixels wide.
				if (_Rect.Width <= 0 || _Rect.Height <= 0) return;
				// Horizontal and CenterHorizontal both keep this default; the centered variant
				// differs only by the blend set below.
				System.Drawing.Drawing2D.LinearGradientMode _Mode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
				// CenterVertical shares the vertical direction with Vertical for the same reason.
				if (GradientMode == Mode.Vertical || GradientMode == Mode.CenterVertical) _Mode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
				else if (GradientMode == Mode.ForwardDiagonal) _Mode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
				else if (GradientMode == Mode.BackwardDiagonal) _Mode = System.Drawing.Drawing2D.LinearGradientMode.BackwardDiagonal;
				// The brush is disposed when the using block ends, so each call creates and
				// releases its own brush.
				using (System.Drawing.Drawing2D.LinearGradientBrush _Brush = new System.Drawing.Drawing2D.LinearGradientBrush(_Rect, Color1, Color2, _Mode))
				{
					// A blend factor gives the share of Color2. Here it is 0 at positions 0 and 1
					// and 1 at position 0.5, with linear steps in between, so a point a quarter of
					// the way across is half Color1 and half Color2.
					if (GradientMode == Mode.CenterHorizontal || GradientMode == Mode.CenterVertical)
						_Brush.Blend = new System.Drawing.Drawing2D.Blend { Factors = new float[] { 0f, 1f, 0f }, Positions = new float[] { 0f, 0.5f, 1f } };
					// Fills the adjusted rectangle, not ARect, so the default margin paints one
					// pixel outside the rectangle the caller passed.
					g.FillRectangle(_Brush, _Rect);
				}
			}

			/// <summary>
			/// Values 0 to 5 are the only ones Paint distinguishes; any other number falls through
			/// to the horizontal direction with no blend.
			/// </summary>
			public enum Mode
			{
				Horizontal = 0,
				Vertical = 1,
				CenterHorizontal = 2,
				CenterVertical = 3,
				ForwardDiagonal = 4,
				BackwardDiagonal = 5
			}
		}
		#endregion
		
		#region ControlState
		/// <summary>
		/// Both flags default to true, so a new instance describes a shown, usable control.
		/// </summary>
		[Serializable()]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class ControlState
		{
			[Description("Visibilité")]
			private bool _Visible = true;
			public bool Visible
			{
				get
				{
					return _Visible;
				}
				set
				{
					_Visible = value;
				}
			}

			[Description("Activité")]
			private bool _Enabled = true;
			public bool Enabled
			{
				get
				{
					return _Enabled;
				}
				set
				{
					_Enabled = value;
				}
			}
		}
		#endregion

		#region Shadow
		/// <summary>
		/// Each side has a visibility flag, an int intensity, and bitmaps for its edge and its two
		/// corners. With four sides this gives eight corner slots, so each corner of the control
		/// has two bitmaps, one for each adjoining side.
		/// </summary>
		[Serializable()]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public class Shadow
		{
			[Description("Ombre du gauche")]
			private bool _LeftVisible = false;
			public bool LeftVisible
			{
				get
				{
					return _LeftVisible;
				}
				set
				{
					_LeftVisible = value;
				}
			}
			
			/// <summary>
			/// Intensities start at 0 and are stored without a range check.
			/// </summary>
			[Description("Intensité de l'ombre de gauche")]
			private int _LeftIntensity = 0;
			public int LeftIntensity
			{
				get
				{
					return _LeftIntensity;
				}
				set
				{
					_LeftIntensity = value;
				}
			}
			
			/// <summary>
			/// Bitmaps default to null and are held by reference; assigning a new one neither
			/// copies it nor disposes the previous image.
			/// </summary>
			[Description("Image de l'ombre de gauche")]
			private Bitmap _LeftImage = null;
			public Bitmap LeftImage
			{
				get
				{
					return _LeftImage;
				}
				set
				{
					_LeftImage = value;
				}
			}
			
			[Description("Image de l'ombre de gauche en haut")]
			private Bitmap _LeftTopImage = null;
			public Bitmap LeftTopImage
			{
				get
				{
					return _LeftTopImage;
				}
				set
				{
					_LeftTopImage = value;
				}
			}
			
			[Description("Image de l'ombre de gauche en bas")]
			private Bitmap _LeftBottomImage = null;
			public Bitmap LeftBottomImage
			{
				get
				{
					return _LeftBottomImage;
				}
				set
				{
					_LeftBottomImage = value;
				}
			}
			
			[Description("Ombre du haut")]
			private bool _TopVisible = false;
			public bool TopVisible
			{
				get
				{
					return _TopVisible;
				}
				set
				{
					_TopVisible = value;
				}
			}
			
			[Description("Intensité de l'ombre du haut")]
			private int _TopIntensity = 0;
			public int TopIntensity
			{
				get
				{
					return _TopIntensity;
				}
				set
				{
					_TopIntensity = value;
				}
			}
			
			[Description("Image de l'ombre du haut")]
			private Bitmap _TopImage = null;
			public Bitmap TopImage
			{
				get
				{
					return _TopImage;
				}
				set
				{
					_TopImage = value;
				}
			}
			
			[Description("Image de l'ombre du haut à gauche")]
			private Bitmap _TopLeftImage = null;
			public Bitmap TopLeftImage
			{
				get
				{
					return _TopLeftImage;
				}
				set
				{
					_TopLeftImage = value;
				}
			}
			
			[Description("Image de l'ombre du haut à droite")]
			private Bitmap _TopRightImage = null;
			public Bitmap TopRightImage
			{
				get
				{
					return _TopRightImage;
				}
				set
				{
					_TopRightImage = value;
				}
			}
			
			[Description("Ombre du droite")]
			private bool _RightVisible = false;
			public bool RightVisible
			{
				get
				{
					return _RightVisible;
				}
				set
				{
					_RightVisible = value;
				}
			}
			
			[Description("Intensité de l'ombre de droite")]
			private int _RightIntensity = 0;
			public int RightIntensity
			{
				get
				{
					return _RightIntensity;
				}
				set
				{
					_RightIntensity = value;
				}
			}
			
			[Description("Image de l'ombre de droite")]
			private Bitmap _RightImage = null;
			public Bitmap RightImage
			{
				get
				{
					return _RightImage;
				}
				set
				{
					_RightImage = value;
				}
			}
			
			[Description("Image de l'ombre de droite en haut")]
			private Bitmap _RightTopImage = null;
			public Bitmap RightTopImage
			{
				get
				{
					return _RightTopImage;
				}
				set
				{
					_RightTopImage = value;
				}
			}
			
			[Description("Image de l'ombre de droite en bas")]
			private Bitmap _RightBottomImage = null;
			public Bitmap RightBottomImage
			{
				get
				{
					return _RightBottomImage;
				}
				set
				{
					_RightBottomImage = value;
				}
			}
			
			/// <summary>
			/// Bottom is the only side whose shadow is visible by default; the other three sides
			/// start hidden.
			/// </summary>
			[Description("Ombre du bas")]
			private bool _BottomVisible = true;
			public bool BottomVisible
			{
				get
				{
					return _BottomVisible;
				}
				set
				{
					_BottomVisible = value;
				}
			}
			
			[Description("Intensité de l'ombre du bas")]
			private int _BottomIntensity = 0;
			public int BottomIntensity
			{
				get
				{
					return _BottomIntensity;
				}
				set
				{
					_BottomIntensity = value;
				}
			}
			
			[Description("Image de l'ombre du bas")]
			private Bitmap _BottomImage = null;
			public Bitmap BottomImage
			{
				get
				{
					return _BottomImage;
				}
				set
				{
					_BottomImage = value;
				}
			}
			
			[Description("Image de l'ombre du haut à gauche")]
			private Bitmap _BottomLeftImage = null;
			public Bitmap BottomLeftImage
			{
				get
				{
					return _BottomLeftImage;
				}
				set
				{
					_BottomLeftImage = value;
				}
			}
			
			[Description("Image de l'ombre du haut à droite")]
			private Bitmap _BottomRightImage = null;
			public Bitmap BottomRightImage
			{
				get
				{
					return _BottomRightImage;
				}
				set
				{
					_BottomRightImage = value;
				}
			}
		}
		#endregion
	}
}
