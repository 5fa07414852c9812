using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SmartOrg.Components;
using Xunit;

namespace AgentPim.Tests
{
    /// <summary>
    /// La liste des alarmes de la fenêtre de l'agent, remplie du DataSet XML de Agenda.Alarm.
    /// </summary>
    public class AlarmListTests
    {
        /// <summary>
        /// Row order matters to the tests: Id 7 (Warning) is row 0 and Id 9 (Reminder) is row 1.
        /// </summary>
        private static readonly string TwoAlarms = XmlConfigLib.XmlString.OpenDataSet()
            + "<Alarm><Id>7</Id><Data>13/12/2026 09:00 - Réunion</Data><Type>Warning</Type></Alarm>"
            + "<Alarm><Id>9</Id><Data>14/12/2026 10:00 - Dentiste</Data><Type>Reminder</Type></Alarm>"
            + XmlConfigLib.XmlString.CloseDataSet();

        private static AlarmListCtrl Show(int AId = -1)
        {
            // Only Data is listed as visible, so Id and Type stay in the grid but hidden. With
            // RowHeight 30, row 0 spans y 0–29 and row 1 spans y 30–59.
            var _List = new AlarmListCtrl { Dock = DockStyle.Fill, RowHeight = 30, VisibleColumns = new[] { "Data" }, AdjustedColumnSize = "Data", ColumnHeadersVisible = false };
            _List.ReminderImg = Paint.Filled(16, 16, Color.Lime);
            _List.WarningImg = Paint.Filled(16, 16, Color.Red);
            var _Form = new Form { ClientSize = new Size(300, 100) };
            _Form.Controls.Add(_List);
            // The form is shown before the data is loaded so the Data column is stretched against
            // a real grid width.
            _Form.Show();
            _List.XmlDataSetString = TwoAlarms;
            // AId is the Id of the row to select; passing 9 lands on row 1.
            _List.RefreshList(AId);
            return _List;
        }

        private static T Get<T>(object AObject, string AField)
        {
            // GetField returns null for a renamed field, so the test then fails with a
            // NullReferenceException.
            return (T)AObject.GetType().GetField(AField, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AObject);
        }

        [Fact]
        public void A3_RemoveItemRaisesRemoveWithSelectedIdAndLeavesOneRow()
        {
            AlarmListCtrl _List = Show();
            DataGridView _Grid = Get<DataGridView>(_List, "Grid");
            Assert.Equal(2, _Grid.Rows.Count);
            _Grid.CurrentCell = _Grid.Rows[1].Cells["Data"];
            int _Removed = -1;
            _List.Remove += (sender, e) => _Removed = e.Id;
            Get<ToolStripMenuItem>(_List, "Menu_Remove").PerformClick();
            Assert.Equal(9, _Removed);
            Assert.Equal(1, _Grid.Rows.Count);
            // Values read from an XML DataSet without a schema are strings, hence "7" rather than
            // 7.
            Assert.Equal("7", _Grid.Rows[0].Cells["Id"].Value);
            _List.FindForm().Dispose();
        }

        [Fact]
        public void RefreshListWithIdSelectsThatRowAndShowsOnlyVisibleColumns()
        {
            AlarmListCtrl _List = Show(9);
            DataGridView _Grid = Get<DataGridView>(_List, "Grid");
            Assert.Equal(1, _Grid.SelectedRows[0].Index);
            Assert.True(_Grid.Columns["Data"].Visible);
            Assert.False(_Grid.Columns["Id"].Visible);
            Assert.False(_Grid.Columns["Type"].Visible);
            Assert.Equal(30, _Grid.Rows[0].Height);
            Assert.Equal(_Grid.DisplayRectangle.Width, _Grid.Columns["Data"].Width);
            _List.FindForm().Dispose();
        }

        [Fact]
        public void EachRowShowsTheImageOfItsKind()
        {
            AlarmListCtrl _List = Show();
            Bitmap _Painted = Paint.Render(Get<DataGridView>(_List, "Grid"));
            // y 15 is mid-height in row 0 (Warning, red) and y 45 is mid-height in row 1
            // (Reminder, lime).
            Assert.Equal(Color.Red.ToArgb(), _Painted.GetPixel(10, 15).ToArgb());
            Assert.Equal(Color.Lime.ToArgb(), _Painted.GetPixel(10, 45).ToArgb());
            _List.FindForm().Dispose();
        }

        [Fact]
        public void OpenItemIsHiddenWhileTheHostRuns()
        {
            AlarmListCtrl _List = Show();
            _List.HostAppName = "Agenda";
            ToolStripMenuItem _Open = Get<ToolStripMenuItem>(_List, "Menu_Open");
            Assert.Equal("Ouvrir Agenda", _Open.Text);
            ContextMenuStrip _Menu = Get<ContextMenuStrip>(_List, "ContextMenu_List");
            _List.HostProcessName = "aucun-processus";
            // OnOpening is raised directly so the visibility check runs without the menu being
            // shown.
            AgentProcess.Raise(_Menu, "OnOpening", new CancelEventArgs());
            Assert.True(_Open.Available);
            // The test process itself is always running, so its name hides the item.
            _List.HostProcessName = Process.GetCurrentProcess().ProcessName;
            AgentProcess.Raise(_Menu, "OnOpening", new CancelEventArgs());
            Assert.False(_Open.Available);
            _List.FindForm().Dispose();
        }
    }
}
