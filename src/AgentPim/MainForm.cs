using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using Path = System.IO.Path;
using AppLib;
using Agenda;
using DataBaseLib;

namespace AgentPim
{
    public partial class MainForm : Form
    {
        private enum OpacityMoveType
        {
            Inc = 1,
            Dec = -1
        }

        private OpacityMoveType OpacityMove = OpacityMoveType.Inc;

        private enum FormMoveType
        {
            Up = 1,
            Down = -1
        }
        private FormMoveType FormMove = FormMoveType.Up;
        
        private int DelayChrono = 0;

        private bool ReboundEffect = true; // Effet de rebond en Y lors de la fermeture de la fenêtre;

        private bool DBFileExist = false;

        private int AlarmCount = 0; // Nombre d'alarmes trouvées dans la base de donnée

        private bool CanCollapse = true;

        #region Demarrage / Fermeture de l'application

        // -------------------------------------------Constructeur du program -----------------------------------------
        public MainForm()
        {
            InitializeComponent();   
        }

        // ---------------------------------------- Démarrage de l'application -----------------------------------

        private void MainForm_Load(object sender, EventArgs e)
        {
            DataBaseLib.DB.DataBaseType = DataBaseLib.TDataBaseType.dbt_Sqlite;

            // The window starts just below the working area, so it can slide up into view later.
            this.Top = Screen.PrimaryScreen.WorkingArea.Height; // Caché en bannière basse

            // Ouverture du fichier de configuration de l'éditeur logiciel courant
            //
            string XmlConfigFileName = Path.GetDirectoryName(Application.ExecutablePath) + @"\AgentConfig.xml";

            if (File.Exists(XmlConfigFileName))
            {
                AppLib.SoftwareDesc.SoftName = Convert.ToString(RegistryLib.XmlConfig.Read(XmlConfigFileName, RegistryLib.XmlConfig.DataType.String, "HostApp", "SoftName", ""));
                AppLib.SoftwareDesc.SoftExeFileName = Convert.ToString(RegistryLib.XmlConfig.Read(XmlConfigFileName, RegistryLib.XmlConfig.DataType.String, "HostApp", "ExeFileName", ""));
                AppLib.SoftwareDesc.SoftDataBaseFileName = Convert.ToString(RegistryLib.XmlConfig.Read(XmlConfigFileName, RegistryLib.XmlConfig.DataType.String, "HostApp", "DataFileName", ""));
                // The data folder is named after the software name read just above, so SoftName
                // must be set first.
                AppLib.SoftwareDesc.SoftDataDirName = AppLib.SoftwareDesc.SoftName; // Toujours le même nom que le logiciel
                AppLib.SoftwareDesc.ProcessName = Convert.ToString(RegistryLib.XmlConfig.Read(XmlConfigFileName, RegistryLib.XmlConfig.DataType.String, "HostApp", "ProcessName", ""));

                AppLib.AppData.SoftwareRegKey = @"VelviRel Software Development\" + AppLib.SoftwareDesc.SoftName;

                Lab_SoftwareName.Text = AppLib.SoftwareDesc.SoftName;
                Menu_LaunchApp.Text += AppLib.SoftwareDesc.SoftName;
                
                AlarmListCtrl.HostAppName = AppLib.SoftwareDesc.SoftName;
                AlarmListCtrl.HostProcessName = AppLib.SoftwareDesc.ProcessName;

                //
                // Recherche de l'emplacement du dossier des données
                //
                AppLib.AppData.DataLocationDir = AppLib.Path.DataLocationDir.Root; // Valeur par défaut
                // Order matters. The default is set first, then the value from DataDir.ini, then
                // the USB override. Only a location other than Application is resolved to a data
                // location and directory.
                AppLib.AppData.DataLocationDir = AppLib.Path.GetDataLocationDirFromIniFile(AppLib.AppData.DataLocationDir); // Valeur trouvé dans le fichier 'DataDir.ini'
                // Si le logiciel est sur une clé USB, forcer les données dans le dossier application
                if (CommonLib.Disk.IsUsb(AppLib.Path.Software()[0].ToString())) AppLib.AppData.DataLocationDir = AppLib.Path.DataLocationDir.Application;
                if (AppLib.AppData.DataLocationDir != AppLib.Path.DataLocationDir.Application)
                {
                    AppLib.AppData.DataLocationDir = AppLib.AppData.Location.GetDataLoc();
                    AppLib.AppData.DataDirectory = AppLib.AppData.Location.GetDataDir();
                }
                
                // This is built after the data location steps above. FailIfMissing makes opening
                // fail instead of creating an empty database file.
                DataBaseLib.DB.Connection.SetDBString(@"Data Source=" + DataBaseLib.Location.DataBasePath() + ";DateTimeFormat=ISO8601; FailIfMissing=true; Synchronous=off");

                TrayIcon.Text = AppLib.SoftwareDesc.SoftName + " - Agent";
                
                //
                // Mise à jour des tables d'informations
                //
                DataBase.Update();
            }

            // Chargement des paramètres de l'agent
            Config.Load();

            //
            // Activation du temporisateur de recherche d'alarme
            //
            Timer_AgendaAlarm.Enabled = true;
        }

