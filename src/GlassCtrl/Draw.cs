/*
 * Paints a glass-style button face with GDI+. The layers go down in a fixed order, each over the
 * last: background colour, a body of two gradient halves, an outer and inner frame, an optional
 * hover glow, the image, then the main text and subtext. TState, TDefaultRendering and
 * TOverRendering choose which layers appear and how their colours are changed, and AEnabled
 * switches colours to the greyscale or faded forms. The two VistaGlass overloads run the same
 * steps; one draws into a new Bitmap it returns, the other into a Graphics the caller supplies.
 * The glow's horizontal centre comes from the shared static MouseXPos, so it must be set before a
 * hover render.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using GfxLib;

namespace GlassCtrl
{
	/// <summary>
	/// Holds the shared pointer position and the two VistaGlass overloads, which repeat the same
	/// layout and painting code line for line.
	/// </summary>
	public class Draw
	{
		/// <summary>
		/// Read by the glow code in both overloads as the horizontal centre of the glow ellipse, in
		/// the control's own coordinates; -1 until it is assigned.
		/// </summary>
		public static int MouseXPos = -1;
		public static int MouseYPos = -1;
		/// <summary>
		/// Returns a new Bitmap of ASize with the whole face painted on it; the caller owns and
		/// must dispose it. Layout happens in stages: text and image sizes give a content box,
		/// AAlignment places that box, and ATextImageRelation places the image and text inside it.
		/// </summary>
		public static Image VistaGlass(SizeF ASize, String AText, Font AFont, 
			Color ATextShadowColor, int ATextShadowDepth, Image AImage, bool AEnabled, 
			bool aTopRound, bool aBottomRound, int ACornerAngle, int ABorderOuterWidth, 
			int ABorderInnerWidth, int AImage2TextSpacing, int ABorderMargin, 
			Color ABackColor, Color AForeColor, Color AGlowColor, Color ATopColor1, 
			Color ATopColor2, Color ABottomColor1, Color ABottomColor2, Color ABorderOuterColor1, 
			Color ABorderOuterColor2, Color ABorderInnerColor1, Color ABorderInnerColor2, 
			TState AState, 
			TextImageRelation ATextImageRelation, TAlignment AAlignment, TOrientation AOrientation,
			String ASubText, Font ASubTextFont, Color ASubTextColor, 
			int AText2SubTextSpacing, Color ASubTextShadowColor, int ASubTextShadowDepth, 
			TDefaultRendering ADefaultRendering, TOverRendering AOverRendering, 
			CompositingQuality ACompositingQuality, SmoothingMode ASmoothingMode, TextRenderingHint ATextRendering,
			int AAlpha, bool ATextBlink, BlinkState ATextBlinkState, bool AImageBlink, BlinkState AImageBlinkState)	
		{			
			// Width and height are truncated, so a 100.7 x 30.9 size gives a 100 x 30 bitmap; a
			// width or height that truncates to 0 makes the Bitmap constructor throw.
			Bitmap bitmap = new Bitmap((int)ASize.Width, (int)ASize.Height);
			Graphics graphics = Graphics.FromImage(bitmap);
			// Define Miscellaneous variables
			LinearGradientMode LGMode = LinearGradientMode.Vertical;
			// Quality settings are applied before any drawing so the background and body use them
			// too.
			graphics.CompositingQuality = ACompositingQuality;
			graphics.SmoothingMode = ASmoothingMode;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			// Fill all ctrl's background
			graphics.FillRectangle(new SolidBrush(ABackColor), new Rectangle(0, 0, (int)ASize.Width, (int)ASize.Height));
		  // Render Default body
			if(((ADefaultRendering == TDefaultRendering.DrawAll) || 
				((AState == TState.Over) && ((AOverRendering == TOverRendering.DrawAll) || 
				(AOverRendering == TOverRendering.DrawAllWithGlow))) || 
				(AState == TState.Press))) 
			{
				// The locals start as the parameters, but the greyscale and contrast branches
				// below rebuild them from the parameters again, so those branches replace any
				// alpha change made in the hover block.
				Color LFillColorTop1 = ATopColor1;
				Color LFillColorTop2 = ATopColor2;
				Color LFillColorBottom1 = ABottomColor1;
				Color LFillColorBottom2 = ABottomColor2;

				// Overwrite alpha channel of original colors if necessary
				int a1 = AAlpha;
				int a2 = AAlpha;
				int a3 = AAlpha;
				int a4 = AAlpha;
				// Hovering with DrawAll or DrawAllWithGlow gives the fill colours AAlpha, bounded by
				// their own alpha.
				if((AState == TState.Over) && 
					((AOverRendering == TOverRendering.DrawAll) || (AOverRendering == TOverRendering.DrawAllWithGlow)) 
					&& (AAlpha > -1)) 
				{
					if(a1 < 0) a1 = 0;
					if(a2 < 0) a2 = 0;
					if(a3 < 0) a3 = 0;
					if(a4 < 0) a4 = 0;
					// Example: AAlpha 200 with ATopColor1.A 128 gives 128; AAlpha 60 gives 60, and
					// the RGB of the colour stays the same.
					if(a1 > ATopColor1.A) a1 = ATopColor1.A;
					if(a2 > ATopColor2.A) a2 = ATopColor2.A;
					if(a3 > ABottomColor1.A) a3 = ABottomColor1.A;
					if(a4 > ABottomColor2.A) a4 = ABottomColor2.A;
					LFillColorTop1 = Color.FromArgb(a1, ATopColor1);
					LFillColorTop2 = Color.FromArgb(a2, ATopColor2);
					LFillColorBottom1 = Color.FromArgb(a3, ABottomColor1);
					LFillColorBottom2 = Color.FromArgb(a4, ABottomColor2);
				}				
				// Disabled is checked first, so a disabled control never gets the hover alpha or
				// the pressed change to the top colours.
				if(AEnabled == false)
				{
					LFillColorTop1 = Misc.GetGrayScaleColor(ATopColor1, 0);
					LFillColorTop2 = Misc.GetGrayScaleColor(ATopColor2, 0);
					LFillColorBottom1 = Misc.GetGrayScaleColor(ABottomColor1, 0);
					LFillColorBottom2 = Misc.GetGrayScaleColor(ABottomColor2, 0);
				}
				else if((AState != TState.Over))
				{
					{
						// Pressed: the top is darkened and the zeroed ABorderInnerWidth reaches the
						// frame code below.
						//
						if(AState == TState.Press)
						{
							// ABorderInnerWidth is a value parameter, so zeroing it only affects
							// this call; it makes the later inner-frame block skip the inner
							// rectangle.
							ABorderInnerWidth = 0;
							LFillColorTop1 = Misc.ChangeContrastColor(ATopColor1, -10);
							LFillColorTop2 = Misc.ChangeContrastColor(ATopColor2, -10);
						}
					}
				}
				// The halves overlap by two pixels so no seam shows. Example for height 25: 12.5
				// rounds to even as 12, TopRect covers rows 0 to 12 (height 13), and BottomRect
				// starts at 11 with height 14, ending at 25. Height 21 gives 10.5, which rounds to
				// 10.
				int Border = System.Convert.ToInt32(ASize.Height / 2f);
				Rectangle TopRect = new Rectangle(0, 0, (int)ASize.Width, Border+1);
				Rectangle BottomRect = new Rectangle(0, Border - 1, (int)ASize.Width, (int)ASize.Height - Border + 1);				
				// In vertical orientation the split runs left and right instead, with the same
				// two-pixel overlap, and the gradients run horizontally.
				if(AOrientation == TOrientation.Vertical) 
				{
					Border = System.Convert.ToInt32(ASize.Width / 2f);
					LGMode = LinearGradientMode.Horizontal;
					TopRect = new Rectangle(0, 0, Border + 1, (int)ASize.Height);
					BottomRect = new Rectangle(Border - 1, 0, (int)ASize.Width - Border + 1, (int)ASize.Height);
				}
				// When the half is not rounded, the literal 0 is passed and converted to the
				// TPosition member with value 0.
				GfxLib.Draw.FillRoundRectangle(
					graphics, TopRect, ACornerAngle, 
					new LinearGradientBrush(TopRect, 
					LFillColorTop1, LFillColorTop2, LGMode),
					aTopRound == true ? TPosition.Top : 0
					);
				GfxLib.Draw.FillRoundRectangle(
					graphics, BottomRect, ACornerAngle, 
					new LinearGradientBrush(BottomRect, 
					LFillColorBottom1, LFillColorBottom2, LGMode),
					aBottomRound == true ? TPosition.Bottom : 0
					);
			}		
			// The frame is drawn under the same conditions as the body, and also when
			// ADefaultRendering is BorderImageText; ImageText leaves only image and text on the
			// background.
			if(((ADefaultRendering == TDefaultRendering.DrawAll) || 
				(ADefaultRendering == TDefaultRendering.BorderImageText) ||
				((AState == TState.Over) && 
				((AOverRendering == TOverRendering.DrawAll) ||	
				(AOverRendering == TOverRendering.DrawAllWithGlow))) ||
				(AState == TState.Press)))
			{		
				// Maps the two rounding flags to one frame position: both true gives All, only top
				// gives Top, only bottom gives Bottom, neither gives None.
				TPosition Pos = TPosition.All;
				if(aTopRound && !aBottomRound) 
					Pos = TPosition.Top;
				if(!aTopRound && aBottomRound) 
					Pos = TPosition.Bottom;
				if(!aTopRound && !aBottomRound) 
					Pos = TPosition.None;
				// Define Colors
				Color LBorderOuterColor1 = ABorderOuterColor1;
				Color LBorderOuterColor2 = ABorderOuterColor2;
				Color LBorderInnerColor1 = ABorderInnerColor1;
				Color LBorderInnerColor2 = ABorderInnerColor2;
				
				// Overwrite alpha channel of original colors if necessary
				int a1 = AAlpha;
				int a2 = AAlpha;
				int a3 = AAlpha;
				int a4 = AAlpha;
				// As with the body, hovering with DrawAll or DrawAllWithGlow gives the border colours
				// AAlpha.
				if((AState == TState.Over) && 
					((AOverRendering == TOverRendering.DrawAll) || 
					(AOverRendering == TOverRendering.DrawAllWithGlow)) && 
					(AAlpha > -1)) 
				{
					if(a1 < 0) a1 = 0;
					if(a2 < 0) a2 = 0;
					if(a3 < 0) a3 = 0;
					if(a4 < 0) a4 = 0;
					if(a1 > ABorderOuterColor1.A) a1 = ABorderOuterColor1.A;
					if(a2 > ABorderOuterColor2.A) a2 = ABorderOuterColor2.A;
					if(a3 > ABorderInnerColor1.A) a3 = ABorderInnerColor1.A;
					if(a4 > ABorderInnerColor2.A) a4 = ABorderInnerColor2.A;
					LBorderOuterColor1 = Color.FromArgb(a1, ABorderOuterColor1);
					LBorderOuterColor2 = Color.FromArgb(a2, ABorderOuterColor2);
					LBorderInnerColor1 = Color.FromArgb(a3, ABorderInnerColor1);
					LBorderInnerColor2 = Color.FromArgb(a4, ABorderInnerColor2);
				}
				// Reset to Vertical because the body block may have set Horizontal for vertical
				// orientation; the frame gradient does not follow orientation.
				LGMode = LinearGradientMode.Vertical;
				if(AEnabled == false)
				{
					LBorderOuterColor1 = Misc.GetGrayScaleColor(ABorderOuterColor1, 0);
					LBorderOuterColor2 = Misc.GetGrayScaleColor(ABorderOuterColor2, 0);
					LBorderInnerColor1 = Misc.GetGrayScaleColor(ABorderInnerColor1, 0);
					LBorderInnerColor2 = Misc.GetGrayScaleColor(ABorderInnerColor2, 0);
				}
				else if(AState == TState.Press)
				{
					// Pressed changes only the outer frame: the two outer colours are swapped and
					// passed through ChangeContrastColor with -100 and 150, and the gradient runs
					// diagonally. The inner colours are left as they are, but the inner frame is
					// skipped anyway because its width was zeroed in the body block.
					LGMode = LinearGradientMode.ForwardDiagonal;
					LBorderOuterColor1 = Misc.ChangeContrastColor(ABorderOuterColor2, -100);
					LBorderOuterColor2 = Misc.ChangeContrastColor(ABorderOuterColor1, 150);

				}
					
				// Draw outer rectangle
				if(ABorderOuterWidth > 0)
				{
					// With rounded corners the frame is one gradient-pen outline of
					// ABorderOuterWidth. Without them, two 1-pixel polylines are drawn whatever
					// the width is set to.
					if(ACornerAngle > 0)
					{
						Rectangle rect = new Rectangle(0, 0, (int)ASize.Width, (int)ASize.Height);
						GfxLib.Draw.RoundRectangle(
							graphics, rect, ACornerAngle,
							new Pen(new LinearGradientBrush(
							rect, LBorderOuterColor1, LBorderOuterColor2,
							LGMode
							), ABorderOuterWidth),  Pos);  
					}
					else
					{
						// For a 100 x 30 control, the first polyline runs (0,30) to (0,0) to
						// (100,0) in colour 1, and the second runs (99,0) to (99,29) to (0,29) in
						// colour 2. This makes the left and top edges contrast with the right and
						// bottom edges.
						Point[] Points = new Point[3];
						Points[0] = new Point(0, (int)(ASize.Height));
						Points[1] = new Point(0, 0);
						Points[2] = new Point((int)(ASize.Width), 0);
						graphics.DrawLines(new Pen(LBorderOuterColor1, 1), Points);
						Points[0] = new Point((int)(ASize.Width) - 1, 0);
						Points[1] = new Point((int)(ASize.Width) - 1, 
							(int)(ASize.Height) - 1);
						Points[2] = new Point(0, (int)(ASize.Height) - 1);
						graphics.DrawLines(new Pen(LBorderOuterColor2, 1), Points);
					}
				}
				// Draw inner rectangle
				if(ABorderInnerWidth > 0)
				{
					// The inner frame is inset by the outer width on every side, so outer width 1
					// on 100 x 30 gives (1,1,98,28). It uses the same corner angle and Pos as the
					// outer frame, always with a vertical gradient.
					Rectangle rect = new Rectangle(ABorderOuterWidth, ABorderOuterWidth, 
						(int)ASize.Width - ABorderOuterWidth*2, (int)ASize.Height - ABorderOuterWidth*2);
					GfxLib.Draw.RoundRectangle(
						graphics, rect, ACornerAngle,
						new Pen(new LinearGradientBrush(
						rect, LBorderInnerColor1, LBorderInnerColor2, 
						LinearGradientMode.Vertical), ABorderInnerWidth), 
						Pos); 
				}
			}	
			// Text and Image management
			SizeF ImageSize = new SizeF(0, 0);
			// With no image the size stays 0 x 0, so layout reserves only the spacing for it.
			if(AImage != null)
			{
				ImageSize.Height = AImage.Height;
				ImageSize.Width = AImage.Width;
			}
			// TextSize is the box holding both text lines: height is main plus subtext plus
			// spacing, and width is the wider of the two. Example: main 60x15, sub 80x12, spacing
			// 2 gives 80x29.
			SizeF TextSize = graphics.MeasureString(AText, AFont);
			TextSize.Height = TextSize.Height + 
				graphics.MeasureString(ASubText, ASubTextFont).Height + AText2SubTextSpacing;
			if(graphics.MeasureString(ASubText, ASubTextFont).Width > TextSize.Width) 
				TextSize.Width = graphics.MeasureString(ASubText, ASubTextFont).Width;
			// Max window size af content
			SizeF MaxContentSize = new Size(0, 0);
			// Stacked relations add heights and take the widest width. Side-by-side relations add
			// widths plus one pixel and take the tallest height. Overlay takes the larger of each
			// dimension. Any other value leaves the box at 0 x 0.
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
			{
				MaxContentSize.Height = ImageSize.Height + AImage2TextSpacing + TextSize.Height;
				if(ImageSize.Width > TextSize.Width) 
					MaxContentSize.Width = ImageSize.Width; else MaxContentSize.Width = TextSize.Width;
			}
			else if((ATextImageRelation == TextImageRelation.TextBeforeImage) || 
				(ATextImageRelation == TextImageRelation.ImageBeforeText)) 
			{
				MaxContentSize.Width = ImageSize.Width + AImage2TextSpacing + TextSize.Width + 1;
				if(ImageSize.Height > TextSize.Height) 
					MaxContentSize.Height = ImageSize.Height; else MaxContentSize.Height = TextSize.Height;
			}
			else if(ATextImageRelation == TextImageRelation.Overlay) 
			{
				if(ImageSize.Width > TextSize.Width) 
					MaxContentSize.Width = ImageSize.Width; else MaxContentSize.Width = TextSize.Width;
				if(ImageSize.Height > TextSize.Height) 
					MaxContentSize.Height = ImageSize.Height; else MaxContentSize.Height = TextSize.Height;
			}
			// Pos of container
			PointF StartPos = new Point(0, 0);
			// Top center left
			if((AAlignment == TAlignment.TopLeft) || (AAlignment == 
				TAlignment.TopCenter) || (AAlignment == TAlignment.TopRight)) 
			{
				// Top alignments put the content box ABorderMargin pixels below the top edge.
				StartPos.Y = ABorderMargin;
			}
			else if((AAlignment == TAlignment.MiddleLeft) || (AAlignment == 
				TAlignment.MiddleCenter) || (AAlignment == TAlignment.MiddleRight)) 
			{
				// Centred vertically with round-to-even: height 40 and content 29 give 5.5, which
				// rounds to 6. The margin is not used here.
				StartPos.Y = Convert.ToInt32((ASize.Height - MaxContentSize.Height) / 2f);
			}
			else if((AAlignment == TAlignment.BottomLeft) || (AAlignment == 
				TAlignment.BottomCenter) || (AAlignment == TAlignment.BottomRight)) 
			{
				// The content box sits ABorderMargin above the bottom edge. If the content is
				// taller than the control, StartPos.Y goes negative, because nothing clamps it.
				StartPos.Y = ASize.Height - (int)(MaxContentSize.Height) - ABorderMargin;
			}
			// left center right
			if((AAlignment == TAlignment.TopLeft) || (AAlignment == 
				TAlignment.MiddleLeft) || (AAlignment == TAlignment.BottomLeft)) 
			{
				StartPos.X = ABorderMargin;
			}
			else if((AAlignment == TAlignment.TopCenter) || (AAlignment == 
				TAlignment.MiddleCenter) || (AAlignment == TAlignment.BottomCenter)) 
			{
				// The content width is truncated before halving, so width 100 and content 80.6
				// give (100 - 80) / 2 = 10.
				StartPos.X = Convert.ToInt32((ASize.Width - (int)MaxContentSize.Width) / 2f);
			}
			else if((AAlignment == TAlignment.TopRight) || (AAlignment == 
				TAlignment.MiddleRight) || (AAlignment == TAlignment.BottomRight)) 
			{
				// Right alignments mirror the bottom case: the box ends ABorderMargin pixels short
				// of the right edge.
				StartPos.X = ASize.Width - (int)(MaxContentSize.Width) - ABorderMargin;
			}
			// TextPos positions the subtext, and TextRect is the box handed to the main-text call.
			PointF TextPos = new Point(0, 0);
			PointF ImagePos = new Point(0, 0);
			Rectangle TextRect = new Rectangle(0, 0, 0, 0);
			if((ATextImageRelation == TextImageRelation.TextBeforeImage) || 
				(ATextImageRelation == TextImageRelation.ImageBeforeText)) 
			{
				// Side by side, the item named first starts at StartPos.X and the other follows
				// after its width plus AImage2TextSpacing.
				if(ATextImageRelation == TextImageRelation.ImageBeforeText) 
				{
					ImagePos.X = StartPos.X;
					TextPos.X = ImagePos.X + ImageSize.Width + AImage2TextSpacing;
				}
				else if(ATextImageRelation == TextImageRelation.TextBeforeImage) 
				{
					TextPos.X = StartPos.X;
					ImagePos.X = TextPos.X + TextSize.Width + AImage2TextSpacing;
				}
				// Each item is centred vertically within the content box, and the offset is
				// truncated to whole pixels.
				ImagePos.Y = StartPos.Y + (int)((MaxContentSize.Height - ImageSize.Height) / 2f);
				TextPos.Y = StartPos.Y + (int)((MaxContentSize.Height - TextSize.Height) / 2f);
				TextRect.X = (int)TextPos.X;
				TextRect.Y = (int)TextPos.Y;
				// The text rectangle takes the content width minus the image and spacing, so it
				// includes the extra pixel added to the side-by-side width.
				TextRect.Width = ((int)MaxContentSize.Width) -
					(int)(ImageSize.Width + AImage2TextSpacing);
				TextRect.Height = (int)(TextSize.Height);
			}
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
			{
				// Stacked, the item named first starts at StartPos.Y and the other follows after
				// its height plus AImage2TextSpacing.
				if(ATextImageRelation == TextImageRelation.ImageAboveText) 
				{
					ImagePos.Y = StartPos.Y;
					TextPos.Y = ImagePos.Y + ImageSize.Height + AImage2TextSpacing;
				}
				else if(ATextImageRelation == TextImageRelation.TextAboveImage) 
				{
					TextPos.Y = StartPos.Y;
					ImagePos.Y = TextPos.Y + TextSize.Height + AImage2TextSpacing;
				}
				ImagePos.X = StartPos.X + (int)((MaxContentSize.Width - ImageSize.Width) / 2f);
				// Stacked text is centred across the whole control rather than the content box.
				// TextPos.X is the midpoint, which the centred StringFormat uses as the anchor,
				// and TextRect spans the full width for the TopCenter main text.
				TextPos.X = (int)(ASize.Width / 2f);
				TextRect.X = 0;
				TextRect.Y = (int)TextPos.Y;
				TextRect.Width = (int)ASize.Width - 1;
				TextRect.Height = (int)(TextSize.Height);
			}
			if(ATextImageRelation == TextImageRelation.Overlay) 
			{
				// In overlay, the image and the combined text block are each centred inside the
				// content box, one over the other.
				ImagePos.X = StartPos.X + (int)((MaxContentSize.Width - ImageSize.Width) / 2f);
				TextPos.X = StartPos.X + (int)((MaxContentSize.Width - TextSize.Width) / 2f);
				ImagePos.Y = StartPos.Y + 
					(int)((MaxContentSize.Height - ImageSize.Height) / 2f);
				TextPos.Y = StartPos.Y + (int)((MaxContentSize.Height - TextSize.Height) / 2f);
			}
			// Paint "glow" 
			if(((AOverRendering == TOverRendering.DrawGlow) && (AState == TState.Over)) ||
				((AOverRendering == TOverRendering.DrawAllWithGlow) && 
				(AState == TState.Over)))
			{
				// The glow alpha is capped at 150, and -1 also means 150. Examples: AAlpha 200
				// gives 150, 90 gives 90, and -5 gives 0.
				int a = AAlpha;
				if((a > 150) || (AAlpha == -1)) a = 150;
				if(a < 0) a = 0;
				using(GraphicsPath GP = new GraphicsPath())
				{
					// The ellipse is 40 pixels wider and 10 taller than the control and starts 5
					// pixels above mid-height, so only its upper part falls inside. Example: 100 x
					// 30 with MouseXPos 50 gives x = 50 - 70 = -20, y = 10, size 140 x 40.
					GP.AddEllipse((int)(MouseXPos - (ASize.Width + 40)/2), (int)(ASize.Height / 2) - 5, 
						(int)ASize.Width + 40, (int)ASize.Height + 10);
					using(PathGradientBrush PGB = new PathGradientBrush(GP))
					{
						// The centre colour has alpha a and the edge colour has alpha 0, so the
						// glow fades out toward the ellipse boundary.
						PGB.CenterColor = Color.FromArgb(a, 
							Misc.ChangeContrastColor(AGlowColor, 30));	
						PGB.SurroundColors = new Color[] {Color.FromArgb(0, AGlowColor)};
						graphics.FillPath(PGB, GP);
					}
				}
			}

			// Paint Image
			int PX = 0;
			int PY = 0;
			// While pressed, the image and both text lines shift one pixel right and down.
			if(AState == TState.Press)
			{
				PX = 1;
				PY = 1;
			}
			if(AImage != null)
			{
				Image img = AImage;
				// Smoothing is turned off only while the image is drawn, then restored to the
				// caller's choice.
				graphics.SmoothingMode = SmoothingMode.None;
				// Disabled takes precedence over the blink-hide state; each passes a different
				// second argument to Images.GrayScale.
				if(AEnabled == false) 
					img = Images.GrayScale(img, -150);
				else if((AImageBlink == true) && (AImageBlinkState == BlinkState.Hide)) 
					img = Images.GrayScale(img, -180);
				// The image is drawn at its own pixel size; the destination rectangle does not
				// scale it.
				graphics.DrawImage(img, new Rectangle((int)ImagePos.X + PX, (int)ImagePos.Y + PY, 
					img.Width, img.Height));
				graphics.SmoothingMode = ASmoothingMode;
			}
				
			// Draw text
			graphics.CompositingQuality = ACompositingQuality;
			graphics.SmoothingMode = ASmoothingMode;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			Color TheForeColor = AForeColor;
			Color LSubTextColor = ASubTextColor;
			if(AEnabled == false) 
			{
				// Disabled text keeps its RGB values but gets alpha 100.
				TheForeColor = Color.FromArgb(100, AForeColor);
				LSubTextColor = Color.FromArgb(100, ASubTextColor);
			}
			// This StringFormat is used only for the subtext; the main text gets its placement
			// from CA instead.
			StringFormat sf = new StringFormat();
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
				sf.Alignment = StringAlignment.Center;
			else sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Near;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			ContentAlignment CA = ContentAlignment.TopLeft;
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
				CA = ContentAlignment.TopCenter;	
			graphics.TextRenderingHint = ATextRendering;
			// The press offset is added to the rectangle here, because TextRectWithShadow receives
			// the rectangle and not PX and PY.
			TextRect.X = TextRect.X + PX;
			TextRect.Y = TextRect.Y + PY;
			// Text is drawn unless blinking is on and the blink state is not Show; the subtext
			// below follows the same condition.
			if((ATextBlink == false) || 
				((ATextBlink == true) && (ATextBlinkState == BlinkState.Show)))
			{
				GfxLib.Draw.TextRectWithShadow(
					graphics, AText, AFont, TheForeColor, ATextShadowColor, ATextShadowDepth, TextRect, 
					CA, ATextRendering, StringTrimming.EllipsisCharacter);
			}
			if((ATextBlink == false) || 
				((ATextBlink == true) && (ATextBlinkState == BlinkState.Show)))
			{
				// The shadow is drawn first, offset by ASubTextShadowDepth on both axes, and the
				// subtext is drawn over it. Its Y adds the main text height and
				// AText2SubTextSpacing, matching how TextSize was built.
				graphics.DrawString(ASubText, Text.AdjustToNormalFontSize(graphics, ASubTextFont), 
					new SolidBrush(ASubTextShadowColor), TextPos.X + PX + ASubTextShadowDepth, 
					TextPos.Y + graphics.MeasureString(AText, AFont).Height + 
					AText2SubTextSpacing + PY + ASubTextShadowDepth, 
					sf);
				graphics.DrawString(ASubText, Text.AdjustToNormalFontSize(graphics, ASubTextFont), 
					new SolidBrush(LSubTextColor), TextPos.X + PX, 
					TextPos.Y + graphics.MeasureString(AText, AFont).Height + 
					AText2SubTextSpacing + PY, 
					sf);
			}
			// The bitmap is created here and the caller owns it; its Graphics is released here.
			graphics.Flush();
			graphics.Dispose();
			return bitmap;
		}

		/// <summary>
		/// Paints the same face into a Graphics the caller supplies, at origin (0,0) and size
		/// ASize. It does not create or dispose anything, and it returns nothing.
		/// </summary>
		public static void VistaGlass(Graphics graphics, SizeF ASize, String AText, Font AFont, 
			Color ATextShadowColor, int ATextShadowDepth, Image AImage, bool AEnabled, 
			bool aTopRound, bool aBottomRound, int ACornerAngle, int ABorderOuterWidth, 
			int ABorderInnerWidth, int AImage2TextSpacing, int ABorderMargin, 
			Color ABackColor, Color AForeColor, Color AGlowColor, Color ATopColor1, 
			Color ATopColor2, Color ABottomColor1, Color ABottomColor2, Color ABorderOuterColor1, 
			Color ABorderOuterColor2, Color ABorderInnerColor1, Color ABorderInnerColor2, 
			TState AState, 
			TextImageRelation ATextImageRelation, TAlignment AAlignment, TOrientation AOrientation,
			String ASubText, Font ASubTextFont, Color ASubTextColor, 
			int AText2SubTextSpacing, Color ASubTextShadowColor, int ASubTextShadowDepth, 
			TDefaultRendering ADefaultRendering, TOverRendering AOverRendering, 
			CompositingQuality ACompositingQuality, SmoothingMode ASmoothingMode, TextRenderingHint ATextRendering,
			int AAlpha, bool ATextBlink, BlinkState ATextBlinkState, bool AImageBlink, BlinkState AImageBlinkState)	
		{			
			// Define Miscellaneous variables
			LinearGradientMode LGMode = LinearGradientMode.Vertical;
			// These settings, and TextRenderingHint later on, stay set on the caller's Graphics
			// after this method returns.
			graphics.CompositingQuality = ACompositingQuality;
			graphics.SmoothingMode = ASmoothingMode;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			// Fill all ctrl's background
			graphics.FillRectangle(new SolidBrush(ABackColor), new Rectangle(0, 0, (int)ASize.Width, (int)ASize.Height));
		  // Render Default body
			if(((ADefaultRendering == TDefaultRendering.DrawAll) || 
				((AState == TState.Over) && ((AOverRendering == TOverRendering.DrawAll) || 
				(AOverRendering == TOverRendering.DrawAllWithGlow))) || 
				(AState == TState.Press))) 
			{
				// Greyscale and pressed contrast are rebuilt from the parameters here as well,
				// replacing the hover alpha.
				Color LFillColorTop1 = ATopColor1;
				Color LFillColorTop2 = ATopColor2;
				Color LFillColorBottom1 = ABottomColor1;
				Color LFillColorBottom2 = ABottomColor2;

				// Overwrite alpha channel of original colors if necessary
				int a1 = AAlpha;
				int a2 = AAlpha;
				int a3 = AAlpha;
				int a4 = AAlpha;
				if((AState == TState.Over) && 
					((AOverRendering == TOverRendering.DrawAll) || (AOverRendering == TOverRendering.DrawAllWithGlow)) 
					&& (AAlpha > -1)) 
				{
					if(a1 < 0) a1 = 0;
					if(a2 < 0) a2 = 0;
					if(a3 < 0) a3 = 0;
					if(a4 < 0) a4 = 0;
					if(a1 > ATopColor1.A) a1 = ATopColor1.A;
					if(a2 > ATopColor2.A) a2 = ATopColor2.A;
					if(a3 > ABottomColor1.A) a3 = ABottomColor1.A;
					if(a4 > ABottomColor2.A) a4 = ABottomColor2.A;
					LFillColorTop1 = Color.FromArgb(a1, ATopColor1);
					LFillColorTop2 = Color.FromArgb(a2, ATopColor2);
					LFillColorBottom1 = Color.FromArgb(a3, ABottomColor1);
					LFillColorBottom2 = Color.FromArgb(a4, ABottomColor2);
				}				
				if(AEnabled == false)
				{
					LFillColorTop1 = Misc.GetGrayScaleColor(ATopColor1, 0);
					LFillColorTop2 = Misc.GetGrayScaleColor(ATopColor2, 0);
					LFillColorBottom1 = Misc.GetGrayScaleColor(ABottomColor1, 0);
					LFillColorBottom2 = Misc.GetGrayScaleColor(ABottomColor2, 0);
				}
				else if((AState != TState.Over))
				{
					{
						if(AState == TState.Press)
						{
							// As in the Bitmap overload, zeroing this local parameter only hides
							// the inner frame for this call.
							ABorderInnerWidth = 0;
							LFillColorTop1 = Misc.ChangeContrastColor(ATopColor1, -10);
							LFillColorTop2 = Misc.ChangeContrastColor(ATopColor2, -10);
						}
					}
				}
				// The two halves overlap by two pixels. Example: height 25 gives rows 0 to 12 for
				// the top and 11 to 24 for the bottom.
				int Border = System.Convert.ToInt32(ASize.Height / 2f);
				Rectangle TopRect = new Rectangle(0, 0, (int)ASize.Width, Border+1);
				Rectangle BottomRect = new Rectangle(0, Border - 1, (int)ASize.Width, (int)ASize.Height - Border + 1);				
				if(AOrientation == TOrientation.Vertical) 
				{
					Border = System.Convert.ToInt32(ASize.Width / 2f);
					LGMode = LinearGradientMode.Horizontal;
					TopRect = new Rectangle(0, 0, Border + 1, (int)ASize.Height);
					BottomRect = new Rectangle(Border - 1, 0, (int)ASize.Width - Border + 1, (int)ASize.Height);
				}
				GfxLib.Draw.FillRoundRectangle(
					graphics, TopRect, ACornerAngle, 
					new LinearGradientBrush(TopRect, 
					LFillColorTop1, LFillColorTop2, LGMode),
					aTopRound == true ? TPosition.Top : 0
					);
				GfxLib.Draw.FillRoundRectangle(
					graphics, BottomRect, ACornerAngle, 
					new LinearGradientBrush(BottomRect, 
					LFillColorBottom1, LFillColorBottom2, LGMode),
					aBottomRound == true ? TPosition.Bottom : 0
					);
			}		
			// The frame conditions match the body, with BorderImageText also drawing the frame.
			if(((ADefaultRendering == TDefaultRendering.DrawAll) || 
				(ADefaultRendering == TDefaultRendering.BorderImageText) ||
				((AState == TState.Over) && 
				((AOverRendering == TOverRendering.DrawAll) ||	
				(AOverRendering == TOverRendering.DrawAllWithGlow))) ||
				(AState == TState.Press)))
			{		
				TPosition Pos = TPosition.All;
				if(aTopRound && !aBottomRound) 
					Pos = TPosition.Top;
				if(!aTopRound && aBottomRound) 
					Pos = TPosition.Bottom;
				if(!aTopRound && !aBottomRound) 
					Pos = TPosition.None;
				// Define Colors
				Color LBorderOuterColor1 = ABorderOuterColor1;
				Color LBorderOuterColor2 = ABorderOuterColor2;
				Color LBorderInnerColor1 = ABorderInnerColor1;
				Color LBorderInnerColor2 = ABorderInnerColor2;
				
				// Overwrite alpha channel of original colors if necessary
				int a1 = AAlpha;
				int a2 = AAlpha;
				int a3 = AAlpha;
				int a4 = AAlpha;
				if((AState == TState.Over) && 
					((AOverRendering == TOverRendering.DrawAll) || 
					(AOverRendering == TOverRendering.DrawAllWithGlow)) && 
					(AAlpha > -1)) 
				{
					if(a1 < 0) a1 = 0;
					if(a2 < 0) a2 = 0;
					if(a3 < 0) a3 = 0;
					if(a4 < 0) a4 = 0;
					if(a1 > ABorderOuterColor1.A) a1 = ABorderOuterColor1.A;
					if(a2 > ABorderOuterColor2.A) a2 = ABorderOuterColor2.A;
					if(a3 > ABorderInnerColor1.A) a3 = ABorderInnerColor1.A;
					if(a4 > ABorderInnerColor2.A) a4 = ABorderInnerColor2.A;
					LBorderOuterColor1 = Color.FromArgb(a1, ABorderOuterColor1);
					LBorderOuterColor2 = Color.FromArgb(a2, ABorderOuterColor2);
					LBorderInnerColor1 = Color.FromArgb(a3, ABorderInnerColor1);
					LBorderInnerColor2 = Color.FromArgb(a4, ABorderInnerColor2);
				}
				// The reset is needed because the body may have left the gradient Horizontal.
				LGMode = LinearGradientMode.Vertical;
				if(AEnabled == false)
				{
					LBorderOuterColor1 = Misc.GetGrayScaleColor(ABorderOuterColor1, 0);
					LBorderOuterColor2 = Misc.GetGrayScaleColor(ABorderOuterColor2, 0);
					LBorderInnerColor1 = Misc.GetGrayScaleColor(ABorderInnerColor1, 0);
					LBorderInnerColor2 = Misc.GetGrayScaleColor(ABorderInnerColor2, 0);
				}
				else if(AState == TState.Press)
				{
					LGMode = LinearGradientMode.ForwardDiagonal;
					LBorderOuterColor1 = Misc.ChangeContrastColor(ABorderOuterColor2, -100);
					LBorderOuterColor2 = Misc.ChangeContrastColor(ABorderOuterColor1, 150);

				}
					
				// Draw outer rectangle
				if(ABorderOuterWidth > 0)
				{
					// A zero corner angle falls back to the two 1-pixel polylines, whatever
					// ABorderOuterWidth is.
					if(ACornerAngle > 0)
					{
						Rectangle rect = new Rectangle(0, 0, (int)ASize.Width, (int)ASize.Height);
						GfxLib.Draw.RoundRectangle(
							graphics, rect, ACornerAngle,
							new Pen(new LinearGradientBrush(
							rect, LBorderOuterColor1, LBorderOuterColor2,
							LGMode
							), ABorderOuterWidth),  Pos);  
					}
					else
					{
						Point[] Points = new Point[3];
						Points[0] = new Point(0, (int)(ASize.Height));
						Points[1] = new Point(0, 0);
						Points[2] = new Point((int)(ASize.Width), 0);
						graphics.DrawLines(new Pen(LBorderOuterColor1, 1), Points);
						Points[0] = new Point((int)(ASize.Width) - 1, 0);
						Points[1] = new Point((int)(ASize.Width) - 1, 
							(int)(ASize.Height) - 1);
						Points[2] = new Point(0, (int)(ASize.Height) - 1);
						graphics.DrawLines(new Pen(LBorderOuterColor2, 1), Points);
					}
				}
				// Draw inner rectangle
				if(ABorderInnerWidth > 0)
				{
					Rectangle rect = new Rectangle(ABorderOuterWidth, ABorderOuterWidth, 
						(int)ASize.Width - ABorderOuterWidth*2, (int)ASize.Height - ABorderOuterWidth*2);
					GfxLib.Draw.RoundRectangle(
						graphics, rect, ACornerAngle,
						new Pen(new LinearGradientBrush(
						rect, LBorderInnerColor1, LBorderInnerColor2, 
						LinearGradientMode.Vertical), ABorderInnerWidth), 
						Pos); 
				}
			}	
			// Text and Image management
			SizeF ImageSize = new SizeF(0, 0);
			if(AImage != null)
			{
				ImageSize.Height = AImage.Height;
				ImageSize.Width = AImage.Width;
			}
			// Main text and subtext are measured as one block: summed heights plus spacing, and
			// the larger width.
			SizeF TextSize = graphics.MeasureString(AText, AFont);
			TextSize.Height = TextSize.Height + 
				graphics.MeasureString(ASubText, ASubTextFont).Height + AText2SubTextSpacing;
			if(graphics.MeasureString(ASubText, ASubTextFont).Width > TextSize.Width) 
				TextSize.Width = graphics.MeasureString(ASubText, ASubTextFont).Width;
			// Max window size af content
			SizeF MaxContentSize = new Size(0, 0);
			// The content box depends on the relation; values other than these five leave it at 0
			// x 0.
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
			{
				MaxContentSize.Height = ImageSize.Height + AImage2TextSpacing + TextSize.Height;
				if(ImageSize.Width > TextSize.Width) 
					MaxContentSize.Width = ImageSize.Width; else MaxContentSize.Width = TextSize.Width;
			}
			else if((ATextImageRelation == TextImageRelation.TextBeforeImage) || 
				(ATextImageRelation == TextImageRelation.ImageBeforeText)) 
			{
				MaxContentSize.Width = ImageSize.Width + AImage2TextSpacing + TextSize.Width + 1;
				if(ImageSize.Height > TextSize.Height) 
					MaxContentSize.Height = ImageSize.Height; else MaxContentSize.Height = TextSize.Height;
			}
			else if(ATextImageRelation == TextImageRelation.Overlay) 
			{
				if(ImageSize.Width > TextSize.Width) 
					MaxContentSize.Width = ImageSize.Width; else MaxContentSize.Width = TextSize.Width;
				if(ImageSize.Height > TextSize.Height) 
					MaxContentSize.Height = ImageSize.Height; else MaxContentSize.Height = TextSize.Height;
			}
			// Pos of container
			PointF StartPos = new Point(0, 0);
			// Top center left
			if((AAlignment == TAlignment.TopLeft) || (AAlignment == 
				TAlignment.TopCenter) || (AAlignment == TAlignment.TopRight)) 
			{
				StartPos.Y = ABorderMargin;
			}
			else if((AAlignment == TAlignment.MiddleLeft) || (AAlignment == 
				TAlignment.MiddleCenter) || (AAlignment == TAlignment.MiddleRight)) 
			{
				// Round-to-even centring, as in the Bitmap overload: a spare height of 11 gives
				// 5.5, which rounds to 6.
				StartPos.Y = Convert.ToInt32((ASize.Height - MaxContentSize.Height) / 2f);
			}
			else if((AAlignment == TAlignment.BottomLeft) || (AAlignment == 
				TAlignment.BottomCenter) || (AAlignment == TAlignment.BottomRight)) 
			{
				StartPos.Y = ASize.Height - (int)(MaxContentSize.Height) - ABorderMargin;
			}
			// left center right
			if((AAlignment == TAlignment.TopLeft) || (AAlignment == 
				TAlignment.MiddleLeft) || (AAlignment == TAlignment.BottomLeft)) 
			{
				StartPos.X = ABorderMargin;
			}
			else if((AAlignment == TAlignment.TopCenter) || (AAlignment == 
				TAlignment.MiddleCenter) || (AAlignment == TAlignment.BottomCenter)) 
			{
				StartPos.X = Convert.ToInt32((ASize.Width - (int)MaxContentSize.Width) / 2f);
			}
			else if((AAlignment == TAlignment.TopRight) || (AAlignment == 
				TAlignment.MiddleRight) || (AAlignment == TAlignment.BottomRight)) 
			{
				StartPos.X = ASize.Width - (int)(MaxContentSize.Width) - ABorderMargin;
			}
			PointF TextPos = new Point(0, 0);
			PointF ImagePos = new Point(0, 0);
			Rectangle TextRect = new Rectangle(0, 0, 0, 0);
			// Image and text positions are derived from StartPos exactly as in the Bitmap
			// overload.
			if((ATextImageRelation == TextImageRelation.TextBeforeImage) || 
				(ATextImageRelation == TextImageRelation.ImageBeforeText)) 
			{
				if(ATextImageRelation == TextImageRelation.ImageBeforeText) 
				{
					ImagePos.X = StartPos.X;
					TextPos.X = ImagePos.X + ImageSize.Width + AImage2TextSpacing;
				}
				else if(ATextImageRelation == TextImageRelation.TextBeforeImage) 
				{
					TextPos.X = StartPos.X;
					ImagePos.X = TextPos.X + TextSize.Width + AImage2TextSpacing;
				}
				ImagePos.Y = StartPos.Y + (int)((MaxContentSize.Height - ImageSize.Height) / 2f);
				TextPos.Y = StartPos.Y + (int)((MaxContentSize.Height - TextSize.Height) / 2f);
				TextRect.X = (int)TextPos.X;
				TextRect.Y = (int)TextPos.Y;
				TextRect.Width = ((int)MaxContentSize.Width) -
					(int)(ImageSize.Width + AImage2TextSpacing);
				TextRect.Height = (int)(TextSize.Height);
			}
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
			{
				if(ATextImageRelation == TextImageRelation.ImageAboveText) 
				{
					ImagePos.Y = StartPos.Y;
					TextPos.Y = ImagePos.Y + ImageSize.Height + AImage2TextSpacing;
				}
				else if(ATextImageRelation == TextImageRelation.TextAboveImage) 
				{
					TextPos.Y = StartPos.Y;
					ImagePos.Y = TextPos.Y + TextSize.Height + AImage2TextSpacing;
				}
				ImagePos.X = StartPos.X + (int)((MaxContentSize.Width - ImageSize.Width) / 2f);
				TextPos.X = (int)(ASize.Width / 2f);
				TextRect.X = 0;
				TextRect.Y = (int)TextPos.Y;
				TextRect.Width = (int)ASize.Width - 1;
				TextRect.Height = (int)(TextSize.Height);
			}
			if(ATextImageRelation == TextImageRelation.Overlay) 
			{
				ImagePos.X = StartPos.X + (int)((MaxContentSize.Width - ImageSize.Width) / 2f);
				TextPos.X = StartPos.X + (int)((MaxContentSize.Width - TextSize.Width) / 2f);
				ImagePos.Y = StartPos.Y + 
					(int)((MaxContentSize.Height - ImageSize.Height) / 2f);
				TextPos.Y = StartPos.Y + (int)((MaxContentSize.Height - TextSize.Height) / 2f);
			}
			// Paint "glow" 
			if(((AOverRendering == TOverRendering.DrawGlow) && (AState == TState.Over)) ||
				((AOverRendering == TOverRendering.DrawAllWithGlow) && 
				(AState == TState.Over)))
			{
				// The glow alpha is limited to the range 0 to 150, and -1 also means 150.
				int a = AAlpha;
				if((a > 150) || (AAlpha == -1)) a = 150;
				if(a < 0) a = 0;
				using(GraphicsPath GP = new GraphicsPath())
				{
					// The glow centre comes from the shared static MouseXPos, so every control
					// using this class reads the same value.
					GP.AddEllipse((int)(MouseXPos - (ASize.Width + 40)/2), (int)(ASize.Height / 2) - 5, 
						(int)ASize.Width + 40, (int)ASize.Height + 10);
					using(PathGradientBrush PGB = new PathGradientBrush(GP))
					{
						PGB.CenterColor = Color.FromArgb(a, 
							Misc.ChangeContrastColor(AGlowColor, 30));	
						PGB.SurroundColors = new Color[] {Color.FromArgb(0, AGlowColor)};
						graphics.FillPath(PGB, GP);
					}
				}
			}

			// Paint Image
			int PX = 0;
			int PY = 0;
			// The one-pixel press offset applies to the image and both text lines.
			if(AState == TState.Press)
			{
				PX = 1;
				PY = 1;
			}
			if(AImage != null)
			{
				Image img = AImage;
				graphics.SmoothingMode = SmoothingMode.None;
				// Disabled takes precedence over blink-hide when choosing the GrayScale argument.
				if(AEnabled == false) 
					img = Images.GrayScale(img, -150);
				else if((AImageBlink == true) && (AImageBlinkState == BlinkState.Hide)) 
					img = Images.GrayScale(img, -180);
				graphics.DrawImage(img, new Rectangle((int)ImagePos.X + PX, (int)ImagePos.Y + PY, 
					img.Width, img.Height));
				graphics.SmoothingMode = ASmoothingMode;
			}
				
			// Draw text
			graphics.CompositingQuality = ACompositingQuality;
			graphics.SmoothingMode = ASmoothingMode;
			graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
			Color TheForeColor = AForeColor;
			Color LSubTextColor = ASubTextColor;
			// Disabled text and subtext keep their RGB values with alpha 100.
			if(AEnabled == false) 
			{
				TheForeColor = Color.FromArgb(100, AForeColor);
				LSubTextColor = Color.FromArgb(100, ASubTextColor);
			}
			StringFormat sf = new StringFormat();
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
				sf.Alignment = StringAlignment.Center;
			else sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Near;
			sf.Trimming = StringTrimming.EllipsisCharacter;
			ContentAlignment CA = ContentAlignment.TopLeft;
			if((ATextImageRelation == TextImageRelation.TextAboveImage) || 
				(ATextImageRelation == TextImageRelation.ImageAboveText)) 
				CA = ContentAlignment.TopCenter;	
			// The hint stays set on the caller's Graphics after the call.
			graphics.TextRenderingHint = ATextRendering;
			TextRect.X = TextRect.X + PX;
			TextRect.Y = TextRect.Y + PY;
			// Main text is hidden only while blinking is on and the state is not Show.
			if((ATextBlink == false) || 
				((ATextBlink == true) && (ATextBlinkState == BlinkState.Show)))
			{
				GfxLib.Draw.TextRectWithShadow(
					graphics, AText, AFont, TheForeColor, ATextShadowColor, ATextShadowDepth, TextRect, 
					CA, ATextRendering, StringTrimming.EllipsisCharacter);
			}
			if((ATextBlink == false) || 
				((ATextBlink == true) && (ATextBlinkState == BlinkState.Show)))
			{
				// The subtext shadow is drawn before the subtext so the subtext paints over it.
				graphics.DrawString(ASubText, Text.AdjustToNormalFontSize(graphics, ASubTextFont), 
					new SolidBrush(ASubTextShadowColor), TextPos.X + PX + ASubTextShadowDepth, 
					TextPos.Y + graphics.MeasureString(AText, AFont).Height + 
					AText2SubTextSpacing + PY + ASubTextShadowDepth, 
					sf);
				graphics.DrawString(ASubText, Text.AdjustToNormalFontSize(graphics, ASubTextFont), 
					new SolidBrush(LSubTextColor), TextPos.X + PX, 
					TextPos.Y + graphics.MeasureString(AText, AFont).Height + 
					AText2SubTextSpacing + PY, 
					sf);
			}
		}
	}
}
