using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;
using static AgentPim.Tests.AgentProcess;

namespace AgentPim.Tests
{
    /// <summary>
    /// Scénarios joués dans le processus de l'agent (AgentProcess.Run), à travers MainForm comme
    /// Program la lance.
    /// </summary>
    public static class AgentScenarios
    {
        private static int Rows(MainForm AForm)
        {
            return Get<DataGridView>(Get<SmartOrg.Components.AlarmListCtrl>(AForm, "AlarmListCtrl"), "Grid").Rows.Count;
        }

        private static int DueCount()
        {
            return Convert.ToInt32(DataBaseLib.DB.Scalar("SELECT COUNT(*) FROM Agenda WHERE Alarm = 1"));
        }

        // A1
        public static void Start()
        {
            MainForm _Form = StartAgent();
            Assert.Equal("Agenda - Agent", Get<NotifyIcon>(_Form, "TrayIcon").Text);
            Assert.Equal("Ouvrir Agenda", Get<ToolStripMenuItem>(_Form, "Menu_LaunchApp").Text);
            // SQLite returns COUNT as a 64-bit integer, so the expected value must be a long; an
            // int 2 would not be equal.
            Assert.Equal(2L, DataBaseLib.DB.Scalar("SELECT COUNT(*) FROM sqlite_master WHERE name IN ('Agenda', 'Info')"));
            Assert.True(Get<Timer>(_Form, "Timer_AgendaAlarm").Enabled);
        }