        // ---------------------------------------- Fermeture de l'application -----------------------------------

        private void OnExit(object sender, EventArgs e)
        {
            Application.Exit(); // Ferme l'application
        }

        private void OnFormClosing(object sender, EventArgs e)
        {
        }
        #endregion

        #region Thread des timers

        // --------------------------------------------------- Timer de recherche des alarmes ---------------------------------------
        private void Timer_AgendaAlarm_Tick(object sender, EventArgs e)
        {
            // Si le logiciel n'est pas installé (auto-destruction), arrêter l'application
            //
            if (!File.Exists(Path.GetDirectoryName(Application.ExecutablePath) + @"\" + AppLib.SoftwareDesc.SoftExeFileName)
                || !File.Exists(DataBaseLib.Location.DataBasePath()))
            {
                // The check runs every tick. Closing the main form ends the agent once the host
                // executable or its database file is gone.
                this.Close(); // Arrêter l'application
            }
            else
            {
                // Scanning pauses while the window is shown. The timer is restarted when no alarm
                // is found, when the database is busy or when HideWindow runs, so the same alarms
                // are not reloaded while the user is reading them.
                Timer_AgendaAlarm.Enabled = false;
                //
                // Si la base de donnée ne se fait pas utiliser...
                //
                if (!DataBaseLib.DB.Connection.DBIsOpen())
                {
                    AlarmCount = Alarm.Count();

                    // Every "x" in the template is replaced, and the template holds only one.
                    Lab_AlarmCount.Text = "Il y a x\r\nmessages\r\nen alerte".Replace("x", AlarmCount.ToString());

                    if (AlarmCount > 0) // Il y a des messages à envoyer
                    {
                        this.Top = Screen.PrimaryScreen.WorkingArea.Height; // Cacher la fenêtre en bas
                        // The window is aligned to the right edge of the primary screen, 10 pixels
                        // in from it.
                        this.Left = Screen.PrimaryScreen.WorkingArea.Width - this.Width - 10; // Banc d'horloge sur le côté droit
                        // The window shows at most 8 rows, each RowHeight high, below the header
                        // plus 2 pixels. With the designer values (header 52, rows 50), 3 alarms
                        // give 52 + 2 + 150 = 204, and 12 alarms give 52 + 2 + 400 = 454.
                        this.Height = Pan_Header.Height + 2 + (AlarmCount <= 8 ? AlarmCount * AlarmListCtrl.RowHeight : 8 * AlarmListCtrl.RowHeight);

                        FormMove = FormMoveType.Up;
                        Timer_Move.Enabled = true;
                        
                        OpacityMove = OpacityMoveType.Inc;
                        Timer_Opacity.Enabled = true;

                        AlarmListCtrl.XmlDataSetString = Alarm.GetXmlDataSet();
                        
                        AlarmListCtrl.RefreshList(-1);

                        // This is called after the list has been filled from the data set read
                        // above.
                        Alarm.SetAgentScan();
                        
                        //
                        // Jouer le son d'alarme
                        //
                        if (Config.AlarmSoundActive)
                            if (File.Exists(Config.AlarmSoundFileName))
                                MediaLib.Sound.Mp3.Play(Config.AlarmSoundFileName);
                        
                    }
                    else
                        Timer_AgendaAlarm.Enabled = true;
                }
                else
                    Timer_AgendaAlarm.Enabled = true; // Base occupée : nouvel essai au prochain passage
            }
        }
        // ------------------------------------------------ Timer Mouvement de la fenêtre -----------------------------------------
        private void Timer_Move_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();

            int Step;

            switch (FormMove)
            {
                case FormMoveType.Up: // Remonter la fenêtre de la barre des taches vers le haut
                    Step = 10;
                    // The window rises 10 pixels per tick until two thirds of its height show
                    // above the working area bottom. It then slows to 3 pixels per tick until
                    // fully shown.
                    if (this.Top <= Screen.PrimaryScreen.WorkingArea.Height - (this.Height / 3) * 2) Step = 3;
                    this.Top -= Step;
                    if (this.Top <= Screen.PrimaryScreen.WorkingArea.Height - this.Height) Timer_Move.Enabled = false;
                    break;

                case FormMoveType.Down: // Descendre la fenêtre vers la barre des taches
                    Step = 3;
                    // On the way down, the window first moves up 3 pixels per tick. Once it is 15
                    // pixels above its resting position, ReboundEffect is cleared and it descends.
                    if (ReboundEffect) Step = -3;

                    if (ReboundEffect)
                        if (this.Top <= Screen.PrimaryScreen.WorkingArea.Height - this.Height - 15)
                        {
                            Step = 3;
                            ReboundEffect = false;
                        }

                    // Once less than two thirds of the window is above the working area bottom, it
                    // drops 6 pixels per tick. This overrides both the rebound and the slow step.
                    if (this.Top > Screen.PrimaryScreen.WorkingArea.Height - (this.Height / 3) * 2)
                    {
                        Step = 6;
                    }

                    this.Top += Step;
                    //
                    // Fin de descente et fermeture des feuilles actives
                    //
                    if (!(this.Top < Screen.PrimaryScreen.Bounds.Height)) // Tant que la fenêtre n'est pas fermée
                    {
                        ReboundEffect = true;
                        Timer_Move.Enabled = false;
                    }
                    break;
            }
        }
        // ------------------------------------------------ Timer Animation de l'opacité de la fenêtre -------------------------------
        private void Timer_Opacity_Tick(object sender, EventArgs e)
        {
            System.Windows.Forms.Application.DoEvents();

            switch (OpacityMove)
            {
                case OpacityMoveType.Inc: // Rendre opaque la fenêtre
                    // The designer sets the starting Opacity to 0, so the first show fades in from
                    // fully transparent.
                    this.Opacity += 0.02;
                    if (this.Opacity >= 1) Timer_Opacity.Enabled = false;
                    break;
                case OpacityMoveType.Dec: // Rendre transparente la fenêtre
                    this.Opacity -= 0.02;
                    // At 0.02 per tick, a full fade in or out takes about 50 ticks. The fade-out
                    // stops both animations and parks the window off screen. This holds even if
                    // the move has not finished, so the window is never left visible while
                    // transparent.
                    if (this.Opacity <= 0.02)
                    {
                        ReboundEffect = true;
                        Timer_Opacity.Enabled = false;
                        Timer_Move.Enabled = false;
                        this.Top = Screen.PrimaryScreen.Bounds.Height;
                    }
                    break;
            }
        }
        #endregion

