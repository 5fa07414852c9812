/*
 * Options dialog for the agent. On load it copies the run-at-Windows-startup state and the alarm
 * sound settings into its controls. Only the Ok button writes them back before closing, and Cancel
 * closes without saving. The sound-effect checkbox enables or disables the group holding the file
 * name box and its browse button, which fills the box from an MP3 file picker.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AgentPim 
	{
	public class Form_Config : System.Windows.Forms.Form 
		{
		#region Projet VS 2021
		private System.Windows.Forms.CheckBox Check_RunOnStart;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel Pan_BtnSep;
		private System.Windows.Forms.Button Btn_Cancel;
		private System.Windows.Forms.Button Btn_Ok;
		private System.Windows.Forms.Panel Pan_Filename;
		private System.Windows.Forms.Panel panel6;
		internal System.Windows.Forms.TextBox Ed_AlarmSoundFileName;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Button Btn_AlarmSoundFileName;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox Check_SoundEffect;
		private System.Windows.Forms.GroupBox GroupBox_SoundEffect;

		private System.ComponentModel.IContainer components = null;
		#endregion

		// **************************************************************************************************
		// Constructor
		public Form_Config() 
			{
			InitializeComponent();
			}

		#region Récupération de la configuration
		// **************************************************************************************************
		private void Form_Load(object sender, System.EventArgs e) 
			{
			// LoadData must run first so the group's state follows the loaded checkbox. The
			// explicit ControlsState call matters when the loaded value is false: Checked starts
			// false, so no CheckedChanged event fires and the group would stay enabled.
			LoadData();
			ControlsState();
			}

		// **************************************************************************************************
		private void ControlsState() 
			{
			// Disabling the GroupBox also disables the file name box and browse button inside it.
			GroupBox_SoundEffect.Enabled = Check_SoundEffect.Checked;
			}

		// **************************************************************************************************
		private void ControlChanged(object sender, System.EventArgs e) 
			{ 
			// Wired to Check_SoundEffect.CheckedChanged, so the group follows every toggle of the
			// checkbox.
			ControlsState();
			}
		#endregion Récupération de la configuration

		#region Boutons 'Ok' et 'Cancel'
		// **************************************************************************************************
		private void Btn_Ok_Click(object sender, System.EventArgs e) 
			{
			SaveData();
			// Assigning DialogResult on a modal form closes it and returns OK to the caller of
			// ShowDialog.
			DialogResult = DialogResult.OK;
			}

		// **************************************************************************************************
		private void Btn_Cancel_Click(object sender, System.EventArgs e) 
			{ 
			DialogResult = DialogResult.Cancel;
			}
		#endregion Boutons 'Ok' et 'Cancel'

		#region Récupère les données du dialogue
		// **************************************************************************************************
		private void LoadData() 
			{
			// The same name string is passed to Enabled, Enable and Disable, so all three calls
			// must build it identically.
			Check_RunOnStart.Checked = CommonLib.RunOnStart.Enabled(AppLib.SoftwareDesc.SoftName + " - Agent");
			Check_SoundEffect.Checked = Config.AlarmSoundActive;
			Ed_AlarmSoundFileName.Text = Config.AlarmSoundFileName;
			}

		// **************************************************************************************************
		private void SaveData() 
			{
			// Startup registration is re-applied on every Ok, even when the checkbox was not
			// changed.
			if (Check_RunOnStart.Checked) 
				CommonLib.RunOnStart.Enable(AppLib.SoftwareDesc.SoftName + " - Agent");
			else
				CommonLib.RunOnStart.Disable(AppLib.SoftwareDesc.SoftName + " - Agent");

			// Alarm
			Config.AlarmSoundActive   = Check_SoundEffect.Checked;
			// The file name is saved as typed, even when the sound effect is off and the group is
			// disabled.
			Config.AlarmSoundFileName = Ed_AlarmSoundFileName.Text;
			}
		#endregion Récupère les données du dialogue

		#region Sélection du fichier son
		// **************************************************************************************************
		private void Btn_SelectFile_Click(object sender, System.EventArgs e) 
			{
			OpenFileDialog dlgSoundFile = new OpenFileDialog();

			dlgSoundFile.Title            = "Sélectionnez un fichier ...";
			dlgSoundFile.Filter           = "Fichiers MP3|*.mp3";
			// Pre-filling FileName with the wildcard shows only MP3 files in the picker's name
			// box.
			dlgSoundFile.FileName         = "*.mp3";
			dlgSoundFile.FilterIndex      = 1;
			dlgSoundFile.RestoreDirectory = true;
			dlgSoundFile.InitialDirectory = AppLib.Path.SoundsResources();

			// Only an OK result replaces the text, so cancelling the picker keeps the previous
			// file name.
			if (dlgSoundFile.ShowDialog() == DialogResult.OK) 
				{
				Ed_AlarmSoundFileName.Text = dlgSoundFile.FileName;
				}

			dlgSoundFile.Dispose(); 
			}
		#endregion Sélection du fichier son

		#region Dispose
		// **************************************************************************************************
		protected override void Dispose(bool disposing) 
			{
			if (disposing && components != null) 
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}
		#endregion Dispose

		#region Windows Form Designer generated code
		// **************************************************************************************************
		private void InitializeComponent() 
			{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Config));
			this.Check_RunOnStart = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.Btn_Ok = new System.Windows.Forms.Button();
			this.Pan_BtnSep = new System.Windows.Forms.Panel();
			this.Btn_Cancel = new System.Windows.Forms.Button();
			this.Pan_Filename = new System.Windows.Forms.Panel();
			this.panel6 = new System.Windows.Forms.Panel();
			this.Ed_AlarmSoundFileName = new System.Windows.Forms.TextBox();
			this.panel7 = new System.Windows.Forms.Panel();
			this.Btn_AlarmSoundFileName = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this.Check_SoundEffect = new System.Windows.Forms.CheckBox();
			this.GroupBox_SoundEffect = new System.Windows.Forms.GroupBox();
			this.panel1.SuspendLayout();
			this.Pan_Filename.SuspendLayout();
			this.panel6.SuspendLayout();
			this.GroupBox_SoundEffect.SuspendLayout();
			this.SuspendLayout();
			// 
			// Check_RunOnStart
			// 
			this.Check_RunOnStart.AutoSize = true;
			this.Check_RunOnStart.Location = new System.Drawing.Point(10, 107);
			this.Check_RunOnStart.Name = "Check_RunOnStart";
			this.Check_RunOnStart.Size = new System.Drawing.Size(258, 17);
			this.Check_RunOnStart.TabIndex = 0;
			this.Check_RunOnStart.Text = "Lancement de l\'agent au démarrage de Windows";
			this.Check_RunOnStart.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Gainsboro;
			this.panel1.Controls.Add(this.Btn_Ok);
			this.panel1.Controls.Add(this.Pan_BtnSep);
			this.panel1.Controls.Add(this.Btn_Cancel);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 166);
			this.panel1.Name = "panel1";
			this.panel1.Padding = new System.Windows.Forms.Padding(4);
			this.panel1.Size = new System.Drawing.Size(393, 30);
			this.panel1.TabIndex = 58;
			// 
			// Btn_Ok
			// 
			this.Btn_Ok.Dock = System.Windows.Forms.DockStyle.Right;
			this.Btn_Ok.Location = new System.Drawing.Point(229, 4);
			this.Btn_Ok.Name = "Btn_Ok";
			this.Btn_Ok.Size = new System.Drawing.Size(75, 22);
			this.Btn_Ok.TabIndex = 1;
			this.Btn_Ok.Text = "Ok";
			this.Btn_Ok.UseVisualStyleBackColor = true;
			this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
			// 
			// Pan_BtnSep
			// 
			this.Pan_BtnSep.Dock = System.Windows.Forms.DockStyle.Right;
			this.Pan_BtnSep.Location = new System.Drawing.Point(304, 4);
			this.Pan_BtnSep.Name = "Pan_BtnSep";
			this.Pan_BtnSep.Size = new System.Drawing.Size(10, 22);
			this.Pan_BtnSep.TabIndex = 2;
			// 
			// Btn_Cancel
			// 
			this.Btn_Cancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.Btn_Cancel.Location = new System.Drawing.Point(314, 4);
			this.Btn_Cancel.Name = "Btn_Cancel";
			this.Btn_Cancel.Size = new System.Drawing.Size(75, 22);
			this.Btn_Cancel.TabIndex = 0;
			this.Btn_Cancel.Text = "Annuler";
			this.Btn_Cancel.UseVisualStyleBackColor = true;
			this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
			// 
			// Pan_Filename
			// 
			this.Pan_Filename.Controls.Add(this.panel6);
			this.Pan_Filename.Controls.Add(this.label4);
			this.Pan_Filename.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.Pan_Filename.Location = new System.Drawing.Point(3, 22);
			this.Pan_Filename.Name = "Pan_Filename";
			this.Pan_Filename.Padding = new System.Windows.Forms.Padding(10, 5, 10, 0);
			this.Pan_Filename.Size = new System.Drawing.Size(365, 40);
			this.Pan_Filename.TabIndex = 75;
			// 
			// panel6
			// 
			this.panel6.Controls.Add(this.Ed_AlarmSoundFileName);
			this.panel6.Controls.Add(this.panel7);
			this.panel6.Controls.Add(this.Btn_AlarmSoundFileName);
			this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel6.Location = new System.Drawing.Point(10, 20);
			this.panel6.Name = "panel6";
			this.panel6.Size = new System.Drawing.Size(345, 20);
			this.panel6.TabIndex = 51;
			// 
			// Ed_AlarmSoundFileName
			// 
			this.Ed_AlarmSoundFileName.AcceptsReturn = true;
			this.Ed_AlarmSoundFileName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Ed_AlarmSoundFileName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Ed_AlarmSoundFileName.Location = new System.Drawing.Point(0, 0);
			this.Ed_AlarmSoundFileName.Margin = new System.Windows.Forms.Padding(0);
			this.Ed_AlarmSoundFileName.Name = "Ed_AlarmSoundFileName";
			this.Ed_AlarmSoundFileName.Size = new System.Drawing.Size(310, 20);
			this.Ed_AlarmSoundFileName.TabIndex = 1;
			// 
			// panel7
			// 
			this.panel7.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel7.Location = new System.Drawing.Point(310, 0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(5, 20);
			this.panel7.TabIndex = 51;
			// 
			// Btn_AlarmSoundFileName
			// 
			this.Btn_AlarmSoundFileName.Dock = System.Windows.Forms.DockStyle.Right;
			this.Btn_AlarmSoundFileName.Image = ((System.Drawing.Image)(resources.GetObject("Btn_AlarmSoundFileName.Image")));
			this.Btn_AlarmSoundFileName.Location = new System.Drawing.Point(315, 0);
			this.Btn_AlarmSoundFileName.Name = "Btn_AlarmSoundFileName";
			this.Btn_AlarmSoundFileName.Size = new System.Drawing.Size(30, 20);
			this.Btn_AlarmSoundFileName.TabIndex = 50;
			this.Btn_AlarmSoundFileName.UseVisualStyleBackColor = true;
			this.Btn_AlarmSoundFileName.Click += new System.EventHandler(this.Btn_SelectFile_Click);
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.label4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(10, 5);
			this.label4.Margin = new System.Windows.Forms.Padding(0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(345, 15);
			this.label4.TabIndex = 48;
			this.label4.Text = "Fichier son";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Check_SoundEffect
			// 
			this.Check_SoundEffect.AutoSize = true;
			this.Check_SoundEffect.Location = new System.Drawing.Point(20, 10);
			this.Check_SoundEffect.Name = "Check_SoundEffect";
			this.Check_SoundEffect.Size = new System.Drawing.Size(136, 17);
			this.Check_SoundEffect.TabIndex = 144;
			this.Check_SoundEffect.Text = "Effet sonore de l\'alarme";
			this.Check_SoundEffect.UseVisualStyleBackColor = true;
			this.Check_SoundEffect.CheckedChanged += new System.EventHandler(this.ControlChanged);
			// 
			// GroupBox_SoundEffect
			// 
			this.GroupBox_SoundEffect.Controls.Add(this.Pan_Filename);
			this.GroupBox_SoundEffect.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.GroupBox_SoundEffect.Location = new System.Drawing.Point(10, 13);
			this.GroupBox_SoundEffect.Name = "GroupBox_SoundEffect";
			this.GroupBox_SoundEffect.Padding = new System.Windows.Forms.Padding(3, 3, 3, 8);
			this.GroupBox_SoundEffect.Size = new System.Drawing.Size(371, 70);
			this.GroupBox_SoundEffect.TabIndex = 145;
			this.GroupBox_SoundEffect.TabStop = false;
			// 
			// Form_Config
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(393, 196);
			this.Controls.Add(this.Check_SoundEffect);
			this.Controls.Add(this.GroupBox_SoundEffect);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Check_RunOnStart);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Config";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Options de l\'agent";
			this.Load += new System.EventHandler(this.Form_Load);
			this.panel1.ResumeLayout(false);
			this.Pan_Filename.ResumeLayout(false);
			this.panel6.ResumeLayout(false);
			this.panel6.PerformLayout();
			this.GroupBox_SoundEffect.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion Windows Form Designer generated code
		}
	}
