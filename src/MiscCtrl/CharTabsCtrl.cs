namespace MiscCtrl
{
	/// <summary>
	/// Description résumée de CharTabsCtrl.
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(System.Windows.Forms.TabControl))]
	public class CharTabsCtrl : System.Windows.Forms.UserControl
	{
		#region Variables
		private System.Drawing.Point MousePosition = new System.Drawing.Point(0, 0);
		private int MouseIndex = -1;
		private bool MouseOver = false;
		private bool EventEnabled = true;

		private System.Windows.Forms.Timer SlideEnterTimer = new System.Windows.Forms.Timer();
		private System.Windows.Forms.Timer SlideLeaveTimer = new System.Windows.Forms.Timer();

		private System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip();
		#endregion

		#region Properties

		[System.ComponentModel.Description("Index de l'onglet sélectionnée")]
		private int _CharTabIndex = 0;

		/// <summary>
		/// Accepts only 0 to 26, where 0 is the "#" tab and 1 to 26 are letters; out-of-range
		/// values, including the -1 from a click outside the tabs, leave the selection unchanged.
		/// With events on and a real change, handlers run in this order: BeforeCharTabChange, then
		/// the store, then CharTabChanged and AfterCharTabChange. Before handlers still see the old
		/// index in CharTabIndex.
		/// </summary>
		public int CharTabIndex
		{
			get
			{
				return _CharTabIndex;
			}
			set
			{
				// Si la valeur est bien sur la plage d'index
				if ((value >= 0) && (value <= 26))
				{
					// Récupère l'ancienne valeur
					int lOldIndex = _CharTabIndex;
					// Récupère la nouvelle
					int lNewIndex = value;

					// Récupère l'ancien caractère
					string lOldChar = "";
					if ((lOldIndex >= 0) && (lOldIndex <= 26))
						lOldChar = CommonLib.Strings.GetAlphaCharFromIndex(lOldIndex).ToUpper();

					// Récupère le nouveau caractère
					string lNewChar = "";
					if ((lNewIndex >= 0) && (lNewIndex <= 26))
						lNewChar = CommonLib.Strings.GetAlphaCharFromIndex(lNewIndex).ToUpper();

					// Si les index ne sont pas identiques et que les events sont actif
					if ((lOldIndex != lNewIndex) && EventEnabled)
						OnBeforeCharTabChange(new CharTabEventArgs(lOldIndex, lNewIndex, lOldChar, lNewChar));

					// Applique la valeur
					_CharTabIndex = value;

					// Si les index ne sont pas identiques et que les events sont actif
					if ((lOldIndex != lNewIndex) && EventEnabled)
						OnCharTabChanged(new CharTabEventArgs(lOldIndex, lNewIndex, lOldChar, lNewChar));

					if (this.DesignMode) this.Invalidate();

					// Si les index ne sont pas identiques et que les events sont actif
					if ((lOldIndex != lNewIndex) && EventEnabled)
						OnAfterCharTabChange(new CharTabEventArgs(lOldIndex, lNewIndex, lOldChar, lNewChar));

					// Raffraichit l'affichage
					this.Invalidate();
				}
			}
		}
		private int _CharTabTopMargin = 2;

		public int CharTabTopMargin
		{
			get
			{
				return _CharTabTopMargin;
			}
			set
			{
				// Applique la valeur
				_CharTabTopMargin = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Largeur du controle déplié")]
		private int _ExpandWidth = 290;

		public int ExpandWidth
		{
			get
			{
				return _ExpandWidth;
			}
			set
			{
				// Applique la valeur
				_ExpandWidth = value;
				
				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Vitesse de l'annimation de dépliage")]
		private int _ExpandSpeed = 10;

		public int ExpandSpeed
		{
			get
			{
				return _ExpandSpeed;
			}
			set
			{
				// Applique la valeur
				_ExpandSpeed = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Couleur du fond du controle déplié")]
		private System.Drawing.Color _ExpandBackColor = System.Drawing.Color.White;

		public System.Drawing.Color ExpandBackColor
		{
			get
			{
				return _ExpandBackColor;
			}
			set
			{
				// Applique la valeur
				_ExpandBackColor = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Permet au controle de ce plier")]
		private bool _CanCollapse = true;

		public bool CanCollapse
		{
			get
			{
				return _CanCollapse;
			}
			set
			{
				// Applique la valeur
				_CanCollapse = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Largeur du controle plié")]
		private int _CollapseWidth = 20;

		public int CollapseWidth
		{
			get
			{
				return _CollapseWidth;
			}
			set
			{
				// Applique la valeur
				_CollapseWidth = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Vitesse de l'annimation de pliage")]
		private int _CollapseSpeed = 10;

		public int CollapseSpeed
		{
			get
			{
				return _CollapseSpeed;
			}
			set
			{
				// Applique la valeur
				_CollapseSpeed = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Couleur du fond du controle plié")]
		private System.Drawing.Color _CollapseBackColor = System.Drawing.Color.Gray;

		public System.Drawing.Color CollapseBackColor
		{
			get
			{
				return _CollapseBackColor;
			}
			set
			{
				// Applique la valeur
				_CollapseBackColor = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Police du texte de l'onglet")]
		private System.Drawing.Font _TabTextFont = new System.Drawing.Font("Arial", 7f);

		public System.Drawing.Font TabTextFont
		{
			get
			{
				return _TabTextFont;
			}
			set
			{
				// Applique la valeur
				_TabTextFont = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Couleur du texte de l'onglet")]
		private System.Drawing.Color _TabTextColor = System.Drawing.Color.Black;

		public System.Drawing.Color TabTextColor
		{
			get
			{
				return _TabTextColor;
			}
			set
			{
				// Applique la valeur
				_TabTextColor = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Couleur de la ligne de l'onglet sélectionné")]
		private System.Drawing.Color _SelectedTabLineColor = System.Drawing.Color.Gold;

		public System.Drawing.Color SelectedTabLineColor
		{
			get
			{
				return _SelectedTabLineColor;
			}
			set
			{
				// Applique la valeur
				_SelectedTabLineColor = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Epaisseur de la ligne de l'onglet sélectionné")]
		private int _SelectedTabColorLineWidth = 2;

		public int SelectedTabColorLineWidth
		{
			get
			{
				return _SelectedTabColorLineWidth;
			}
			set
			{
				// Applique la valeur
				_SelectedTabColorLineWidth = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Police du texte de l'onglet sélectionné")]
		private System.Drawing.Font _SelectedTabTextFont = new System.Drawing.Font("Arial", 8f, System.Drawing.FontStyle.Bold);

		public System.Drawing.Font SelectedTabTextFont
		{
			get
			{
				return _SelectedTabTextFont;
			}
			set
			{
				// Applique la valeur
				_SelectedTabTextFont = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Couleur du texte de l'onglet sélectionné")]
		private System.Drawing.Color _SelectedTabTextColor = System.Drawing.Color.Black;

		public System.Drawing.Color SelectedTabTextColor
		{
			get
			{
				return _SelectedTabTextColor;
			}
			set
			{
				// Applique la valeur
				_SelectedTabTextColor = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Couleur de la ligne de l'onglet survolé")]
		private System.Drawing.Color _OverTabLineColor = System.Drawing.Color.LightSteelBlue;

		public System.Drawing.Color OverTabLineColor
		{
			get
			{
				return _OverTabLineColor;
			}
			set
			{
				// Applique la valeur
				_OverTabLineColor = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Epaisseur de la ligne de l'onglet survolé")]
		private int _OverTabColorLineWidth = 1;

		public int OverTabColorLineWidth
		{
			get
			{
				return _OverTabColorLineWidth;
			}
			set
			{
				// Applique la valeur
				_OverTabColorLineWidth = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Police du texte de l'onglet survolé")]
		private System.Drawing.Font _OverTabTextFont = new System.Drawing.Font("Arial", 7f);

		public System.Drawing.Font OverTabTextFont
		{
			get
			{
				return _OverTabTextFont;
			}
			set
			{
				// Applique la valeur
				_OverTabTextFont = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Description("Couleur du texte de l'onglet survolé")]
		private System.Drawing.Color _OverTabTextColor = System.Drawing.Color.SteelBlue;

		public System.Drawing.Color OverTabTextColor
		{
			get
			{
				return _OverTabTextColor;
			}
			set
			{
				// Applique la valeur
				_OverTabTextColor = value;

				// Raffraichit l'affichage
				if (this.DesignMode) this.Invalidate();
			}
		}
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("Taille d'un onglet")]
		public System.Drawing.Size TabSize
		{
			get
			{
				// 27 tabs share the expanded width minus one control height, which leaves a
				// half-height end cap on each side. With ExpandWidth 290 and Height 20, (290 - 20)
				// / 27 gives a width of 10.
				return new System.Drawing.Size((ExpandWidth - this.Height) / 27, this.Height);
			}
		}
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("Taille de tous le système d'onglet")]
		public System.Drawing.Size TabsSize
		{
			get
			{
				return new System.Drawing.Size(TabSize.Width * 27, TabSize.Height);
			}
		}
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("Position du premier onglet")]
		public int FirstTabLeft
		{
			get
			{
				// Tabs are right-aligned against the right end cap. With the example above, 290 -
				// 10 - 270 gives 10, which equals the left cap width.
				return ExpandWidth - (this.Height / 2) - TabsSize.Width;
			}
		}
		[System.ComponentModel.Browsable(false)]
		[System.ComponentModel.Description("Retour le caractère sélectionné")]
		public string Char
		{
			get
			{
				string lRet = "";
				if ((CharTabIndex >= 0) && (CharTabIndex <= 26))
					lRet = CommonLib.Strings.GetAlphaCharFromIndex(CharTabIndex).ToUpper();
				return lRet;
			}
		}
		#endregion

		#region Init
		public CharTabsCtrl()
		{
			this.SetStyle(System.Windows.Forms.ControlStyles.DoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.ResizeRedraw, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.Selectable, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.SupportsTransparentBackColor, true);
			this.SetStyle(System.Windows.Forms.ControlStyles.UserPaint, true);

			SlideEnterTimer.Tick += new System.EventHandler(SlideEnterTimer_Tick);
			SlideEnterTimer.Interval = 1;

			SlideLeaveTimer.Tick += new System.EventHandler(SlideLeaveTimer_Tick);
			SlideLeaveTimer.Interval = 1;

			this.TabStop = false;
		}
		private void InitializeComponent()
		{
			this.SuspendLayout();
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Outside the designer, the control starts fully expanded and collapses only after the
		/// mouse enters and leaves.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			// Appel le controlleur de base
			base.OnLoad(e);

			// Si on est en mode visu
			if (!this.DesignMode)
			{
				// Fixe la largeur
				this.Width = ExpandWidth;
			}

			// Appel le resize
			OnResize(e);
		}
		protected override void OnResize(System.EventArgs e)
		{
			// Appel le controlleur de base
			base.OnResize(e);
		}
		#endregion

		#region DrawMode
		/// <summary>
		/// The collapsed look is detected by an exact width match with CollapseWidth. Any width
		/// between the two limits, such as mid-animation, paints the full tab strip.
		/// </summary>
		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			// Rendu du controle en haute qualité
			e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
			e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;

			this.SuspendLayout();

			// Background du controle
			using (System.Drawing.SolidBrush lBrush = new System.Drawing.SolidBrush((this.Width == CollapseWidth) ? CollapseBackColor : ExpandBackColor)) GfxLib.Draw.FillRoundRectangle(e.Graphics, new System.Drawing.Rectangle(0, 0, this.Width, this.Height), 8, lBrush, GfxLib.TPosition.All);
			System.Drawing.Color lBorderColor = System.Drawing.Color.Gray;
			using (System.Drawing.Pen lPen = new System.Drawing.Pen(lBorderColor)) GfxLib.Draw.RoundRectangle(e.Graphics, new System.Drawing.Rectangle(0, 0, this.Width, this.Height), 8, lPen, GfxLib.TPosition.All);

			// Si on as besoin d'afficher le caractère actif
			if (this.Width == CollapseWidth)
			{
				// Affiche le caractère actif
				using (System.Drawing.Font lFont = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Bold))
				GfxLib.Draw.Text(e.Graphics,
					(CharTabIndex > 0 ? CommonLib.Strings.GetAlphaCharFromIndex(CharTabIndex).ToUpper() : "#"),
					lFont,
					System.Drawing.Color.White, System.Drawing.Color.FromArgb(20, 0, 0, 0),
					1,
					new System.Drawing.Point(this.Width / 2, this.Height / 2),
					System.Drawing.ContentAlignment.MiddleCenter,
					System.Drawing.Text.TextRenderingHint.ClearTypeGridFit,
					System.Drawing.StringTrimming.None
					);
			}


			// Position du premier texte par deffaut
			int lPosition = 0;

			// Si il faut afficher tous les autres onglets
			if (this.Width != CollapseWidth)
			{
				// Position du premier texte par deffaut
				lPosition = this.Width - (this.Height / 2) - TabsSize.Width;

				// Affiche tous les onglets
				for (int i = 0; i <= 26; i++)
				{
					// Définit la police à utiliser
					System.Drawing.Font lTabFont = TabTextFont;
					if (CharTabIndex == i) lTabFont = SelectedTabTextFont;
					else if (MouseIndex == i) lTabFont = OverTabTextFont;
			
					// Définit la couleur à utiliser
					System.Drawing.Color lTabColor = TabTextColor;
					if (CharTabIndex == i) lTabColor = SelectedTabTextColor;
					else if (MouseIndex == i) lTabColor = OverTabTextColor;

					// Measured with the normal tab font on every tab, so the line height below is
					// the same whatever font draws the letter.
					int lTextWidth = GfxLib.Misc.GetTextWidth("X", TabTextFont);
					int lTextHeight = GfxLib.Misc.GetTextHeight("X", TabTextFont);

					string lCurrentChar = (i > 0) ? CommonLib.Strings.GetAlphaCharFromIndex(i).ToUpper() : "#";
					// Affiche le texte
					GfxLib.Draw.Text(e.Graphics,
						lCurrentChar,
						lTabFont,
						lTabColor, System.Drawing.Color.FromArgb(20, 0, 0, 0),
						1,
						new System.Drawing.Point(lPosition + TabSize.Width / 2, CharTabTopMargin + lTextHeight / 2),
						System.Drawing.ContentAlignment.MiddleCenter,
						System.Drawing.Text.TextRenderingHint.ClearTypeGridFit,
						System.Drawing.StringTrimming.None
						);

					// Smoothing is turned off so the underline and overline stay crisp one-pixel
					// lines, then restored for the next letter's text.
					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

					// Affiche la ligne sous le texte
					if (CharTabIndex == i)
					{
						lTextWidth = GfxLib.Misc.GetTextWidth(lCurrentChar, SelectedTabTextFont);
						// The top line sits just above the text and grows upward as the line width
						// increases; the bottom line sits at the text height.
						int lLineY1 = CharTabTopMargin - SelectedTabColorLineWidth + 1;
						int lLineY2 = CharTabTopMargin + lTextHeight + 0;
						int lOffsetLeft = (TabSize.Width - lTextWidth) / 2;

						// Both lines are drawn in SelectedTabLineColor for the selected tab and
						// OverTabLineColor for the hovered tab, each with its own line width.
						using (System.Drawing.Pen lPen = new System.Drawing.Pen(SelectedTabLineColor, SelectedTabColorLineWidth))
						{
							e.Graphics.DrawLine(lPen, new System.Drawing.Point(lPosition + lOffsetLeft, lLineY1), new System.Drawing.Point(lPosition + lOffsetLeft + lTextWidth, lLineY1));
							e.Graphics.DrawLine(lPen, new System.Drawing.Point(lPosition + lOffsetLeft, lLineY2), new System.Drawing.Point(lPosition + lOffsetLeft + lTextWidth, lLineY2));
						}
					}
					else if (MouseIndex == i)
					{
						lTextWidth = GfxLib.Misc.GetTextWidth(lCurrentChar, SelectedTabTextFont);
						int lLineY1 = CharTabTopMargin - OverTabColorLineWidth + 1;
						int lLineY2 = CharTabTopMargin + lTextHeight + 0;
						int lOffsetLeft = (TabSize.Width - lTextWidth) / 2;

						using (System.Drawing.Pen lPen = new System.Drawing.Pen(OverTabLineColor, OverTabColorLineWidth))
						{
							e.Graphics.DrawLine(lPen, new System.Drawing.Point(lPosition + lOffsetLeft, lLineY1), new System.Drawing.Point(lPosition + lOffsetLeft + lTextWidth, lLineY1));
							e.Graphics.DrawLine(lPen, new System.Drawing.Point(lPosition + lOffsetLeft, lLineY2), new System.Drawing.Point(lPosition + lOffsetLeft + lTextWidth, lLineY2));
						}
					}

					e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

					// Décale la position du prochain texte
					lPosition += TabSize.Width;
				}
			}

			if (this.Width != CollapseWidth)
			{
				// The left half-height strip is cleared to the parent colour before the end caps
				// are drawn, so the rounded cap does not show the tab background behind its
				// corners.
				using (System.Drawing.SolidBrush lBrush = new System.Drawing.SolidBrush(this.BackColor)) e.Graphics.FillRectangle(lBrush, new System.Drawing.Rectangle(-1, 0, this.Height / 2, this.Height));

				using (System.Drawing.SolidBrush lBrush = new System.Drawing.SolidBrush(lBorderColor))
				{
					GfxLib.Draw.FillRoundRectangle(e.Graphics, new System.Drawing.Rectangle(0, 0, this.Height / 2, this.Height), 8, lBrush, GfxLib.TPosition.Left);
					GfxLib.Draw.FillRoundRectangle(e.Graphics, new System.Drawing.Rectangle(this.Width - (this.Height / 2), 0, this.Height / 2, this.Height), 8, lBrush, GfxLib.TPosition.Right);
				}
			}

			this.ResumeLayout(true);
		}
		#endregion

		public bool IsValidTabIndex(int _Index)
		{
			bool lRet = false;
			if ((_Index >= 0) && (_Index <= 26)) lRet = true;
			return lRet;
		}
		/// <summary>
		/// Events are off only for this one assignment and are always turned back on, even when the
		/// index is rejected.
		/// </summary>
		public void SetTabIndex(int _Index, bool _Event)
		{
			EventEnabled = _Event;
			if ((_Index >= 0) && (_Index <= 26)) CharTabIndex = _Index;
			EventEnabled = true;
		}
		/// <summary>
		/// The index is assigned only when it differs from the current one and is in range. Events
		/// are always re-enabled afterwards.
		/// </summary>
		public void SetTabIndexFromLetter(string aChar, bool aEvent)
		{
			EventEnabled = aEvent;
			int lIndex = CommonLib.Strings.GetIndexFromAlphaChar(aChar);
			if (CharTabIndex != lIndex)
			if ((lIndex >= 0) && (lIndex <= 26)) CharTabIndex = lIndex;
			EventEnabled = true;
		}
		public string GetAlphaCharFromIndex()
		{
			string lRet = "";
			lRet = CommonLib.Strings.GetAlphaCharFromIndex(CharTabIndex).ToUpper();
			return lRet;
		}

		#region Mouse Actions
		/// <summary>
		/// Returns -1 unless the control is fully expanded, and for clicks left of the first tab.
		/// Clicks right of the last tab give 27 or more. Callers must range-check the result.
		/// </summary>
		private int PointToIndex(System.Drawing.Point _Point)
		{
			int lRet = -1;

			int lX = _Point.X - FirstTabLeft;

			if (this.Width == ExpandWidth && lX >= 0)
			{
				lRet = lX / TabSize.Width;
			}

			return lRet;
		}
		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
		{
			// Appel le controlleur de base
			base.OnMouseDown(e);
	
			// Change l'index du characteur sélectionné
			CharTabIndex = PointToIndex(new System.Drawing.Point(e.X, e.Y));

			// Raffraichit l'affichage
			this.Invalidate();
		}
		protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
		{
			// Appel le controlleur de base
			base.OnMouseMove(e);

			int lIndex = PointToIndex(new System.Drawing.Point(e.X, e.Y));
			if ((lIndex >= 0) && (lIndex <= 26))
			{
				MouseIndex = lIndex;
			}
			else
			{
				MouseIndex = -1;
			}

			// Raffraichit l'affichage
			this.Invalidate();
		}
		/// <summary>
		/// Starting the expand timer stops any collapse still running, so the two timers never both
		/// change the width.
		/// </summary>
		protected override void OnMouseEnter(System.EventArgs e)
		{
			// Appel le controlleur de base
			base.OnMouseEnter(e);

			MousePosition = new System.Drawing.Point(0, 0);
			MouseIndex = -1;
			MouseOver = true;

			if (CanCollapse)
			{
				SlideLeaveTimer.Stop();
				// An interval of 1 ms is clamped by the system timer resolution, so each step is
				// taken at the system's tick rate rather than every millisecond.
				SlideEnterTimer.Start();
			}

			this.Invalidate();
		}
		protected override void OnMouseLeave(System.EventArgs e)
		{
			// Appel le controlleur de base
			base.OnMouseLeave(e);

			MousePosition = new System.Drawing.Point(0, 0);
			MouseIndex = -1;
			MouseOver = false;

			if (CanCollapse)
			{
				SlideEnterTimer.Stop();
				SlideLeaveTimer.Start();
			}

			this.Invalidate();
		}
		#endregion

		#region Timers
		/// <summary>
		/// Grows the width by ExpandSpeed on each tick and clamps it to ExpandWidth on the last
		/// step, so the final width always equals ExpandWidth exactly. Paint and hit-testing depend
		/// on that exact equality.
		/// </summary>
		private void SlideEnterTimer_Tick(object sender, System.EventArgs e)
		{
			// Agrandit la taille du controle
			this.Width += ExpandSpeed;

			// Si la taille du controle est bonne
			if (this.Width >= ExpandWidth)
			{
				// Arrete le Timer
				SlideEnterTimer.Stop();

				// Applique la bonne taille
				this.Width = ExpandWidth;
			}
		}
		/// <summary>
		/// Mirrors the expand timer. It clamps to exactly CollapseWidth, which the paint code tests
		/// to switch to the single-letter look.
		/// </summary>
		private void SlideLeaveTimer_Tick(object sender, System.EventArgs e)
		{
			// Diminue la taille du controle
			this.Width -= CollapseSpeed;

			// Si la taille du controle est bonne
			if (this.Width <= CollapseWidth)
			{
				// Arrete le Timer
				SlideLeaveTimer.Stop();

				// Applique la bonne taille
				this.Width = CollapseWidth;
			}
		}
		#endregion

		#region Declaration - CharTabChangedEventArgs
		/// <summary>
		/// Carries the indexes and upper-case letters before and after a change. Index 0's letter
		/// comes from GetAlphaCharFromIndex, not "#".
		/// </summary>
		public class CharTabEventArgs : System.EventArgs
		{
			private int _OldIndex;
			private string _OldChar;
			private int _NewIndex;
			private string _NewChar;

			public CharTabEventArgs(int aOldIndex, int aNewIndex, string aOldChar, string aNewChar)
			{
				_OldIndex = aOldIndex;
				_NewIndex = aNewIndex;
				_OldChar = aOldChar;
				_NewChar = aNewChar;
			}

			public int OldIndex { get { return _OldIndex; } }
			public string OldChar { get { return _OldChar; } }
			public int NewIndex { get { return _NewIndex; } }
			public string NewChar { get { return _NewChar; } }
		}
		public delegate void CharTabEventHandler(object sender, CharTabEventArgs e);
		public event CharTabEventHandler CharTabChanged;
		/// <summary>
		/// Raised after the new index has been stored, before AfterCharTabChange.
		/// </summary>
		protected virtual void OnCharTabChanged(CharTabEventArgs e)
		{
			// Avant de déclencher l'événement,
			// effectuez une simple vérification de null en utilisant une variable locale
			CharTabEventHandler lTmp = CharTabChanged;
			if (lTmp != null)
			{
				// Lorsque vous déclenchez l'événement, transmettez toujours le type de l'événement comme argument
				// (par ex. "this" en C#).
				lTmp(this, e);
			}
		}

		public delegate void BeforeCharTabChangeHandler(object sender, CharTabEventArgs e);
		public event BeforeCharTabChangeHandler BeforeCharTabChange;
		/// <summary>
		/// Raised before the new index is stored. Handlers cannot cancel the change.
		/// </summary>
		protected virtual void OnBeforeCharTabChange(CharTabEventArgs e)
		{
			// Avant de déclencher l'événement,
			// effectuez une simple vérification de null en utilisant une variable locale
			BeforeCharTabChangeHandler lTmp = BeforeCharTabChange;
			if (lTmp != null)
			{
				// Lorsque vous déclenchez l'événement, transmettez toujours le type de l'événement comme argument
				// (par ex. "this" en C#).
				lTmp(this, e);
			}
		}

		public delegate void AfterCharTabChangeHandler(object sender, CharTabEventArgs e);
		public event AfterCharTabChangeHandler AfterCharTabChange;
		protected virtual void OnAfterCharTabChange(CharTabEventArgs e)
		{
			// Avant de déclencher l'événement,
			// effectuez une simple vérification de null en utilisant une variable locale
			AfterCharTabChangeHandler lTmp = AfterCharTabChange;
			if (lTmp != null)
			{
				// Lorsque vous déclenchez l'événement, transmettez toujours le type de l'événement comme argument
				// (par ex. "this" en C#).
				lTmp(this, e);
			}
		}
		#endregion
	}
}
