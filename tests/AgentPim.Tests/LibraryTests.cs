/*
 * Checks the embedded control, graphics, string, date, file, registry and settings helpers through
 * their public calls. Controls are mostly rendered to bitmaps with Paint.Render, then checked by
 * looking for a colour with Has or by counting dark pixels. Each test gets its own temp folder.
 * The constructor makes sure the current user's Run key exists, and Dispose deletes the folder and
 * the Software\AgentPimTests subtree. Protected handlers and private fields named as strings go
 * through AgentProcess.Raise and AgentProcess.Get, and timers through ControlsTests.Tick.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using MiscCtrl;
using Xunit;

namespace AgentPim.Tests
{
    /// <summary>
    /// Les bibliothèques que l'agent embarque (L1 à L19), par leurs appels publics.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// Used as the value name for the start-up entry and as the registry path prefix. Dispose
        /// deletes Software\ plus this name together with its subtree.
        /// </summary>
        private const string TestKey = "AgentPimTests";
        private readonly string TempDir = Path.Combine(Path.GetTempPath(), "agentpim-" + Guid.NewGuid().ToString("N"));

        public LibraryTests()
        {
            Directory.CreateDirectory(TempDir);
            // Creates the Run key when it is missing. Only its existence matters here, so the
            // handle is closed at once.
            Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run").Close();
        }

        public void Dispose()
        {
            Directory.Delete(TempDir, true);
            // The false argument means no exception when a test never wrote the key.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\" + TestKey, false);
        }

        private static bool Has(Bitmap ABitmap, Func<Color, bool> APixel)
        {
            // Walks every pixel, column by column, and stops at the first one that matches.
            for (int x = 0; x < ABitmap.Width; x++)
                for (int y = 0; y < ABitmap.Height; y++)
                    if (APixel(ABitmap.GetPixel(x, y))) return true;
            return false;
        }

        // Les pixels semi-transparents perdent un peu de précision dans une image GDI+
        private static void Near(Color AExpected, Color AActual)
        {
            // Allows 2 per channel, so an expected alpha of 100 accepts anything from 98 to 102.
            Assert.True(Math.Abs(AExpected.A - AActual.A) <= 2 && Math.Abs(AExpected.R - AActual.R) <= 2 && Math.Abs(AExpected.G - AActual.G) <= 2 && Math.Abs(AExpected.B - AActual.B) <= 2, AExpected + " / " + AActual);
        }

        /// <summary>
        /// A strong red with little green or blue. Anti-aliased edges of a red image still qualify.
        /// </summary>
        private static bool IsRed(Color c) => c.R > 200 && c.G < 60 && c.B < 60;
        /// <summary>
        /// Equal channels below 240 leave out pure white backgrounds, so only drawn greys count.
        /// </summary>
        private static bool IsGrey(Color c) => c.R == c.G && c.G == c.B && c.R < 240;

        [Fact]
        public void L1_ImageButtonGreysAndFadesItsImageWhenDisabled()
        {
            // The image fills the whole button, so the centre pixel is pure red while enabled.
            // Disabled, it must be grey and brighter than 76, the grey that GrayScale gives for
            // pure red in the graphics helpers test, so the image is faded as well as greyed.
            var _Button = new ImageBtn { BackColor = Color.White, Size = new Size(20, 20), Image = Paint.Filled(20, 20, Color.Red) };
            Assert.Equal(Color.Red.ToArgb(), Paint.Render(_Button).GetPixel(10, 10).ToArgb());
            _Button.Enabled = false;
            Color _Disabled = Paint.Render(_Button).GetPixel(10, 10);
            Assert.True(IsGrey(_Disabled) && _Disabled.R > 76, _Disabled.ToString());
        }

        [Fact]
        public void L2_WebFlatButtonDrawsItsImageAtOpacityAndGreyWhenDisabled()
        {
            var _Button = new WebFlatBtn { BackColor = Color.White, Size = new Size(60, 30), Image = Paint.Filled(16, 16, Color.Red), Text = "" };
            // With an empty Text, any red can only come from the image.
            Assert.True(Has(Paint.Render(_Button), IsRed));
            _Button.ImageOpacity = 0;
            // An ImageOpacity of 0 makes the image vanish completely.
            Assert.False(Has(Paint.Render(_Button), IsRed));
            _Button.ImageOpacity = 100;
            _Button.Enabled = false;
            // At full opacity, a disabled button still shows no red, so the disabled image is
            // drawn grey.
            Assert.False(Has(Paint.Render(_Button), IsRed));
        }

        [Fact]
        public void L2_WebFlatButtonBlinksItsTextAndFollowsTheHoverFont()
        {
            // The full block character shows up as dark pixels. The hover font is 24 pt against 6
            // pt, four times larger each way, so the glyph covers roughly sixteen times the area.
            // The test asks for more than four times the dark pixels.
            var _Button = new WebFlatBtn { BackColor = Color.White, Size = new Size(100, 40), Text = "█", Font = new Font("Arial", 6), ForeColor = Color.Black, OverTextColor = Color.Black, OverTextFont = new Font("Arial", 24) };
            int _Normal = Paint.DarkCount(Paint.Render(_Button));
            Assert.True(_Normal > 0);
            bool _Entered = false, _Released = false;
            _Button.MouseEnter += (sender, e) => _Entered = true;
            _Button.MouseUp += (sender, e) => _Released = true;
            // Raising the protected handlers must still fire the public MouseEnter and MouseUp
            // events. After the mouse up, the hover font is still in use.
            AgentProcess.Raise(_Button, "OnMouseEnter", EventArgs.Empty);
            AgentProcess.Raise(_Button, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.True(_Entered && _Released);
            Assert.True(Paint.DarkCount(Paint.Render(_Button)) > 4 * _Normal);

            _Button.BlinkText = true;
            // One tick of the blink timer hides the text, so no dark pixels remain.
            ControlsTests.Tick(_Button, "BlinkTimer");
            Assert.Equal(0, Paint.DarkCount(Paint.Render(_Button)));
        }

        [Fact]
        public void L3_StringListFindsSelectsAndDeletesItemsById()
        {
            var _List = new WebFlatStringList { Size = new Size(150, 100) };
            // Ids 10 and 20 can be found by id and by name. Once 10 is deleted it gives -1, and 20
            // moves up to index 0.
            _List.Add(10, 0, "dossier", "Dossier");
            _List.Add(20, 1, "fichier", "Fichier");
            Assert.Equal(1, _List.GetIndexFromId(20));
            Assert.Equal(1, _List.GetIndexFromName("fichier"));
            _List.SelectedIndex = 1;
            Assert.Equal(20, _List.SelectedId);
            Assert.Equal("fichier", _List.SelectedName);
            _List.Delete(10);
            Assert.Equal(-1, _List.GetIndexFromId(10));
            Assert.Equal(0, _List.GetIndexFromId(20));
        }

        [Fact]
        public void L3_StringListScrollsToKeepTheSelectionInView()
        {
            // 10 lignes de 20 px dans 60 px : 3 lignes visibles et une barre de défilement
            var _List = new WebFlatStringList { Size = new Size(150, 60) };
            for (int i = 0; i < 10; i++) _List.Add(i, 0, "n" + i, "Ligne " + i);
            _List.SelectedIndex = 0;
            // Three Down presses from row 0 select row 3. With three rows visible, the view must
            // start at row 1 to show rows 1 to 3.
            for (int i = 0; i < 3; i++) AgentProcess.Raise(_List, "OnKeyDown", new KeyEventArgs(Keys.Down));
            Assert.Equal(3, _List.SelectedIndex);
            Assert.Equal(1, AgentProcess.Get<int>(_List, "FirstIndexVisible"));
            // Bringing row 9 into view puts it at the bottom, so the first visible row is 9 - 3 +
            // 1 = 7.
            _List.SetVisibleItem(9);
            Assert.Equal(7, AgentProcess.Get<int>(_List, "FirstIndexVisible"));
            // Un clic gauche sur la ligne déjà sélectionnée ne fait pas défiler
            _List.SelectedIndex = 8;
            // With row 7 on top, y = 25 falls in the second visible row (20 to 39 px), which is
            // row 8, the one already selected.
            _List.SelectFromPosition(MouseButtons.Left, new Point(10, 25));
            Assert.Equal(7, AgentProcess.Get<int>(_List, "FirstIndexVisible"));

            // Survol d'une ligne puis clic sur la barre : la liste défile, rien n'est sélectionné
            _List.SelectedIndex = -1;
            // The first move hovers a row and the second moves onto the scroll bar at x = 148 of
            // the 150 px width. The press there must scroll the list back to row 0 without
            // selecting the hovered row.
            AgentProcess.Raise(_List, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 10, 5, 0));
            AgentProcess.Raise(_List, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 148, 10, 0));
            AgentProcess.Raise(_List, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 148, 10, 0));
            Assert.Equal(-1, _List.SelectedIndex);
            Assert.Equal(0, AgentProcess.Get<int>(_List, "FirstIndexVisible"));

            _List.SelectedIndex = 5;
            // Clear resets both the selection and the first visible row.
            _List.Clear();
            Assert.Equal(-1, _List.SelectedIndex);
            Assert.Equal(0, AgentProcess.Get<int>(_List, "FirstIndexVisible"));
        }

        [Fact]
        public void L4_ImageGridCountsPartialRowsAsWholeRows()
        {
            // At 150 px wide with 50 px images and no margins or spacing, 3 columns fit. Seven
            // images need 3 rows, the last one partial. 3 × 50 = 150 px fits in 500, so there is
            // no scroll bar.
            var _Viewer = new ImagesListViewer { Size = new Size(150, 500), ImagesSize = new Size(50, 50), ImagesMargin = new Padding(0), ColumnsSpacing = 0, RowsSpacing = 0 };
            for (int i = 0; i < 7; i++) _Viewer.Add(i, "Image " + i, Paint.Filled(50, 50, Color.Blue));
            Assert.Equal(3, _Viewer.ColumnsCount);
            Assert.Equal(3, _Viewer.RowsCount);
            Assert.False(_Viewer.VerticalScrollBarVisible);
            // At 120 px, the 150 px of rows overflow. 120 / 50 = 2.4 counts as 3 visible rows.
            _Viewer.Height = 120;
            Assert.True(_Viewer.VerticalScrollBarVisible);
            Assert.Equal(3, _Viewer.VisibleRowsCount);
            // Six images are left, exactly two full rows.
            _Viewer.Delete(3);
            Assert.Equal(6, _Viewer.ImagesCount);
            Assert.Equal(2, _Viewer.RowsCount);
        }

        [Fact]
        public void L4_ImageGridSurvivesNarrowWidthsEmptyImagesAndClear()
        {
            // A 30 px width is narrower than one image, yet one column is still used, so two
            // images make two rows. Rendering must not fail, and a null image is accepted.
            var _Viewer = new ImagesListViewer { BackColor = Color.White, Size = new Size(30, 200), ImagesSize = new Size(50, 50), ImagesMargin = new Padding(0), ColumnsSpacing = 0, RowsSpacing = 0 };
            _Viewer.Add(1, "Un & <deux>", Paint.Filled(50, 50, Color.Blue));
            _Viewer.Add(2, "Sans image", null);
            Assert.Equal(2, _Viewer.RowsCount);
            Paint.Render(_Viewer);
            var _DataSet = new DataSet();
            // ToXmlString must escape the label so that DataSet reads it back exactly as written.
            _DataSet.ReadXml(new StringReader(_Viewer.ToXmlString("Image")));
            Assert.Equal("Un & <deux>", _DataSet.Tables["Image"].Rows[0]["Label"]);
            _Viewer.SelectedIndex = 1;
            _Viewer.Clear();
            // After Clear nothing is selected, and SelectedId gives -1.
            Assert.Equal(-1, _Viewer.SelectedId);

            // Les marges comptent dans la hauteur : 2 lignes de 70 px dépassent 120 px
            _Viewer = new ImagesListViewer { Size = new Size(150, 120), ImagesSize = new Size(50, 50), ImagesMargin = new Padding(0, 10, 0, 10), ColumnsSpacing = 0, RowsSpacing = 0 };
            // At three images per 150 px row, six images make the two rows.
            for (int i = 0; i < 6; i++) _Viewer.Add(i, "", Paint.Filled(50, 50, Color.Blue));
            Assert.True(_Viewer.VerticalScrollBarVisible);

            // L'ombre de gauche se peint au bord du contrôle, où qu'il soit dans son parent
            _Viewer = new ImagesListViewer { BackColor = Color.White, Location = new Point(50, 20), Size = new Size(100, 100) };
            _Viewer.Shadow.LeftVisible = true;
            _Viewer.Shadow.LeftImage = Paint.Filled(3, 1, Color.Lime);
            // x = 1 lies inside the 3 px wide shadow in the control's own coordinates, even though
            // the control sits at 50,20.
            Assert.Equal(Color.Lime.ToArgb(), Paint.Render(_Viewer).GetPixel(1, 50).ToArgb());
        }

        [Fact]
        public void L5_VersionsViewerGreysUncheckedFeatures()
        {
            // Only the first version is checked for the Alarmes row. The check image must be drawn
            // in red, and some mid grey (100 to 200) must also appear.
            var _Viewer = new VersionsCompareViewer { BackColor = Color.White, Size = new Size(400, 120), CheckImage = Paint.Filled(16, 16, Color.Red), Version1Visible = true, Version2Visible = true };
            _Viewer.Items.Add(true, false, false, false, "Alarmes");
            Bitmap _Painted = Paint.Render(_Viewer);
            Assert.True(Has(_Painted, IsRed));
            Assert.True(Has(_Painted, c => c.R == c.G && c.G == c.B && c.R > 100 && c.R < 200));
        }

        [Fact]
        public void L6_AlphabetTabsMoveToALetterAndTellWhichOne()
        {
            var _Tabs = new CharTabsCtrl();
            string _NewChar = null;
            _Tabs.CharTabChanged += (sender, e) => _NewChar = e.NewChar;
            // The letter c gives index 3, which maps back to upper-case C. Passing true raises
            // CharTabChanged with that letter.
            _Tabs.SetTabIndexFromLetter("c", true);
            Assert.Equal(3, _Tabs.CharTabIndex);
            Assert.Equal("C", _Tabs.GetAlphaCharFromIndex());
            Assert.Equal("C", _NewChar);
            _NewChar = null;
            // Passing false changes the index without raising the event.
            _Tabs.SetTabIndex(5, false);
            Assert.Null(_NewChar);
            // Index 40 is out of range and leaves the index at 5.
            _Tabs.SetTabIndex(40, true);
            Assert.Equal(5, _Tabs.CharTabIndex);
        }

        [Fact]
        public void L6_AlphabetTabsRepaintWhenTheIndexChangesFromCode()
        {
            var _Tabs = new CharTabsCtrl();
            var _Form = new Form();
            _Form.Controls.Add(_Tabs);
            // Showing the form creates the control, so a call to Invalidate actually raises
            // Invalidated.
            _Form.Show();
            bool _Invalidated = false;
            _Tabs.Invalidated += (sender, e) => _Invalidated = true;
            // Setting the index from code, even without the event, must still invalidate the
            // control.
            _Tabs.SetTabIndex(4, false);
            Assert.True(_Invalidated);
            _Form.Dispose();
        }

        [Fact]
        public void L7_ComboBoxesListFrenchNamedColoursAndColouredItems()
        {
            var _Colors = new ColorComboBox();
            // OnDropDown is protected on ComboBox, so it is invoked through reflection to fill the
            // list.
            typeof(ComboBox).GetMethod("OnDropDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(_Colors, new object[] { EventArgs.Empty });
            Assert.Contains(KnownColor.Red, _Colors.Items.Cast<KnownColor>());
            Assert.Contains(KnownColor.Transparent, _Colors.Items.Cast<KnownColor>());
            // Red and Transparent appear but PapayaWhip does not, so the list holds only part of
            // KnownColor.
            Assert.DoesNotContain(KnownColor.PapayaWhip, _Colors.Items.Cast<KnownColor>());
            Assert.Equal("rouge", GfxLib.Colors.Name.Get(CommonType.Language.Item.French, "red"));
            // A language with no name for the colour gives an empty string.
            Assert.Equal("", GfxLib.Colors.Name.Get(CommonType.Language.Item.German, "red"));

            var _Items = new ColoredItemComboBox();
            // Each item carries an id and two colours. IndexOfId finds id 8 at position 1.
            _Items.Add(4, "Urgent", Color.White, Color.Red);
            _Items.Add(8, "Normal", Color.Black, Color.White);
            Assert.Equal(1, _Items.IndexOfId(8));
            _Items.SelectedIndex = 0;
            Assert.Equal("Urgent", _Items.SelectedItemObject().ToString());
        }

        [Fact]
        public void L7_ComboBoxesDrawPlainTextAndReadOnlyItems()
        {
            Bitmap _Bitmap = Paint.Filled(100, 20, Color.White);
            // The type is found by name in the assembly that holds ImageBtn. Activator is allowed
            // to use a non-public constructor.
            var _Box = (ComboBox)Activator.CreateInstance(typeof(ImageBtn).Assembly.GetType("MiscCtrl.ComboBoxEx"), true);
            _Box.Items.Add("█████");
            using (Graphics g = Graphics.FromImage(_Bitmap))
                AgentProcess.Raise(_Box, "OnDrawItem", new DrawItemEventArgs(g, new Font("Arial", 10), new Rectangle(0, 0, 100, 20), 0, DrawItemState.None, Color.Black, Color.White));
            Assert.True(Paint.DarkCount(_Bitmap) > 0);

            // En lecture seule, l'élément survolé garde un texte lisible
            _Bitmap = Paint.Filled(100, 20, Color.White);
            var _ReadOnly = new ModComboBox { ReadOnly = true };
            _ReadOnly.Items.Add("█████");
            using (Graphics g = Graphics.FromImage(_Bitmap))
                AgentProcess.Raise(_ReadOnly, "OnDrawItem", new DrawItemEventArgs(g, new Font("Arial", 10), new Rectangle(0, 0, 100, 20), 0, DrawItemState.Selected));
            Assert.True(Paint.DarkCount(_Bitmap) > 0);
        }

        [Fact]
        public void L9_GridPaintsSelectedOddAndEvenRowsWithItsColours()
        {
            var _Grid = new CustomGrid.ModDataGridView
            {
                Size = new Size(200, 100), RowHeadersVisible = false, ColumnHeadersVisible = false, AllowUserToAddRows = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect, CellBorderStyle = DataGridViewCellBorderStyle.None,
                RowsBackColorTop = Color.Blue, RowsBackColorBottom = Color.Blue,
                AlternatingRowsBackColorTop = Color.Lime, AlternatingRowsBackColorBottom = Color.Lime,
                SelectionRowBackColorTop = Color.Red, SelectionRowBackColorBottom = Color.Red
            };
            _Grid.Columns.Add("Nom", "Nom");
            _Grid.Columns.Add("Note", "Note");
            for (int i = 0; i < 3; i++) _Grid.Rows.Add("", "");
            // Only data rows are painted by DefaultCellBackGround. Setting Handled keeps the
            // default painting from covering them.
            _Grid.CellPainting += (sender, e) => { if (e.RowIndex >= 0) { CustomGrid.Draw.DefaultCellBackGround(e, _Grid); e.Handled = true; } };
            var _Form = new Form();
            _Form.Controls.Add(_Grid);
            _Form.Show();
            // Row 0 uses the normal colour (blue), row 1 the alternating colour (lime), and row 2,
            // current under full-row selection, the selection colour (red). Each row is sampled at
            // half its height.
            _Grid.CurrentCell = _Grid.Rows[2].Cells[0];
            Bitmap _Painted = Paint.Render(_Grid);
            int _Height = _Grid.Rows[0].Height;
            Assert.Equal(Color.Blue.ToArgb(), _Painted.GetPixel(10, _Height / 2).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), _Painted.GetPixel(10, _Height + _Height / 2).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), _Painted.GetPixel(10, 2 * _Height + _Height / 2).ToArgb());

            // The spec "Note:60%Remarque%" shows Note 60 px wide under the header Remarque. Nom,
            // which is not listed, is hidden, and the unknown name Inconnue is ignored.
            DataBaseLib.DataGrid.VisibleColumns(_Grid, new[] { "Note:60%Remarque%", "Inconnue" });
            Assert.False(_Grid.Columns["Nom"].Visible);
            Assert.Equal("Remarque", _Grid.Columns["Note"].HeaderText);
            Assert.Equal(60, _Grid.Columns["Note"].Width);
            // Only Note is visible, at index 1.
            Assert.Equal(1, DataBaseLib.DataGrid.GetLastVisibleColumnIndex(_Grid));
            // Au-delà de neuf colonnes, les index d'affichage se comparent en nombres
            var _Wide = new DataGridView();
            for (int i = 0; i < 11; i++) _Wide.Columns.Add("C" + i, "C" + i);
            // With 11 columns, the last one has index 10. A text comparison would place "9" after
            // "10".
            Assert.Equal(10, DataBaseLib.DataGrid.GetLastVisibleColumnIndex(_Wide));
            for (int i = 0; i < 9; i++) _Wide.Columns[i].Visible = false;
            // With columns 0 to 8 hidden, the first visible column is 9.
            Assert.Equal(9, DataBaseLib.DataGrid.GetFirstVisibleColumnIndex(_Wide));
            // BottomRight maps to the ContentAlignment of the same name.
            Assert.Equal(ContentAlignment.BottomRight, CustomGrid.Tools.DataGridViewContentAlignmentToContentAlignment(DataGridViewContentAlignment.BottomRight));
            _Form.Dispose();
        }

        // Le verre dans une image, ou peint sur ASurface quand elle est donnée
        private static Image Glass(bool AEnabled, params Graphics[] ASurface)
        {
            // Positional arguments for VistaGlass: a 60 × 30 size, empty text, a red 10 × 10
            // image, the enabled flag, then colours, states and rendering options.
            object[] _Arguments = { new SizeF(60, 30), "", new Font("Arial", 8), Color.Black, 0, Paint.Filled(10, 10, Color.Red), AEnabled,
                true, true, 4, 1, 1, 2, 2, Color.White, Color.Black, Color.White, Color.LightBlue, Color.SkyBlue, Color.SteelBlue, Color.LightSteelBlue,
                Color.Navy, Color.Navy, Color.White, Color.White, GlassCtrl.TState.Default, TextImageRelation.ImageBeforeText, GlassCtrl.TAlignment.MiddleCenter,
                GlassCtrl.TOrientation.Horizontal, "", new Font("Arial", 7), Color.Gray, 0, Color.Black, 0, GlassCtrl.TDefaultRendering.DrawAll,
                GlassCtrl.TOverRendering.DrawAll, CompositingQuality.HighQuality, SmoothingMode.AntiAlias, TextRenderingHint.AntiAlias,
                255, false, GlassCtrl.BlinkState.Show, false, GlassCtrl.BlinkState.Show };
            // Picks the overload by parameter count. When a Graphics is passed, the list is one
            // longer and the Graphics goes first.
            return (Image)typeof(GlassCtrl.Draw).GetMethods().Single(m => m.Name == "VistaGlass" && m.GetParameters().Length == _Arguments.Length + ASurface.Length)
                .Invoke(null, ASurface.Cast<object>().Concat(_Arguments).ToArray());
        }

        [Fact]
        public void L10_GlassDrawsBodyAndImageAndGreysThemWhenDisabled()
        {
            Bitmap _Enabled = (Bitmap)Glass(true);
            Assert.True(Has(_Enabled, IsRed));
            // "Blue exceeds red by more than 40" detects the bluish glass body.
            Assert.True(Has(_Enabled, c => c.B > c.R + 40));
            Bitmap _Disabled = (Bitmap)Glass(false);
            Assert.False(Has(_Disabled, IsRed));
            Assert.False(Has(_Disabled, c => c.B > c.R + 40));
            // Disabled, neither red nor blue remains, and a grey darker than 220 must be present.
            Assert.True(Has(_Disabled, c => IsGrey(c) && c.R < 220));
            // Peint sur la surface d'un contrôle, le verre a le même corps
            Bitmap _Surface = Paint.Filled(60, 30, Color.White);
            // This call paints straight onto the surface, so only the bitmap is checked.
            using (Graphics g = Graphics.FromImage(_Surface)) Glass(true, g);
            Assert.True(Has(_Surface, c => c.B > c.R + 40));
        }

        [Fact]
        public void L11_GraphicsHelpersDrawAndTransformImages()
        {
            Bitmap _Bitmap = Paint.Filled(40, 20, Color.White);
            using (Graphics g = Graphics.FromImage(_Bitmap))
            {
                // The left half gets a blue filled rectangle and the right half red block text.
                GfxLib.Draw.Rectangle(g, new Rectangle(0, 0, 20, 20), Color.Blue, Color.Black, 0);
                GfxLib.Draw.TextRectWithShadow(g, "██", new Font("Arial", 10), Color.Red, Color.Transparent, 0, new Rectangle(20, 0, 20, 20), ContentAlignment.MiddleCenter, TextRenderingHint.AntiAlias, StringTrimming.None);
            }
            Assert.Equal(Color.Blue.ToArgb(), _Bitmap.GetPixel(10, 10).ToArgb());
            // Only the right half is searched, so the red has to come from the text.
            Assert.True(Has(_Bitmap.Clone(new Rectangle(20, 0, 20, 20), _Bitmap.PixelFormat), IsRed));
            // Arrondi à droite seulement : pas d'éperon sur le coin arrondi, bord gauche complet
            Bitmap _Round = Paint.Filled(40, 20, Color.White);
            using (Graphics g = Graphics.FromImage(_Round)) GfxLib.Draw.RoundRectangle(g, new Rectangle(0, 0, 40, 20), 6, Pens.Black, GfxLib.TPosition.Right);
            // With a radius of 6, the top right pixel (38,0) stays white, while the square left
            // edge is black at (0,3).
            Assert.Equal(Color.White.ToArgb(), _Round.GetPixel(38, 0).ToArgb());
            Assert.Equal(Color.Black.ToArgb(), _Round.GetPixel(0, 3).ToArgb());

            // The source is pure red at alpha 200.
            Bitmap _Red = Paint.Filled(2, 2, Color.FromArgb(200, 255, 0, 0));
            // Opacity 50 halves the alpha, 200 → 100.
            Near(Color.FromArgb(100, 255, 0, 0), GfxLib.Images.Opacity(_Red, 50).GetPixel(0, 0));
            // GrayScale at -100 turns red into grey 76 and also halves the alpha, 200 → 100.
            Near(Color.FromArgb(100, 76, 76, 76), GfxLib.Images.GrayScale(_Red, -100).GetPixel(0, 0));
            // ConvertToGrayScale keeps alpha 200, and at -50 gives a dark grey of 26.
            Near(Color.FromArgb(200, 26, 26, 26), GfxLib.Images.ConvertToGrayScale(_Red, -50).GetPixel(0, 0));
            // AlphaChange 100 brings the alpha up to 255.
            Near(Color.FromArgb(255, 255, 0, 0), GfxLib.Images.AlphaChange(_Red, 100).GetPixel(0, 0));
            // IntensityChange 50 lifts green and blue from 0 to 50, while red stays at 255.
            Near(Color.FromArgb(200, 255, 50, 50), GfxLib.Images.IntensityChange(_Red, 50).GetPixel(0, 0));
            // A contrast of -50 on (30,255,0) gives 30 → 0 and 255 → 205.
            Assert.Equal(Color.FromArgb(0, 205, 0), GfxLib.Misc.ChangeContrastColor(Color.FromArgb(30, 255, 0), -50));
            // The right edge is exclusive: x = 19 is inside a rectangle 20 px wide and x = 20 is
            // outside.
            Assert.True(GfxLib.Misc.PointIsInRectangle(new Point(19, 0), new Rectangle(0, 0, 20, 20)));
            Assert.False(GfxLib.Misc.PointIsInRectangle(new Point(20, 0), new Rectangle(0, 0, 20, 20)));
            Assert.True(GfxLib.Misc.GetTextWidth("MMMM", new Font("Arial", 10)) > GfxLib.Misc.GetTextWidth("M", new Font("Arial", 10)));
            // An unknown resource name gives null.
            Assert.Null(GfxLib.Resources.GetResource("absente.png"));
        }

        [Fact]
        public void L12_StringHelpersCutSplitAndLookUp()
        {
            // With one separator, the result is the text between its first two occurrences, or
            // empty when it occurs only once.
            Assert.Equal("bc", CommonLib.Strings.GetStringBetween("a|bc|d", "|"));
            Assert.Equal("", CommonLib.Strings.GetStringBetween("a|bc", "|"));
            // "x|x|y" gives the x between the first and second bars.
            Assert.Equal("x", CommonLib.Strings.GetStringBetween("x|x|y", "|"));
            // Index 9 gives lower-case i, counting a as 1.
            Assert.Equal("i", CommonLib.Strings.GetAlphaCharFromIndex(9));
            Assert.True(CommonLib.Strings.IsLetter("Noël"));
            Assert.False(CommonLib.Strings.IsLetter("a1"));
            Assert.Equal("x", CommonLib.Strings.GetStringBetween("[x]", "[", "]"));
            Assert.Equal("Ecole a Noel", CommonLib.Strings.AccentReplace("École à Noël"));
            // A leading minus and a comma as the decimal mark both count as numeric.
            Assert.True(CommonLib.Strings.IsNumeric("-1,5"));
            Assert.False(CommonLib.Strings.IsNumeric("1a"));
            var _List = new CommonLib.StringsList();
            // Each line is split at its first '=', so Ville keeps "Lyon=Centre". A leading * tags
            // Nom and is not part of its name.
            _List.FromString("*Nom=Dupont\r\nVille=Lyon=Centre\r\n");
            Assert.Equal("Dupont", _List.GetValue("Nom"));
            Assert.Equal("Lyon=Centre", _List.GetValue("Ville"));
            Assert.Equal(new[] { "Nom" }, _List.NamesTagedToArray());
            // "b, a, b" comes out as "a, b", not in the order first seen.
            Assert.Equal(new[] { "a", "b" }, CommonLib.StringsArray.RemoveDuplicatedItems(new[] { "b", "a", "b" }));
            Assert.Equal(new[] { "a" }, CommonLib.StringsArray.RemoveEmptyString(new[] { "", "a" }));
        }

        [Fact]
        public void L13_DatesFollowIsoWeeksAndFrenchOrdering()
        {
            // 1 January 2021 was a Friday, so by ISO 8601 it falls in week 53 of 2020.
            Assert.Equal(53, CommonLib.DatesTimes.GetWeekNumber(new DateTime(2021, 1, 1)));
            Assert.False(CommonLib.DatesTimes.IsInSameWeek(new DateTime(2025, 12, 10), new DateTime(2026, 12, 9)));
            // Tuesday 31 December 2024 and 2 January 2025 both fall in ISO week 1 of 2025.
            Assert.True(CommonLib.DatesTimes.IsInSameWeek(new DateTime(2024, 12, 31), new DateTime(2025, 1, 2)));
            // L'anniversaire du mois n'est pas encore passé : l'année en cours ne compte pas
            var _Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Switches to fr-FR so the wording is French, and restores the previous culture right
            // after.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            // The third anniversary is tomorrow, so the age is still 2 years and 11 months.
            Assert.StartsWith("2 ans, 11 mois et ", CommonLib.DatesTimes.GetOldStr(DateTime.Now.AddYears(-3).AddDays(1)));
            System.Threading.Thread.CurrentThread.CurrentCulture = _Culture;
            // 13 December 2026 is a Sunday. The first day of that week is Monday 7 December.
            Assert.True(CommonLib.DatesTimes.IsWeekEnd(new DateTime(2026, 12, 13)));
            Assert.Equal(new DateTime(2026, 12, 7), CommonLib.DatesTimes.GetFirstDayOfWeek(new DateTime(2026, 12, 13)));
            // 2024 is a leap year, so February ends on the 29th.
            Assert.Equal(new DateTime(2024, 2, 29), CommonLib.DatesTimes.GetLastDaysOfMonth(2, 2024));
            Assert.Equal(4, CommonLib.DatesTimes.GetQuarter(new DateTime(2026, 12, 13)));
        }

        [Fact]
        public void L14_FilesAreCopiedWithoutOverwriteAndDisksAskWmi()
        {
            // The trailing '/' lets file names be appended directly.
            string _Source = Path.Combine(TempDir, "source") + "/";
            string _Target = Path.Combine(TempDir, "cible") + "/";
            Assert.True(CommonLib.Directories.CreateIfNotExist(_Source));
            CommonLib.Directories.CreateIfNotExist(_Target);
            File.WriteAllText(_Source + "a.txt", "neuf");
            File.WriteAllText(_Source + "b.log", "journal");
            File.WriteAllText(_Target + "a.txt", "ancien");
            // Only *.txt is copied. With false, the a.txt already in the target keeps its old
            // content.
            Assert.True(CommonLib.Files.CopyAllFiles(_Source, _Target, "*.txt", false));
            Assert.Equal("ancien", File.ReadAllText(_Target + "a.txt"));
            Assert.False(File.Exists(_Target + "b.log"));
            Assert.True(CommonLib.Files.DeleteAllFilesInDir(_Source, "*.log"));
            Assert.False(File.Exists(_Source + "b.log"));
            // A plain text file gives an empty version string.
            Assert.Equal("", CommonLib.Files.GetVersionStr(_Source + "a.txt"));

            // "/" must read as a fixed drive, not as USB.
            Assert.False(CommonLib.Disk.IsUsb("/"));
            Assert.Equal(DriveType.Fixed, CommonLib.Disk.GetDriveType("/"));
            // Q must make GetDriveType throw.
            Assert.ThrowsAny<Exception>(() => CommonLib.Disk.GetDriveType("Q"));
        }

        [Fact]
        public void L15_RunOnStartAndRunningProcesses()
        {
            // The entry is absent at first, present after Enable and gone again after Disable.
            Assert.False(CommonLib.RunOnStart.Enabled(TestKey));
            CommonLib.RunOnStart.Enable(TestKey);
            Assert.True(CommonLib.RunOnStart.Enabled(TestKey));
            CommonLib.RunOnStart.Disable(TestKey);
            Assert.False(CommonLib.RunOnStart.Enabled(TestKey));
            Assert.True(CommonLib.SystemProcess.ProcessNameIsRunning(System.Diagnostics.Process.GetCurrentProcess().ProcessName));
            Assert.False(CommonLib.SystemProcess.ProcessNameIsRunning("aucun-processus"));
            // A point that leaves room for the size inside the working area is returned unchanged.
            Assert.Equal(new Point(50, 100), CommonLib.WinForm.ReplaceInWorkingArea(new Point(50, 100), new Size(10, 10)));
            // Aucun dialogue ne bloque l'appelant
            bool _GoodVersion = false;
            // Runs on a background thread joined with a 10-second limit. If either call blocked,
            // the join would time out and the thread would not keep the process alive.
            var _Calls = new System.Threading.Thread(() =>
            {
                // Asking for 40 must be satisfied by the framework running the tests.
                _GoodVersion = CommonLib.SystemMisc.IsGoodDotNetFrameWorkVersion(40);
                CommonLib.SystemProcess.GetSoftNameFromMainWindowHandle(0);
            }) { IsBackground = true };
            _Calls.Start();
            Assert.True(_Calls.Join(10000) && _GoodVersion);
        }

        [Fact]
        public void L16_SettingsRoundTripInRegistryAndXmlFile()
        {
            // A string, an int and a bool under TestKey\Config read back with their types. A
            // missing value gives the default passed in.
            RegistryLib.Value.Write(TestKey + "\\Config", "Nom", "Agenda");
            RegistryLib.Value.Write(TestKey + "\\Config", "Taille", 12);
            RegistryLib.Value.Write(TestKey + "\\Config", "Actif", true);
            Assert.Equal("Agenda", RegistryLib.Value.Read(TestKey + "\\Config", "Nom", ""));
            Assert.Equal(12, RegistryLib.Value.Read(TestKey + "\\Config", "Taille", 0));
            Assert.True(RegistryLib.Value.Read(TestKey + "\\Config", "Actif", false));
            Assert.Equal("défaut", RegistryLib.Value.Read(TestKey + "\\Config", "Absent", "défaut"));

            string _File = Path.Combine(TempDir, "ConfigApp.xml");
            // The section "Fenêtre Principale" and the key "Left_Pos" are read back under the same
            // names here.
            RegistryLib.XmlConfig.Write(_File, RegistryLib.XmlConfig.DataType.Int, "Fenêtre Principale", "Left_Pos", 40);
            Assert.Equal(40, RegistryLib.XmlConfig.Read(_File, RegistryLib.XmlConfig.DataType.Int, "Fenêtre Principale", "Left_Pos", 0));
            // Une valeur absente rend le défaut et l'écrit dans le fichier
            Assert.Equal(true, RegistryLib.XmlConfig.Read(_File, RegistryLib.XmlConfig.DataType.Bool, "FenêtrePrincipale", "Visible", true));
            var _Xml = new XmlConfigLib.Xmlconfig();
            _Xml.LoadXmlFromFile(_File, false);
            // In the file itself, the space and the underscore are gone: FenêtrePrincipale/LeftPos
            // holds "40".
            Assert.Equal("40", _Xml.Settings["FenêtrePrincipale/LeftPos"].Value);
            Assert.True(_Xml.Settings["FenêtrePrincipale"]["Visible"].boolValue);
            // Reading a path that does not exist gives an empty value.
            Assert.Equal("", _Xml.Settings["Absent/Nom"].Value);
            _Xml.Settings["Vide"].Value = "";
            // With CleanUpOnSave set, Dispose writes the file without empty settings such as Vide.
            _Xml.CleanUpOnSave = true;
            _Xml.Dispose();
            Assert.DoesNotContain("Vide", File.ReadAllText(_File));
        }

        [Fact]
        public void L17_DataSetTextReadsBackAsTable()
        {
            // Builds DataSet XML by hand. The decimal 1234.5 is written with two decimals and a
            // point, so it reads back as the text "1234.50".
            string _Xml = XmlConfigLib.XmlString.OpenDataSet() + XmlConfigLib.XmlString.OpenTable("Ligne")
                + XmlConfigLib.XmlString.SetData("Nom", "Dupont") + XmlConfigLib.XmlString.SetData("Montant", 1234.5m)
                + XmlConfigLib.XmlString.CloseTable("Ligne") + XmlConfigLib.XmlString.CloseDataSet();
            var _DataSet = new DataSet();
            _DataSet.ReadXml(new StringReader(_Xml));
            Assert.Equal("Dupont", _DataSet.Tables["Ligne"].Rows[0]["Nom"]);
            Assert.Equal("1234.50", _DataSet.Tables["Ligne"].Rows[0]["Montant"]);
        }

        [Fact]
        public void L18_SoftwareDescriptionAndDataPaths()
        {
            AppLib.SoftwareDesc.SoftName = "Agenda";
            AppLib.SoftwareDesc.SoftDataDirName = "Agenda";
            // The title is the name, then " v", then the short version.
            Assert.Equal("Agenda v" + AppLib.SoftwareDesc.GetShortVersionString(), AppLib.SoftwareDesc.GetTitle());
            AppLib.SoftwareDesc.SoftDataBaseFileName = "Agenda.db";
            // The sub-folder follows the file extension: .db gives SQLite\ and .mdb gives Access\.
            Assert.Equal("SQLite\\", AppLib.Path.DataBaseSubDir());
            AppLib.SoftwareDesc.SoftDataBaseFileName = "Agenda.mdb";
            Assert.Equal("Access\\", AppLib.Path.DataBaseSubDir());
            // "\Agenda\" is appended after the given root, giving TempDir + "/\Agenda\".
            Assert.Equal(TempDir + "/\\Agenda\\", AppLib.Path.Data(AppLib.Path.DataLocationDir.Directory, TempDir + "/", false));

            string _Key = AppLib.AppData.SoftwareRegKey;
            // Moves the registry key to TestKey so that Dispose cleans it up, and restores it at
            // the end.
            AppLib.AppData.SoftwareRegKey = TestKey;
            AppLib.AppData.Location.SetDataLoc(AppLib.Path.DataLocationDir.Directory);
            // Setting Directory before any folder is stored reads back as Root. After SetDataDir
            // it reads back as Directory.
            Assert.Equal(AppLib.Path.DataLocationDir.Root, AppLib.AppData.Location.GetDataLoc());
            AppLib.AppData.Location.SetDataDir(TempDir);
            Assert.Equal(AppLib.Path.DataLocationDir.Directory, AppLib.AppData.Location.GetDataLoc());
            AppLib.AppData.SoftwareRegKey = _Key;
        }

        // L19 : joué dans le processus de l'agent, dont le dossier de données est celui de l'exe
        [Fact]
        public void L19_LicenceCheckRefusesEveryStoredKey() => AgentProcess.Run(nameof(AgentScenarios.LicenceKey));
    }
}
