namespace AgentPim
{
    partial class MainForm
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Timer_Mouse = new System.Windows.Forms.Timer(this.components);
            this.Timer_Opacity = new System.Windows.Forms.Timer(this.components);
            this.ContextMenu_TrayIcon = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_LaunchApp = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Sep_LaunchApp = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Config = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_About = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.TrayIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.Timer_Stretch = new System.Windows.Forms.Timer(this.components);
            this.Timer_Delay = new System.Windows.Forms.Timer(this.components);
            this.Timer_AgendaAlarm = new System.Windows.Forms.Timer(this.components);
            this.Timer_Move = new System.Windows.Forms.Timer(this.components);
            this.panel4 = new System.Windows.Forms.Panel();
            this.AlarmListCtrl = new SmartOrg.Components.AlarmListCtrl();
            this.Pan_Header = new MiscCtrl.ModPanel();
            this.labelPlus1 = new MiscCtrl.LabelPlus();
            this.Btn_Refresh = new MiscCtrl.ImageBtn();
            this.Btn_Close = new MiscCtrl.ImageBtn();
            this.Lab_SoftwareName = new MiscCtrl.LabelPlus();
            this.simpleImage2 = new MiscCtrl.SimpleImage();
            this.panel1 = new MiscCtrl.ModPanel();
            this.Lab_AlarmCount = new MiscCtrl.LabelPlus();
            this.simpleImage1 = new MiscCtrl.SimpleImage();
            this.ContextMenu_TrayIcon.SuspendLayout();
            this.panel4.SuspendLayout();
            this.Pan_Header.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Timer_Opacity
            // 
            this.Timer_Opacity.Interval = 1;
            this.Timer_Opacity.Tick += new System.EventHandler(this.Timer_Opacity_Tick);
            // 
            // ContextMenu_TrayIcon
            // 
            this.ContextMenu_TrayIcon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_LaunchApp,
            this.Menu_Sep_LaunchApp,
            this.Menu_Config,
            this.Menu_About,
            this.toolStripSeparator2,
            this.Menu_Exit});
            this.ContextMenu_TrayIcon.Name = "ContextMenu_Img";
            this.ContextMenu_TrayIcon.Size = new System.Drawing.Size(167, 104);
            this.ContextMenu_TrayIcon.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenu_TrayIcon_Opening);
            // 
            // Menu_LaunchApp
            // 
            this.Menu_LaunchApp.Image = ((System.Drawing.Image)(resources.GetObject("Menu_LaunchApp.Image")));
            this.Menu_LaunchApp.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_LaunchApp.Name = "Menu_LaunchApp";
            this.Menu_LaunchApp.Size = new System.Drawing.Size(166, 22);
            this.Menu_LaunchApp.Text = "Ouvrir ";
            this.Menu_LaunchApp.Click += new System.EventHandler(this.Menu_LaunchApp_Click);
            // 
            // Menu_Sep_LaunchApp
            // 
            this.Menu_Sep_LaunchApp.Name = "Menu_Sep_LaunchApp";
            this.Menu_Sep_LaunchApp.Size = new System.Drawing.Size(163, 6);
            // 
            // Menu_Config
            // 
            this.Menu_Config.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Config.Image")));
            this.Menu_Config.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Config.Name = "Menu_Config";
            this.Menu_Config.Size = new System.Drawing.Size(166, 22);
            this.Menu_Config.Text = "&Option de l\'agent";
            this.Menu_Config.Click += new System.EventHandler(this.Menu_Config_Click);
            // 
            // Menu_About
            // 
            this.Menu_About.BackColor = System.Drawing.Color.Transparent;
            this.Menu_About.Image = ((System.Drawing.Image)(resources.GetObject("Menu_About.Image")));
            this.Menu_About.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_About.Name = "Menu_About";
            this.Menu_About.Size = new System.Drawing.Size(166, 22);
            this.Menu_About.Text = "&A propos";
            this.Menu_About.Click += new System.EventHandler(this.Menu_About_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(163, 6);
            // 
            // Menu_Exit
            // 
            this.Menu_Exit.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Exit.Image")));
            this.Menu_Exit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Exit.Name = "Menu_Exit";
            this.Menu_Exit.Size = new System.Drawing.Size(166, 22);
            this.Menu_Exit.Text = "&Quitter l\'agent";
            this.Menu_Exit.Click += new System.EventHandler(this.Menu_Exit_Click);
            // 
            // TrayIcon
            // 
            this.TrayIcon.ContextMenuStrip = this.ContextMenu_TrayIcon;
            this.TrayIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("TrayIcon.Icon")));
            this.TrayIcon.Visible = true;
            this.TrayIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TrayIcon_DoubleClick);
            // 
            // Timer_AgendaAlarm
            // 
            this.Timer_AgendaAlarm.Interval = 1000;
            this.Timer_AgendaAlarm.Tick += new System.EventHandler(this.Timer_AgendaAlarm_Tick);
            // 
            // Timer_Move
            // 
            this.Timer_Move.Interval = 1;
            this.Timer_Move.Tick += new System.EventHandler(this.Timer_Move_Tick);
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.White;
            this.panel4.Controls.Add(this.AlarmListCtrl);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(14, 52);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(386, 107);
            this.panel4.TabIndex = 10;
            // 
            // AlarmListCtrl
            // 
            this.AlarmListCtrl.AdjustedColumnSize = "Data";
            this.AlarmListCtrl.AlphaCharFilter = "";
            this.AlarmListCtrl.AlphaCharFilterField = "";
            this.AlarmListCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(78)))), ((int)(((byte)(94)))));
            this.AlarmListCtrl.ColumnHeadersVisible = false;
            this.AlarmListCtrl.Date = new System.DateTime(2014, 1, 29, 16, 47, 56, 99);
            this.AlarmListCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AlarmListCtrl.DoubleClickEdit = true;
            this.AlarmListCtrl.EnableSortColumns = true;
            this.AlarmListCtrl.GridFont = new System.Drawing.Font("Arial", 8F);
            this.AlarmListCtrl.HeaderGridFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.AlarmListCtrl.HeaderRowHeight = 24;
            this.AlarmListCtrl.HostAppName = "";
            this.AlarmListCtrl.HostProcessName = "";
            this.AlarmListCtrl.Id = -1;
            this.AlarmListCtrl.KeyWordFieldsList = null;
            this.AlarmListCtrl.Location = new System.Drawing.Point(0, 0);
            this.AlarmListCtrl.Name = "AlarmListCtrl";
            this.AlarmListCtrl.QueryList = null;
            this.AlarmListCtrl.ReminderImg = ((System.Drawing.Bitmap)(resources.GetObject("AlarmListCtrl.ReminderImg")));
            this.AlarmListCtrl.RowHeight = 50;
            this.AlarmListCtrl.SearchKeyWord = null;
            this.AlarmListCtrl.SelectMode = false;
            this.AlarmListCtrl.ShowContextMenuStrip = true;
            this.AlarmListCtrl.Size = new System.Drawing.Size(386, 107);
            this.AlarmListCtrl.SortFieldsList = new string[0];
            this.AlarmListCtrl.SqlQuery = null;
            this.AlarmListCtrl.TabIndex = 0;
            this.AlarmListCtrl.VisibleColumns = new string[] {
        "Data"};
            this.AlarmListCtrl.WarningImg = ((System.Drawing.Bitmap)(resources.GetObject("AlarmListCtrl.WarningImg")));
            this.AlarmListCtrl.XmlDataBaseFieldsModel = null;
            this.AlarmListCtrl.XmlDataSetString = null;
            this.AlarmListCtrl.Remove += new SmartOrg.Components.AlarmListCtrl.RemoveEventHandler(this.AlarmListCtrl_Remove);
            // 
            // Pan_Header
            // 
            this.Pan_Header.BackColor = System.Drawing.Color.LightSteelBlue;
            this.Pan_Header.BottomColor = System.Drawing.Color.Silver;
            this.Pan_Header.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            this.Pan_Header.Controls.Add(this.labelPlus1);
            this.Pan_Header.Controls.Add(this.Btn_Refresh);
            this.Pan_Header.Controls.Add(this.Btn_Close);
            this.Pan_Header.Controls.Add(this.Lab_SoftwareName);
            this.Pan_Header.Controls.Add(this.simpleImage2);
            this.Pan_Header.Dock = System.Windows.Forms.DockStyle.Top;
            this.Pan_Header.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Pan_Header.GradientBackground.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(43)))), ((int)(((byte)(162)))));
            this.Pan_Header.GradientBackground.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(169)))), ((int)(((byte)(224)))));
            this.Pan_Header.GradientBackground.Enabled = true;
            this.Pan_Header.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Horizontal;
            this.Pan_Header.Location = new System.Drawing.Point(14, 0);
            this.Pan_Header.Name = "Pan_Header";
            this.Pan_Header.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.Pan_Header.ShadowBottomImage = null;
            this.Pan_Header.ShadowBottomLeftImage = null;
            this.Pan_Header.ShadowBottomRightImage = null;
            this.Pan_Header.ShadowLeftBottomImage = null;
            this.Pan_Header.ShadowLeftImage = null;
            this.Pan_Header.ShadowLeftTopImage = null;
            this.Pan_Header.ShadowRightBottomImage = null;
            this.Pan_Header.ShadowRightImage = null;
            this.Pan_Header.ShadowRightTopImage = null;
            this.Pan_Header.ShadowTopImage = null;
            this.Pan_Header.ShadowTopLeftImage = null;
            this.Pan_Header.ShadowTopRightImage = null;
            this.Pan_Header.Size = new System.Drawing.Size(386, 52);
            this.Pan_Header.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.Pan_Header.TabIndex = 7;
            this.Pan_Header.TopColor = System.Drawing.Color.White;
            // 
            // labelPlus1
            // 
            this.labelPlus1.BackColor = System.Drawing.Color.Transparent;
            this.labelPlus1.BorderColor = System.Drawing.Color.Black;
            this.labelPlus1.BorderWidth = 1;
            this.labelPlus1.Font = new System.Drawing.Font("Times New Roman", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlus1.ForeColor = System.Drawing.Color.AliceBlue;
            this.labelPlus1.GradientBackground.Color1 = System.Drawing.Color.Blue;
            this.labelPlus1.GradientBackground.Color2 = System.Drawing.Color.White;
            this.labelPlus1.GradientBackground.Enabled = false;
            this.labelPlus1.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Vertical;
            this.labelPlus1.LinkActive = false;
            this.labelPlus1.LinkFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPlus1.LinkForeColor = System.Drawing.Color.Gold;
            this.labelPlus1.Location = new System.Drawing.Point(68, 28);
            this.labelPlus1.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.labelPlus1.Name = "labelPlus1";
            this.labelPlus1.ShowBottomBorder = false;
            this.labelPlus1.ShowLeftBorder = false;
            this.labelPlus1.ShowRightBorder = false;
            this.labelPlus1.ShowTopBorder = false;
            this.labelPlus1.Size = new System.Drawing.Size(294, 24);
            this.labelPlus1.TabIndex = 158;
            this.labelPlus1.Text = "Agent de gestion des alarmes et de veille";
            this.labelPlus1.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.labelPlus1.TextBlink = false;
            this.labelPlus1.TextBlinkInterval = 700;
            this.labelPlus1.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.labelPlus1.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelPlus1.TextShadowDepth = 1;
            this.labelPlus1.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // Btn_Refresh
            // 
            this.Btn_Refresh.BackColor = System.Drawing.Color.Transparent;
            this.Btn_Refresh.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Refresh.DisableImageAlpha = -100;
            this.Btn_Refresh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Refresh.Image = ((System.Drawing.Bitmap)(resources.GetObject("Btn_Refresh.Image")));
            this.Btn_Refresh.ImageAlpha = 0;
            this.Btn_Refresh.ImageLocation = new System.Drawing.Point(1, 1);
            this.Btn_Refresh.ImageShadowAlpha = 0;
            this.Btn_Refresh.ImageShadowWidth = 0;
            this.Btn_Refresh.Location = new System.Drawing.Point(370, 28);
            this.Btn_Refresh.Name = "Btn_Refresh";
            this.Btn_Refresh.OverImage = null;
            this.Btn_Refresh.OverImageAlpha = 0;
            this.Btn_Refresh.OverImageLocation = new System.Drawing.Point(0, 0);
            this.Btn_Refresh.OverImageShadowAlpha = 0;
            this.Btn_Refresh.OverImageShadowWidth = 0;
            this.Btn_Refresh.PressImage = null;
            this.Btn_Refresh.PressImageAlpha = 0;
            this.Btn_Refresh.PressImageLocation = new System.Drawing.Point(2, 2);
            this.Btn_Refresh.PressImageShadowAlpha = 0;
            this.Btn_Refresh.PressImageShadowWidth = 0;
            this.Btn_Refresh.SecondImage = null;
            this.Btn_Refresh.SecondImageBlink = false;
            this.Btn_Refresh.SecondImageBlinkInterval = 700;
            this.Btn_Refresh.SecondImageRect = new System.Drawing.Rectangle(26, 3, 48, 48);
            this.Btn_Refresh.SecondImageVisible = true;
            this.Btn_Refresh.Size = new System.Drawing.Size(16, 16);
            this.Btn_Refresh.StretchImage = false;
            this.Btn_Refresh.TabIndex = 156;
            this.Btn_Refresh.TabStop = false;
            this.Btn_Refresh.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.Btn_Refresh.TextBlink = false;
            this.Btn_Refresh.TextBlinkInterval = 700;
            this.Btn_Refresh.TextColor = System.Drawing.Color.Black;
            this.Btn_Refresh.TextFont = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.Btn_Refresh.TextRect = new System.Drawing.Rectangle(0, 0, 10, 10);
            this.Btn_Refresh.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.Btn_Refresh.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Refresh.TextShadowDepth = 1;
            this.Btn_Refresh.TextShape = true;
            this.Btn_Refresh.TextShapeColor = System.Drawing.Color.Red;
            this.Btn_Refresh.TextShapeShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Refresh.TextShapeShadowDepth = 1;
            this.Btn_Refresh.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.Btn_Refresh.Visible = false;
            // 
            // Btn_Close
            // 
            this.Btn_Close.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right))));
            this.Btn_Close.BackColor = System.Drawing.Color.Transparent;
            this.Btn_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Close.DisableImageAlpha = -100;
            this.Btn_Close.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Btn_Close.Image = ((System.Drawing.Bitmap)(resources.GetObject("Btn_Close.Image")));
            this.Btn_Close.ImageAlpha = 0;
            this.Btn_Close.ImageLocation = new System.Drawing.Point(1, 2);
            this.Btn_Close.ImageShadowAlpha = 0;
            this.Btn_Close.ImageShadowWidth = 0;
            this.Btn_Close.Location = new System.Drawing.Point(362, 4);
            this.Btn_Close.Name = "Btn_Close";
            this.Btn_Close.OverImage = null;
            this.Btn_Close.OverImageAlpha = 0;
            this.Btn_Close.OverImageLocation = new System.Drawing.Point(0, 1);
            this.Btn_Close.OverImageShadowAlpha = 0;
            this.Btn_Close.OverImageShadowWidth = 0;
            this.Btn_Close.PressImage = null;
            this.Btn_Close.PressImageAlpha = 0;
            this.Btn_Close.PressImageLocation = new System.Drawing.Point(2, 3);
            this.Btn_Close.PressImageShadowAlpha = 0;
            this.Btn_Close.PressImageShadowWidth = 0;
            this.Btn_Close.SecondImage = null;
            this.Btn_Close.SecondImageBlink = false;
            this.Btn_Close.SecondImageBlinkInterval = 700;
            this.Btn_Close.SecondImageRect = new System.Drawing.Rectangle(26, 3, 48, 48);
            this.Btn_Close.SecondImageVisible = true;
            this.Btn_Close.Size = new System.Drawing.Size(18, 18);
            this.Btn_Close.StretchImage = false;
            this.Btn_Close.TabIndex = 155;
            this.Btn_Close.TabStop = false;
            this.Btn_Close.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.Btn_Close.TextBlink = false;
            this.Btn_Close.TextBlinkInterval = 700;
            this.Btn_Close.TextColor = System.Drawing.Color.Black;
            this.Btn_Close.TextFont = new System.Drawing.Font("Arial", 8F, System.Drawing.FontStyle.Bold);
            this.Btn_Close.TextRect = new System.Drawing.Rectangle(0, 0, 10, 10);
            this.Btn_Close.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.Btn_Close.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Close.TextShadowDepth = 1;
            this.Btn_Close.TextShape = true;
            this.Btn_Close.TextShapeColor = System.Drawing.Color.Red;
            this.Btn_Close.TextShapeShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Close.TextShapeShadowDepth = 1;
            this.Btn_Close.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            this.Btn_Close.Click += new System.EventHandler(this.Btn_Close_Click);
            // 
            // Lab_SoftwareName
            // 
            this.Lab_SoftwareName.BackColor = System.Drawing.Color.Transparent;
            this.Lab_SoftwareName.BorderColor = System.Drawing.Color.Black;
            this.Lab_SoftwareName.BorderWidth = 1;
            this.Lab_SoftwareName.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_SoftwareName.ForeColor = System.Drawing.Color.LightSteelBlue;
            this.Lab_SoftwareName.GradientBackground.Color1 = System.Drawing.Color.Blue;
            this.Lab_SoftwareName.GradientBackground.Color2 = System.Drawing.Color.White;
            this.Lab_SoftwareName.GradientBackground.Enabled = false;
            this.Lab_SoftwareName.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Vertical;
            this.Lab_SoftwareName.LinkActive = false;
            this.Lab_SoftwareName.LinkFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_SoftwareName.LinkForeColor = System.Drawing.Color.Gold;
            this.Lab_SoftwareName.Location = new System.Drawing.Point(68, 4);
            this.Lab_SoftwareName.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Lab_SoftwareName.Name = "Lab_SoftwareName";
            this.Lab_SoftwareName.ShowBottomBorder = false;
            this.Lab_SoftwareName.ShowLeftBorder = false;
            this.Lab_SoftwareName.ShowRightBorder = false;
            this.Lab_SoftwareName.ShowTopBorder = false;
            this.Lab_SoftwareName.Size = new System.Drawing.Size(294, 28);
            this.Lab_SoftwareName.TabIndex = 0;
            this.Lab_SoftwareName.Text = "Software";
            this.Lab_SoftwareName.TextAlignment = System.Drawing.ContentAlignment.TopLeft;
            this.Lab_SoftwareName.TextBlink = false;
            this.Lab_SoftwareName.TextBlinkInterval = 700;
            this.Lab_SoftwareName.TextRendering = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            this.Lab_SoftwareName.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(50)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Lab_SoftwareName.TextShadowDepth = 1;
            this.Lab_SoftwareName.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // simpleImage2
            // 
            this.simpleImage2.BackColor = System.Drawing.Color.Transparent;
            this.simpleImage2.BlinkStateHideContrast = -180;
            this.simpleImage2.DisableContrast = 255;
            this.simpleImage2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleImage2.Image = ((System.Drawing.Bitmap)(resources.GetObject("simpleImage2.Image")));
            this.simpleImage2.ImageBlink = false;
            this.simpleImage2.ImageBlinkInterval = 700;
            this.simpleImage2.Location = new System.Drawing.Point(12, 4);
            this.simpleImage2.Name = "simpleImage2";
            this.simpleImage2.Opacity = 15;
            this.simpleImage2.Size = new System.Drawing.Size(48, 48);
            this.simpleImage2.TabIndex = 157;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.BottomColor = System.Drawing.Color.Silver;
            this.panel1.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            this.panel1.Controls.Add(this.Lab_AlarmCount);
            this.panel1.Controls.Add(this.simpleImage1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.panel1.GradientBackground.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(43)))), ((int)(((byte)(162)))));
            this.panel1.GradientBackground.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(12)))), ((int)(((byte)(89)))), ((int)(((byte)(184)))));
            this.panel1.GradientBackground.Enabled = true;
            this.panel1.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Horizontal;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.ShadowBottomImage = null;
            this.panel1.ShadowBottomLeftImage = null;
            this.panel1.ShadowBottomRightImage = null;
            this.panel1.ShadowLeftBottomImage = null;
            this.panel1.ShadowLeftImage = null;
            this.panel1.ShadowLeftTopImage = null;
            this.panel1.ShadowRightBottomImage = null;
            this.panel1.ShadowRightImage = null;
            this.panel1.ShadowRightTopImage = null;
            this.panel1.ShadowTopImage = null;
            this.panel1.ShadowTopLeftImage = null;
            this.panel1.ShadowTopRightImage = null;
            this.panel1.Size = new System.Drawing.Size(14, 159);
            this.panel1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.panel1.TabIndex = 9;
            this.panel1.TopColor = System.Drawing.Color.White;
            this.panel1.Visible = false;
            // 
            // Lab_AlarmCount
            // 
            this.Lab_AlarmCount.BackColor = System.Drawing.Color.Transparent;
            this.Lab_AlarmCount.BorderColor = System.Drawing.Color.Gray;
            this.Lab_AlarmCount.BorderWidth = 1;
            this.Lab_AlarmCount.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.Lab_AlarmCount.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_AlarmCount.ForeColor = System.Drawing.Color.Red;
            this.Lab_AlarmCount.GradientBackground.Color1 = System.Drawing.Color.Blue;
            this.Lab_AlarmCount.GradientBackground.Color2 = System.Drawing.Color.White;
            this.Lab_AlarmCount.GradientBackground.Enabled = false;
            this.Lab_AlarmCount.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Horizontal;
            this.Lab_AlarmCount.LinkActive = false;
            this.Lab_AlarmCount.LinkFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_AlarmCount.LinkForeColor = System.Drawing.Color.Gold;
            this.Lab_AlarmCount.Location = new System.Drawing.Point(0, 83);
            this.Lab_AlarmCount.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Lab_AlarmCount.Name = "Lab_AlarmCount";
            this.Lab_AlarmCount.ShowBottomBorder = false;
            this.Lab_AlarmCount.ShowLeftBorder = false;
            this.Lab_AlarmCount.ShowRightBorder = false;
            this.Lab_AlarmCount.ShowTopBorder = false;
            this.Lab_AlarmCount.Size = new System.Drawing.Size(14, 76);
            this.Lab_AlarmCount.TabIndex = 9;
            this.Lab_AlarmCount.Text = "Il y a x\r\nmessages \r\nen alerte";
            this.Lab_AlarmCount.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.Lab_AlarmCount.TextBlink = false;
            this.Lab_AlarmCount.TextBlinkInterval = 700;
            this.Lab_AlarmCount.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.Lab_AlarmCount.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(40)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Lab_AlarmCount.TextShadowDepth = 1;
            this.Lab_AlarmCount.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // simpleImage1
            // 
            this.simpleImage1.BackColor = System.Drawing.Color.Transparent;
            this.simpleImage1.BlinkStateHideContrast = -180;
            this.simpleImage1.DisableContrast = -150;
            this.simpleImage1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.simpleImage1.Image = ((System.Drawing.Bitmap)(resources.GetObject("simpleImage1.Image")));
            this.simpleImage1.ImageBlink = false;
            this.simpleImage1.ImageBlinkInterval = 700;
            this.simpleImage1.Location = new System.Drawing.Point(12, 12);
            this.simpleImage1.Name = "simpleImage1";
            this.simpleImage1.Opacity = 100;
            this.simpleImage1.Size = new System.Drawing.Size(62, 62);
            this.simpleImage1.TabIndex = 11;
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Silver;
            this.ClientSize = new System.Drawing.Size(400, 159);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.Pan_Header);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1, 0);
            this.Name = "MainForm";
            this.Opacity = 0;
            this.ShowInTaskbar = false;
            this.Text = "Agent";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ContextMenu_TrayIcon.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.Pan_Header.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private System.Windows.Forms.Timer Timer_Mouse;
        private System.Windows.Forms.Timer Timer_Opacity;
        private System.Windows.Forms.ContextMenuStrip ContextMenu_TrayIcon;
        private System.Windows.Forms.ToolStripSeparator Menu_Sep_LaunchApp;
        private System.Windows.Forms.ToolStripMenuItem Menu_Exit;
        private System.Windows.Forms.NotifyIcon TrayIcon;
        private System.Windows.Forms.Timer Timer_Stretch;
        private System.Windows.Forms.ToolStripMenuItem Menu_Config;
        private MiscCtrl.ModPanel Pan_Header;
        private MiscCtrl.LabelPlus Lab_SoftwareName;
        private System.Windows.Forms.Timer Timer_Delay;
        private System.Windows.Forms.Timer Timer_AgendaAlarm;
        private System.Windows.Forms.Timer Timer_Move;
        private MiscCtrl.ImageBtn Btn_Refresh;
        private MiscCtrl.ImageBtn Btn_Close;
        private MiscCtrl.ModPanel panel1;
        private MiscCtrl.LabelPlus Lab_AlarmCount;
        private MiscCtrl.SimpleImage simpleImage1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.ToolStripMenuItem Menu_About;
        private SmartOrg.Components.AlarmListCtrl AlarmListCtrl;
        private MiscCtrl.SimpleImage simpleImage2;
        private MiscCtrl.LabelPlus labelPlus1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem Menu_LaunchApp;
    }
}
