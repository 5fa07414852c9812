/*
 * Builds one demo window with an instance of each custom control, each filled with a few sample
 * entries and with round colored dots drawn in code as images. Dot makes every picture. Main sets
 * up each control with object initializers and puts the panel's children inside the panel. It also
 * hooks the grid's CellPainting handler and renders the glass image once into a PictureBox, then
 * adds everything to the form and runs the message loop.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using MiscCtrl;

namespace ControlsExample
{
    /// <summary>
    /// Exemple d'utilisation des contrôles : chacun est placé sur une fenêtre avec quelques
    /// éléments et des images dessinées dans le code.
    /// </summary>
    static class Program
    {
        // Une pastille de couleur, en guise d'image
        static Bitmap Dot(Color AColor, int ASize = 24)
        {
            // The bitmap is ASize pixels square and the ellipse is inset by one pixel on each
            // side, so with the default 24 it is drawn at (1, 1) with a 22-pixel diameter, which
            // keeps the anti-aliased edge inside the bitmap.
            Bitmap _Image = new Bitmap(ASize, ASize);
            using (Graphics g = Graphics.FromImage(_Image))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(new SolidBrush(AColor), 1, 1, ASize - 2, ASize - 2);
            }
            // The using block releases the Graphics before the bitmap is returned, and the caller
            // then owns the bitmap.
            return _Image;
        }

        [STAThread]
        static void Main()
        {
            // Called before any control is created so that they all draw with visual styles.
            Application.EnableVisualStyles();
            Form _Form = new Form { Text = "Contrôles", ClientSize = new Size(760, 560), BackColor = Color.White };

            var _Panel = new ModPanel { Location = new Point(10, 10), Size = new Size(740, 50) };
            _Panel.GradientBackground.Enabled = true;
            _Panel.GradientBackground.Color1 = Color.FromArgb(20, 43, 162);
            _Panel.GradientBackground.Color2 = Color.FromArgb(0, 169, 224);
            // Coordinates are relative to the panel, not the form; the transparent back color lets
            // the panel's gradient show behind the text.
            var _Label = new LabelPlus { Location = new Point(60, 10), Size = new Size(400, 30), Text = "LabelPlus sur un ModPanel", Font = new Font("Arial", 14, FontStyle.Bold), ForeColor = Color.White, BackColor = Color.Transparent, ShowBottomBorder = true, BorderColor = Color.White };
            // At y 5 with height 40, the dot is centered vertically in the 50-pixel-high panel.
            var _Image = new SimpleImage { Location = new Point(10, 5), Size = new Size(40, 40), Image = Dot(Color.Gold, 40), BackColor = Color.Transparent, Opacity = 60 };
            _Panel.Controls.Add(_Label);
            _Panel.Controls.Add(_Image);

            // The text rectangle runs from x 28 to 40 and y 0 to 12, which is the top-right
            // 12-pixel square of the 40-pixel button.
            var _ImageBtn = new ImageBtn { Location = new Point(10, 70), Size = new Size(40, 40), Image = Dot(Color.Red, 40), Text = "3", TextRect = new Rectangle(28, 0, 12, 12) };
            var _WebBtn = new WebFlatBtn { Location = new Point(60, 70), Size = new Size(140, 40), Image = Dot(Color.Green), Text = "WebFlatBtn" };
            var _Tabs = new CharTabsCtrl { Location = new Point(210, 70), Size = new Size(540, 40) };

            var _StringList = new WebFlatStringList { Location = new Point(10, 120), Size = new Size(190, 130) };
            _StringList.Add(1, 0, "agenda", "Agenda", Dot(Color.SteelBlue, 16));
            _StringList.Add(2, 1, "rdv", "Rendez-vous");
            _StringList.Add(3, 1, "taches", "Tâches");

            var _Viewer = new ImagesListViewer { Location = new Point(210, 120), Size = new Size(260, 130), ImagesSize = new Size(48, 48) };
            // Each of these five colors has a distinct ARGB value, so it serves as the item's
            // number; the 48-pixel dots match ImagesSize.
            foreach (Color c in new[] { Color.Red, Color.Orange, Color.Green, Color.Blue, Color.Purple })
                _Viewer.Add(c.ToArgb(), c.Name, Dot(c, 48));

            var _Versions = new VersionsCompareViewer { Location = new Point(480, 120), Size = new Size(270, 130), CheckImage = Dot(Color.Green, 16), FeatureWidth = 70, Version1Visible = true, Version1Title = "Libre", Version2Visible = true, Version2Title = "Pro" };
            _Versions.Items.Add(true, true, false, false, "Alarmes");
            _Versions.Items.Add(false, true, false, false, "Réseau");

            var _ColorCombo = new ColorComboBox { Location = new Point(10, 260), Width = 190 };
            var _ItemCombo = new ColoredItemComboBox { Location = new Point(210, 260), Width = 190 };
            _ItemCombo.Add(1, "Urgent", Color.White, Color.Red);
            _ItemCombo.Add(2, "Normal", Color.Black, Color.LightGreen);
            // Set only after the items are added, because on an empty ComboBox index 0 is out of
            // range.
            _ItemCombo.SelectedIndex = 0;
            var _ModCombo = new ModComboBox { Location = new Point(410, 260), Width = 190, DrawMode = DrawMode.OwnerDrawFixed, DropDownStyle = ComboBoxStyle.DropDownList };
            _ModCombo.Items.AddRange(new object[] { new ModComboBoxItem("Jour"), new ModComboBoxItem("Semaine") });

            // With AllowUserToAddRows false, the grid shows only the six rows added below and no
            // blank new-row line.
            var _Grid = new CustomGrid.ModDataGridView { Location = new Point(10, 300), Size = new Size(440, 250), RowHeadersVisible = false, AllowUserToAddRows = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect };
            _Grid.Columns.Add("Titre", "Titre");
            _Grid.Columns.Add("Date", "Date");
            for (int i = 1; i <= 6; i++) _Grid.Rows.Add("Entrée " + i, DateTime.Today.AddDays(i).ToShortDateString());
            // RowIndex is -1 for the column header row, so data cells get the default background
            // and headers get the flat web look. PaintContent then draws the text over that
            // background, and Handled stops the grid from painting the cell again on top.
            _Grid.CellPainting += (sender, e) =>
            {
                if (e.RowIndex >= 0) CustomGrid.Draw.DefaultCellBackGround(e, _Grid);
                else CustomGrid.Draw.FlatWebHeaderCell(e, _Grid);
                e.PaintContent(e.CellBounds);
                e.Handled = true;
            };

            var _Glass = new PictureBox { Location = new Point(470, 300), Size = new Size(160, 40) };
            // The image is rendered once at the PictureBox's own 160 by 40 size, so it is shown at
            // its natural size.
            _Glass.Image = GlassCtrl.Draw.VistaGlass(new SizeF(160, 40), "GlassCtrl", new Font("Arial", 9, FontStyle.Bold), Color.FromArgb(60, 0, 0, 0), 1, Dot(Color.White, 20), true,
                true, true, 6, 1, 1, 6, 4, Color.White, Color.White, Color.White, Color.FromArgb(120, 170, 230), Color.FromArgb(70, 130, 200), Color.FromArgb(40, 90, 170), Color.FromArgb(60, 120, 200),
                Color.Navy, Color.Navy, Color.FromArgb(150, 255, 255, 255), Color.FromArgb(60, 255, 255, 255), GlassCtrl.TState.Default, TextImageRelation.ImageBeforeText, GlassCtrl.TAlignment.MiddleCenter,
                GlassCtrl.TOrientation.Horizontal, "", new Font("Arial", 7), Color.White, 0, Color.Black, 0, GlassCtrl.TDefaultRendering.DrawAll,
                GlassCtrl.TOverRendering.DrawAll, CompositingQuality.HighQuality, SmoothingMode.AntiAlias, TextRenderingHint.AntiAlias,
                255, false, GlassCtrl.BlinkState.Show, false, GlassCtrl.BlinkState.Show);

            // The label and the small image are not listed here because they already belong to the
            // panel.
            _Form.Controls.AddRange(new Control[] { _Panel, _ImageBtn, _WebBtn, _Tabs, _StringList, _Viewer, _Versions, _ColorCombo, _ItemCombo, _ModCombo, _Grid, _Glass });
            // Blocks until the form is closed.
            Application.Run(_Form);
        }
    }
}