        #region Boutons
        private void Btn_Close_Click(object sender, EventArgs e)
        {
            HideWindow();
        }

        void HideWindow()
        {
            FormMove = FormMoveType.Down;
            Timer_Move.Enabled = true;
            OpacityMove = OpacityMoveType.Dec;
            Timer_Opacity.Enabled = true;
            // Hiding the window is the path that resumes alarm scanning after a display.
            Timer_AgendaAlarm.Enabled = true; // Prochain timer de scrutation d'alarme
        }
        #endregion
       
        #region Context menu Alarme

        private void ContextMenu_TrayIcon_Opening(object sender, CancelEventArgs e)
        {
            // Si le logiciel est déjà lancé, masquer l'option de lancement
            //
            if (CommonLib.SystemProcess.SoftNameIsRunning(AppLib.SoftwareDesc.SoftName))
            {
                // The separator is hidden together with the launch item so that two separators do
                // not sit next to each other.
                Menu_LaunchApp.Visible = false;
                Menu_Sep_LaunchApp.Visible = false;
            }
            else
            {
                Menu_LaunchApp.Visible = true;
                Menu_Sep_LaunchApp.Visible = true;
            }
        }

        private void Menu_Exit_Click(object sender, EventArgs e)
        {
            TrayIcon.Dispose(); // Retirer l'icône avant la fin de la boucle de messages
            this.Close();
        }

        private void Menu_Config_Click(object sender, EventArgs e)
        {
            Form_Config FormConfig = new Form_Config();

            if (FormConfig.ShowDialog() == DialogResult.OK)
            {
                // Settings are written only when the dialog returns OK. Cancel leaves the stored
                // values untouched.
                Config.Save();
            }

            FormConfig.Dispose();
        }

        private void Menu_About_Click(object sender, EventArgs e)
        {
            Dialog.Form_About.Show();
        }

        #endregion
       

        private void Menu_LaunchApp_Click(object sender, EventArgs e)
        {
            HostApp.Launch(-1);
        }

        private void TrayIcon_DoubleClick(object sender, MouseEventArgs e)
        {
            Alarm.CancelAgentScan(); // Forcer le prochain delai d'attente à zéro
        }

        private void AlarmListCtrl_Remove(object sender, SmartOrg.Components.AlarmListCtrl.ListEventArgs e)
        {
            // The count is decremented before the height is recomputed with the same 8-row cap as
            // the scan. For example, 9 alarms drop to 8 and the height stays 52 + 2 + 400.
            AlarmCount--;
            Alarm.DisableAlarm(e.Id);

            if (AlarmCount > 0) // Il reste des message à afficher
            {
                this.Height = Pan_Header.Height + 2
                    + (AlarmCount <= 8 ?
                        AlarmCount * AlarmListCtrl.RowHeight :
                        8 * AlarmListCtrl.RowHeight);

                // The top is reset so the shorter window keeps its bottom on the working area
                // bottom.
                this.Top = Screen.PrimaryScreen.WorkingArea.Height - this.Height; // Recollage en bas de l'écran
            }
            else
            {
                // Removing the last alarm hides the window, and that restarts scanning.
                HideWindow(); // On ferme la fenêtre
            }
        }
   
    }
}
