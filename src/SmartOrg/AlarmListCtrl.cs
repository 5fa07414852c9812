/*
 * Shows alarms in a read-only, single-selection grid bound to the first table of a DataSet parsed
 * from XmlDataSetString. Nothing loads by itself: the host sets XmlDataSetString and calls
 * RefreshList. RefreshList rebinds the grid and reapplies column visibility, the stretch column,
 * sorting and the selected row. Cells are owner-painted, with an image chosen from the row's Type
 * value in the Data column. A context menu and double-click act on the selected row, either
 * removing it from the bound table and raising Remove, or launching the host application for its
 * id.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CustomGrid;

namespace SmartOrg.Components
{
    /// <summary>
    /// Liste des alarmes de l'agent : une grille CustomGrid.ModDataGridView remplie depuis le
    /// DataSet XML de Agenda.Alarm.GetXmlDataSet, chaque ligne peinte avec l'image de son type.
    /// </summary>
    public class AlarmListCtrl : UserControl
    {
        /// <summary>
        /// Carries the id of the alarm taken off the list, read from the selected row before that
        /// row is deleted.
        /// </summary>
        public class ListEventArgs : EventArgs
        {
            public int Id { get; }

            public ListEventArgs(int AId)
            {
                Id = AId;
            }
        }

        public delegate void RemoveEventHandler(object sender, ListEventArgs e);

        [Category("Action"), Description("Une alarme est retirée de la liste")]
        public event RemoveEventHandler Remove;

        private readonly ModDataGridView Grid = new ModDataGridView();
        private readonly ContextMenuStrip ContextMenu_List = new ContextMenuStrip();
        private readonly ToolStripMenuItem Menu_Remove = new ToolStripMenuItem("&Retirer de la liste");
        private readonly ToolStripMenuItem Menu_Open = new ToolStripMenuItem("Ouvrir ");

        private string[] _VisibleColumns = new string[0];
        private string _AdjustedColumnSize = "";
        private int _RowHeight = 22;
        private Font _GridFont = new Font("Arial", 8F);
        private Font _HeaderGridFont = new Font("Arial", 9F, FontStyle.Bold);
        private int _HeaderRowHeight = 24;
        private bool _ShowContextMenuStrip = true;
        private string _HostAppName = "";

        public AlarmListCtrl()
        {
            // These settings make the grid display-only and select whole rows one at a time, which
            // Menu_Remove_Click relies on when it reads SelectedRows[0]. Resizing refits the
            // stretch column. The context menu is attached here, so ShowContextMenuStrip only has
            // to detach or reattach it.
            Grid.Dock = DockStyle.Fill;
            Grid.ReadOnly = true;
            Grid.AllowUserToAddRows = false;
            Grid.AllowUserToDeleteRows = false;
            Grid.AllowUserToResizeRows = false;
            Grid.RowHeadersVisible = false;
            Grid.MultiSelect = false;
            Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid.BorderStyle = BorderStyle.None;
            Grid.CellBorderStyle = DataGridViewCellBorderStyle.None;
            Grid.BackgroundColor = Color.White;
            Grid.CellPainting += Grid_CellPainting;
            Grid.CellDoubleClick += Grid_CellDoubleClick;
            Grid.MouseDown += (sender, e) => DataBaseLib.DataGrid.SelectRightClick(Grid, e);
            Grid.Resize += (sender, e) => AdjustColumn();
            Menu_Remove.Click += Menu_Remove_Click;
            Menu_Open.Click += (sender, e) => OpenSelected();
            ContextMenu_List.Items.AddRange(new ToolStripItem[] { Menu_Remove, Menu_Open });
            ContextMenu_List.Opening += ContextMenu_List_Opening;
            Grid.ContextMenuStrip = ContextMenu_List;
            Controls.Add(Grid);
        }

        #region Propriétés
        [Category("Données"), Description("DataSet XML des alarmes")]
        public string XmlDataSetString { get; set; }

        [Category("Données"), Description("Colonnes visibles (Nom, Nom:Largeur, %Entête%)")]
        public string[] VisibleColumns
        {
            get { return _VisibleColumns; }
            // A null list is stored as an empty array so ApplyColumns can read Length. While the
            // grid has no columns yet, the call does nothing and the list is applied at the next
            // RefreshList.
            set { _VisibleColumns = value ?? new string[0]; ApplyColumns(); }
        }

        [Category("Apparence"), Description("Colonne qui prend la largeur libre")]
        public string AdjustedColumnSize
        {
            get { return _AdjustedColumnSize; }
            // An empty name, or one that is not a grid column, leaves widths alone. The stretch is
            // reapplied on every grid resize and on RefreshList.
            set { _AdjustedColumnSize = value ?? ""; AdjustColumn(); }
        }

        [Category("Apparence"), Description("Hauteur des lignes")]
        public int RowHeight
        {
            get { return _RowHeight; }
            set
            {
                _RowHeight = value;
                Grid.RowTemplate.Height = value;
                // Existing rows are resized one by one because the template height only affects
                // rows created afterwards, such as those of the next RefreshList.
                foreach (DataGridViewRow _Row in Grid.Rows) _Row.Height = value;
            }
        }

        [Category("Apparence"), Description("Police des lignes")]
        public Font GridFont
        {
            get { return _GridFont; }
            set { _GridFont = value; Grid.DefaultCellStyle.Font = value; }
        }

        [Category("Apparence"), Description("Police des entêtes")]
        public Font HeaderGridFont
        {
            get { return _HeaderGridFont; }
            // Font and header height are always passed to the helper together, so changing either
            // one reapplies both.
            set { _HeaderGridFont = value; DataBaseLib.DataGrid.HeadersColumnsFont(Grid, _HeaderGridFont, _HeaderRowHeight); }
        }

        [Category("Apparence"), Description("Hauteur des entêtes")]
        public int HeaderRowHeight
        {
            get { return _HeaderRowHeight; }
            set { _HeaderRowHeight = value; DataBaseLib.DataGrid.HeadersColumnsFont(Grid, _HeaderGridFont, _HeaderRowHeight); }
        }

        [Category("Apparence"), Description("Entêtes des colonnes visibles")]
        public bool ColumnHeadersVisible
        {
            get { return Grid.ColumnHeadersVisible; }
            set { Grid.ColumnHeadersVisible = value; }
        }

        [Category("Comportement"), Description("Tri par clic sur les entêtes")]
        public bool EnableSortColumns { get; set; } = true;

        [Category("Comportement"), Description("Menu contextuel de la liste")]
        public bool ShowContextMenuStrip
        {
            get { return _ShowContextMenuStrip; }
            set { _ShowContextMenuStrip = value; Grid.ContextMenuStrip = value ? ContextMenu_List : null; }
        }

        [Category("Comportement"), Description("Le double-clic ouvre l'entrée dans le logiciel hôte")]
        public bool DoubleClickEdit { get; set; }

        [Category("Logiciel hôte"), Description("Nom du logiciel hôte")]
        public string HostAppName
        {
            get { return _HostAppName; }
            // The menu text is the trailing-space prefix followed by the name, so an empty name
            // leaves just the prefix.
            set { _HostAppName = value ?? ""; Menu_Open.Text = "Ouvrir " + _HostAppName; }
        }

        [Category("Logiciel hôte"), Description("Nom du processus du logiciel hôte")]
        public string HostProcessName { get; set; } = "";

        [Category("Apparence"), Description("Image des rappels (début à venir)")]
        public Bitmap ReminderImg { get; set; }

        [Category("Apparence"), Description("Image des avertissements (début passé)")]
        public Bitmap WarningImg { get; set; }

        public string AlphaCharFilter { get; set; }
        public string AlphaCharFilterField { get; set; }
        public DateTime Date { get; set; }
        public int Id { get; set; } = -1;
        public string[] KeyWordFieldsList { get; set; }
        public string[] QueryList { get; set; }
        public string SearchKeyWord { get; set; }
        public bool SelectMode { get; set; }
        public string[] SortFieldsList { get; set; }
        public string SqlQuery { get; set; }
        public string XmlDataBaseFieldsModel { get; set; }
        #endregion

        /// <summary>
        /// Relit XmlDataSetString et affiche ses lignes ; avec AId autre que -1, se place sur cette
        /// alarme.
        /// </summary>
        public void RefreshList(int AId)
        {
            // A fresh DataSet is parsed on each call, so the grid shows exactly what
            // XmlDataSetString holds. A null or empty string, or XML with no table, binds null and
            // empties the grid. Malformed XML makes ReadXml throw before the old binding is
            // replaced.
            DataSet _DataSet = new DataSet();
            if (!string.IsNullOrEmpty(XmlDataSetString))
                _DataSet.ReadXml(new StringReader(XmlDataSetString));
            Grid.DataSource = _DataSet.Tables.Count > 0 ? _DataSet.Tables[0] : null;
            // Columns are generated by the binding, so visibility, the stretch column and sort
            // blocking must come after DataSource is set.
            ApplyColumns();
            if (!EnableSortColumns) DataBaseLib.DataGrid.DisableColumnSort(Grid);
            // An AId of -1 means no positioning, and an empty grid has no row to move to.
            if (AId != -1 && Grid.Rows.Count > 0) DataBaseLib.DataGrid.MoveToIndex(Grid, AId);
        }

        private void ApplyColumns()
        {
            if (Grid.Columns.Count == 0) return;
            if (_VisibleColumns.Length > 0) DataBaseLib.DataGrid.VisibleColumns(Grid, _VisibleColumns);
            AdjustColumn();
        }

        private void AdjustColumn()
        {
            if (_AdjustedColumnSize != "" && Grid.Columns.Contains(_AdjustedColumnSize))
                DataBaseLib.DataGrid.NoScrollResizeColumn(Grid, _AdjustedColumnSize);
        }

        private void Grid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells (row index -1), row-header cells (column index -1) and collapsed cells
            // are left to default painting.
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.CellBounds.Width <= 0 || e.CellBounds.Height <= 0) return;
            Draw.DefaultCellBackGround(e, Grid, Grid.ShowSelectedRow);
            Rectangle _TextRect = e.CellBounds;
            if (Grid.Columns[e.ColumnIndex].Name == "Data")
            {
                // Any Type value other than exactly "Warning" picks ReminderImg, including DBNull,
                // which Convert.ToString turns into an empty string. The bound table must have a
                // Type column, because the cell indexer throws for an unknown column name while
                // painting a Data cell.
                Bitmap _Image = Convert.ToString(Grid.Rows[e.RowIndex].Cells["Type"].Value) == "Warning" ? WarningImg : ReminderImg;
                if (_Image != null)
                {
                    // The image sits 4 pixels from the left and is centred vertically. The text
                    // starts 8 pixels past the image width, leaving 4 pixels on each side of the
                    // image. Example: a 16-pixel image in a cell starting at x=100 and 200 wide is
                    // drawn at x=104, and the text fills x=124 to 300, 176 wide.
                    e.Graphics.DrawImage(_Image, new Rectangle(e.CellBounds.Left + 4, e.CellBounds.Top + (e.CellBounds.Height - _Image.Height) / 2, _Image.Width, _Image.Height));
                    _TextRect = new Rectangle(_TextRect.Left + _Image.Width + 8, _TextRect.Top, _TextRect.Width - _Image.Width - 8, _TextRect.Height);
                }
            }
            GfxLib.Draw.TextRectWithShadow(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, Color.Black, Color.FromArgb(20, 0, 0, 0), 1, _TextRect, ContentAlignment.MiddleLeft, System.Drawing.Text.TextRenderingHint.ClearTypeGridFit, StringTrimming.EllipsisCharacter);
            // Handled stops the grid from painting the cell again over this drawing.
            e.Handled = true;
        }

        private void ContextMenu_List_Opening(object sender, CancelEventArgs e)
        {
            // Comme le menu de l'icône : l'ouverture est masquée quand le logiciel hôte tourne déjà
            Menu_Open.Visible = !CommonLib.SystemProcess.ProcessNameIsRunning(HostProcessName);
            // Cancelling when no row is selected keeps both items from acting on nothing. Open is
            // hidden whenever a process named HostProcessName is already running, whatever the
            // selection.
            e.Cancel = Grid.SelectedRows.Count == 0;
        }

        private void Menu_Remove_Click(object sender, EventArgs e)
        {
            int _Id = DataBaseLib.DataGrid.GetSelectedRowId(Grid);
            if (_Id == -1) return;
            ((DataRowView)Grid.SelectedRows[0].DataBoundItem).Row.Delete();
            Remove?.Invoke(this, new ListEventArgs(_Id));
        }

        private void Grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header double-clicks have row index -1 and are ignored. OpenSelected then uses the
            // selection, not e.RowIndex.
            if (DoubleClickEdit && e.RowIndex >= 0) OpenSelected();
        }

        // Ouvre l'entrée de l'alarme sélectionnée dans le logiciel hôte
        private void OpenSelected()
        {
            int _Id = DataBaseLib.DataGrid.GetSelectedRowId(Grid);
            if (_Id != -1) Agenda.HostApp.Launch(_Id);
        }
    }
}