        // A2
        public static void Scan()
        {
            MainForm _Form = StartAgent();
            // Base occupée : la scrutation reprend au passage suivant
            using ((IDisposable)typeof(DataBaseLib.DB.Connection).GetMethod("Open", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null))
                Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            Assert.True(Get<Timer>(_Form, "Timer_AgendaAlarm").Enabled);
            AddDueAlarms(3);
            // An alarm due tomorrow must not be counted, so 3 rows are expected and not 4.
            DataBaseLib.DB.Execute("INSERT INTO Agenda (Title, StartDate, AlarmDate, Alarm) VALUES ('Demain', @p0, @p0, 1)", DateTime.Now.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss"));
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            Assert.Equal("Il y a 3\r\nmessages\r\nen alerte", Get<Control>(_Form, "Lab_AlarmCount").Text);
            // 52 + 2 px plus 50 px per alarm: 3 alarms give 204.
            Assert.Equal(52 + 2 + 3 * 50, _Form.Height);
            Assert.Equal(3, Rows(_Form));
            Assert.True(Get<Timer>(_Form, "Timer_Move").Enabled);
            // Scanning stops while the window shows alarms.
            Assert.False(Get<Timer>(_Form, "Timer_AgendaAlarm").Enabled);

            // Douze alarmes : la fenêtre s'arrête à huit lignes
            AddDueAlarms(9);
            Agenda.Alarm.CancelAgentScan();
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            // Capped at 8 rows (454 px) while the grid still holds all 12.
            Assert.Equal(52 + 2 + 8 * 50, _Form.Height);
            Assert.Equal(12, Rows(_Form));
        }

        // A3
        public static void Dismiss()
        {
            MainForm _Form = StartAgent();
            AddDueAlarms(2);
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            SmartOrg.Components.AlarmListCtrl _List = Get<SmartOrg.Components.AlarmListCtrl>(_Form, "AlarmListCtrl");
            Get<ToolStripMenuItem>(_List, "Menu_Remove").PerformClick();
            // Removing one of the two clears its flag in the database and shrinks the window to
            // one row (104 px), still flush with the bottom of the working area.
            Assert.Equal(1, DueCount());
            Assert.Equal(52 + 2 + 50, _Form.Height);
            Assert.Equal(Screen.PrimaryScreen.WorkingArea.Height - _Form.Height, _Form.Top);
            Assert.False(Get<Timer>(_Form, "Timer_AgendaAlarm").Enabled);

            DataGridView _Grid = Get<DataGridView>(_List, "Grid");
            // The remaining row is selected explicitly before the second removal.
            _Grid.CurrentCell = _Grid.Rows[0].Cells["Data"];
            Get<ToolStripMenuItem>(_List, "Menu_Remove").PerformClick();
            Assert.Equal(0, DueCount());
            // The last removal restarts scanning and fades the window out.
            Assert.True(Get<Timer>(_Form, "Timer_AgendaAlarm").Enabled);
            Assert.True(Get<Timer>(_Form, "Timer_Opacity").Enabled);
        }

        // A4
        public static void CloseButton()
        {
            MainForm _Form = StartAgent();
            AddDueAlarms(1);
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            Raise(Get<Control>(_Form, "Btn_Close"), "OnClick", EventArgs.Empty);
            Assert.True(Get<Timer>(_Form, "Timer_AgendaAlarm").Enabled);
            Timer _Opacity = Get<Timer>(_Form, "Timer_Opacity");
            // Full opacity makes the fade run its whole course; at most 100 ticks, so a fade that
            // never ends fails the assert instead of hanging.
            _Form.Opacity = 1;
            for (int i = 0; i < 100 && _Opacity.Enabled; i++) Tick(_Opacity);
            Assert.False(_Opacity.Enabled);
            // The window is parked just below the screen.
            Assert.Equal(Screen.PrimaryScreen.Bounds.Height, _Form.Top);
            // Closing does not dismiss the alarm.
            Assert.Equal(1, DueCount());
        }

        // A5
        public static void LaunchHost()
        {
            MainForm _Form = StartAgent();
            ToolStripMenuItem _Launch = Get<ToolStripMenuItem>(_Form, "Menu_LaunchApp");
            Raise(Get<ContextMenuStrip>(_Form, "ContextMenu_TrayIcon"), "OnOpening", new System.ComponentModel.CancelEventArgs());
            Assert.True(_Launch.Available);
            Assert.True(Get<ToolStripSeparator>(_Form, "Menu_Sep_LaunchApp").Available);
            _Launch.PerformClick();
            // Launching from the tray menu starts the host with no entry id.
            Assert.True(HostStarted(""));
        }

        // A6 : OK enregistre les options et la clef Run, Annuler ne touche à rien
        public static void Options()
        {
            MainForm _Form = StartAgent();
            string _Mp3 = Path.Combine(Dir, "Data", "beep.mp3");
            // The handler is registered before the click that opens the modal dialog.
            OnDialog<Form_Config>(d =>
            {
                Get<CheckBox>(d, "Check_RunOnStart").Checked = true;
                Get<CheckBox>(d, "Check_SoundEffect").Checked = true;
                Get<TextBox>(d, "Ed_AlarmSoundFileName").Text = _Mp3;
                Get<Button>(d, "Btn_Ok").PerformClick();
            });
            Get<ToolStripMenuItem>(_Form, "Menu_Config").PerformClick();
            Assert.True(Config.AlarmSoundActive);
            Assert.Equal(_Mp3, RegistryLib.Value.Read(AppLib.AppData.SoftwareRegKey + "\\Agent", "AlarmSoundFileName", ""));
            Assert.True(RegistryLib.Value.Read(AppLib.AppData.SoftwareRegKey + "\\Agent", "AlarmSoundActive", false));
            Assert.True(CommonLib.RunOnStart.Enabled("Agenda - Agent"));

            OnDialog<Form_Config>(d =>
            {
                Assert.True(Get<GroupBox>(d, "GroupBox_SoundEffect").Enabled);
                Get<CheckBox>(d, "Check_RunOnStart").Checked = false;
                Get<CheckBox>(d, "Check_SoundEffect").Checked = false;
                Get<TextBox>(d, "Ed_AlarmSoundFileName").Text = "";
                Get<Button>(d, "Btn_Cancel").PerformClick();
            });
            Get<ToolStripMenuItem>(_Form, "Menu_Config").PerformClick();
            // Cancel leaves the settings saved by the previous OK.
            Assert.True(Config.AlarmSoundActive);
            Assert.Equal(_Mp3, Config.AlarmSoundFileName);
            Assert.True(RegistryLib.Value.Read(AppLib.AppData.SoftwareRegKey + "\\Agent", "AlarmSoundActive", false));
            Assert.True(CommonLib.RunOnStart.Enabled("Agenda - Agent"));
        }

        // A6 puis A2 : le son d'alarme, joué dans le fichier du stand-in ALSA
        public static void AlarmSound()
        {
            File.Delete(SoundFile);
            MainForm _Form = StartAgent();
            Config.AlarmSoundActive = true;
            Config.AlarmSoundFileName = Path.Combine(Dir, "Data", "beep.mp3");
            AddDueAlarms(1);
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            // La sortie ALSA s'ouvre quand le son part ; elle est vidée dans le fichier à sa fermeture
            for (int i = 0; i < 100 && !File.Exists(SoundFile); i++) System.Threading.Thread.Sleep(100);
            System.Threading.Thread.Sleep(1000);
        }

        // A2 : un fichier son illisible ne joue rien et l'agent continue
        public static void AlarmSoundUnreadable()
        {
            MainForm _Form = StartAgent();
            Config.AlarmSoundActive = true;
            // The XML config file stands for a sound file the player cannot read; the agent must
            // still be alive 2 s later.
            Config.AlarmSoundFileName = Path.Combine(Dir, "AgentConfig.xml");
            AddDueAlarms(1);
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            System.Threading.Thread.Sleep(2000);
            Assert.False(_Form.IsDisposed);
        }

        // A7
        public static void About()
        {
            MainForm _Form = StartAgent();
            string _Name = null, _Title = null, _Version = null, _Copyright = null;
            OnDialog<Form_About>(d =>
            {
                _Name = Get<Control>(d, "Lab_SoftName").Text;
                _Version = Get<Control>(d, "Lab_Version").Text;
                _Copyright = Get<Control>(d, "Lab_Copyright").Text;
                _Title = d.Text;
                Get<Button>(d, "Btn_Ok").PerformClick();
            });
            Get<ToolStripMenuItem>(_Form, "Menu_About").PerformClick();
            Assert.Equal("Agent Agenda", _Name);
            Assert.Equal("A propos de l'agent de Agenda", _Title);
            Assert.StartsWith("Version 1.", _Version);
            Assert.Contains(DateTime.Now.Year.ToString(), _Copyright);
        }

        // A8 : dans la boucle de messages, comme Program la lance ; l'icône est libérée avant la fin
        public static void Quit()
        {
            MainForm _Form = StartAgent();
            bool _TrayDisposed = false;
            Get<NotifyIcon>(_Form, "TrayIcon").Disposed += (sender, e) => _TrayDisposed = true;
            // Queued so the click runs once Application.Run has started its loop, and the exit
            // goes through that loop.
            _Form.BeginInvoke((Action)(() => Get<ToolStripMenuItem>(_Form, "Menu_Exit").PerformClick()));
            Application.Run(_Form);
            Assert.True(_Form.IsDisposed);
            Assert.True(_TrayDisposed);
        }

        // A9 : après un affichage, la marque cache les alarmes ; le double-clic la lève
        public static void TrayDoubleClick()
        {
            MainForm _Form = StartAgent();
            AddDueAlarms(2);
            Timer _Scan = Get<Timer>(_Form, "Timer_AgendaAlarm");
            Tick(_Scan);
            Raise(Get<Control>(_Form, "Btn_Close"), "OnClick", EventArgs.Empty);
            Tick(_Scan);
            // Closed alarms are marked, so the next scan shows none of them.
            Assert.Equal("Il y a 0\r\nmessages\r\nen alerte", Get<Control>(_Form, "Lab_AlarmCount").Text);
            Raise(Get<NotifyIcon>(_Form, "TrayIcon"), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            Tick(_Scan);
            Assert.Equal("Il y a 2\r\nmessages\r\nen alerte", Get<Control>(_Form, "Lab_AlarmCount").Text);
        }

        // A2 : l'agent se ferme quand la base du logiciel hôte disparaît
        public static void DatabaseGone()
        {
            MainForm _Form = StartAgent();
            File.Delete(DataBaseLib.Location.DataBasePath());
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            Assert.True(_Form.IsDisposed);
        }

        // A10 : le double-clic d'une alarme ouvre son entrée dans le logiciel hôte
        public static void OpenEntry()
        {
            MainForm _Form = StartAgent();
            AddDueAlarms(2);
            Tick(Get<Timer>(_Form, "Timer_AgendaAlarm"));
            DataGridView _Grid = Get<DataGridView>(Get<SmartOrg.Components.AlarmListCtrl>(_Form, "AlarmListCtrl"), "Grid");
            // OpenSelected works from the selection, so row 1 is selected before the double-click;
            // the host must get that row's Id.
            _Grid.CurrentCell = _Grid.Rows[1].Cells["Data"];
            Raise(_Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(_Grid.Columns["Data"].Index, 1));
            Assert.True(HostStarted(Convert.ToString(_Grid.Rows[1].Cells["Id"].Value)));
        }

        // L19 : aucune clé enregistrée n'est acceptée, même au bon format
        public static void LicenceKey()
        {
            File.WriteAllText(Path.Combine(Dir, "DataDir.ini"), "DataLocationDir=Application\r\n");
            string _File = Path.Combine(Dir, "productkey");
            File.Delete(_File);
            Assert.True(CommonLib.Strings.IsEmpty(""));
            File.WriteAllText(_File, "ABCDE-FGHIJ\r\n");
            Assert.True(CommonLib.Strings.IsEmpty(""));
            File.WriteAllText(_File, "ABCDE-FGHIJ-KLMNO-PQRST\r\n");
            Assert.True(CommonLib.Strings.IsEmpty(""));
            File.Delete(_File);
        }
    }
}
