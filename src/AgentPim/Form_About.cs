using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using static Ctrls.Properties;

namespace AgentPim
{
	public class Form_About : Form
	{
        private Button Btn_Ok;
        private Panel panel1;
        private Panel Pan_BtnSep;
        private ContextMenuStrip ContextMenu;
        private ToolStripMenuItem Menu_Add_Contener;
        private ToolStripMenuItem Menu_Add_Contener_Root;
        private ToolStripMenuItem Menu_Add_Contener_Node;
        private ToolStripMenuItem Menu_Add_Shortcut;
        private ToolStripMenuItem Menu_Add_Shortcut_Root;
        private ToolStripMenuItem Menu_Add_Shortcut_Node;
        private ToolStripMenuItem Menu_Edit;
        private ToolStripMenuItem Menu_Delete;
        private MiscCtrl.SimpleImage simpleImage1;
        private MiscCtrl.LabelPlus Lab_SoftName;
        private MiscCtrl.LabelPlus Lab_Version;
        private MiscCtrl.LabelPlus Lab_Copyright;
        public LinkLabel Lab_WebSite;
        private MiscCtrl.LabelPlus Lab_Information;
        private System.ComponentModel.IContainer components = null;

        public Form_About()
		{
			InitializeComponent();
        }
        #region Gestion Dlg
        private void Dlg_Load(object sender, EventArgs e)
        {
            // The += keeps the designer's prefix, such as "A propos de l'agent de " for the title
            // or "Agent " for the name label, and adds the name after it.
            Text += AppLib.SoftwareDesc.SoftName;
            Lab_SoftName.Text += AppLib.SoftwareDesc.SoftName;
            Lab_Version.Text += AppLib.SoftwareDesc.GetLongVersionString();
            Lab_Copyright.Text = AppLib.SoftwareDesc.GetCopyrightString();
            Lab_Information.Text += AppLib.SoftwareDesc.SoftName;

            ControlsState();
        }
        private void Dlg_Activated(object sender, EventArgs e)
        {
        }
        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog in
            // Dialog.Form_About.Show then returns OK.
            DialogResult = DialogResult.OK;
        }
        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        private void ControlsState()
        {
        }
        private void ControlsSize()
        {
        }
        private void Ed_TextChanged(object sender, EventArgs e)
        {
            ControlsState();
        }
        #endregion

        private void Lab_WebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label's whole Text is passed, not the clicked link's data, so editing Text also
            // changes the target.
            CommonLib.ProcessExe.Web(Lab_WebSite.Text);
        }

        protected override void Dispose(bool disposing)
        {
            // Disposing components also frees the context menu, which was created with it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_About));
            this.Btn_Ok = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.Pan_BtnSep = new System.Windows.Forms.Panel();
            this.ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_Add_Contener = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Add_Contener_Root = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Add_Contener_Node = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Add_Shortcut = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Add_Shortcut_Root = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Add_Shortcut_Node = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Delete = new System.Windows.Forms.ToolStripMenuItem();
            this.Lab_SoftName = new MiscCtrl.LabelPlus();
            this.Lab_Version = new MiscCtrl.LabelPlus();
            this.Lab_Copyright = new MiscCtrl.LabelPlus();
            this.Lab_WebSite = new System.Windows.Forms.LinkLabel();
            this.Lab_Information = new MiscCtrl.LabelPlus();
            this.simpleImage1 = new MiscCtrl.SimpleImage();
            this.panel1.SuspendLayout();
            this.ContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.Dock = System.Windows.Forms.DockStyle.Right;
            this.Btn_Ok.Location = new System.Drawing.Point(418, 4);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(75, 22);
            this.Btn_Ok.TabIndex = 1;
            this.Btn_Ok.Text = "Ok";
            this.Btn_Ok.UseVisualStyleBackColor = true;
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel1.Controls.Add(this.Btn_Ok);
            this.panel1.Controls.Add(this.Pan_BtnSep);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 204);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(4);
            this.panel1.Size = new System.Drawing.Size(507, 30);
            this.panel1.TabIndex = 57;
            // 
            // Pan_BtnSep
            // 
            this.Pan_BtnSep.Dock = System.Windows.Forms.DockStyle.Right;
            this.Pan_BtnSep.Location = new System.Drawing.Point(493, 4);
            this.Pan_BtnSep.Name = "Pan_BtnSep";
            this.Pan_BtnSep.Size = new System.Drawing.Size(10, 22);
            this.Pan_BtnSep.TabIndex = 3;
            // 
            // ContextMenu
            // 
            this.ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Add_Contener,
            this.Menu_Add_Shortcut,
            this.Menu_Edit,
            this.Menu_Delete});
            this.ContextMenu.Name = "ContextMenu_Img";
            this.ContextMenu.Size = new System.Drawing.Size(183, 92);
            // 
            // Menu_Add_Contener
            // 
            this.Menu_Add_Contener.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Add_Contener_Root,
            this.Menu_Add_Contener_Node});
            this.Menu_Add_Contener.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Add_Contener.Image")));
            this.Menu_Add_Contener.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Add_Contener.Name = "Menu_Add_Contener";
            this.Menu_Add_Contener.Size = new System.Drawing.Size(182, 22);
            this.Menu_Add_Contener.Text = "&Ajouter un titre";
            // 
            // Menu_Add_Contener_Root
            // 
            this.Menu_Add_Contener_Root.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Add_Contener_Root.Image")));
            this.Menu_Add_Contener_Root.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Add_Contener_Root.Name = "Menu_Add_Contener_Root";
            this.Menu_Add_Contener_Root.Size = new System.Drawing.Size(224, 22);
            this.Menu_Add_Contener_Root.Tag = "1";
            this.Menu_Add_Contener_Root.Text = "&A la racine de l\'arborescence";
            // 
            // Menu_Add_Contener_Node
            // 
            this.Menu_Add_Contener_Node.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Add_Contener_Node.Image")));
            this.Menu_Add_Contener_Node.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Add_Contener_Node.Name = "Menu_Add_Contener_Node";
            this.Menu_Add_Contener_Node.Size = new System.Drawing.Size(224, 22);
            this.Menu_Add_Contener_Node.Tag = "2";
            this.Menu_Add_Contener_Node.Text = "&Dans la branche sélectionné";
            // 
            // Menu_Add_Shortcut
            // 
            this.Menu_Add_Shortcut.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Add_Shortcut_Root,
            this.Menu_Add_Shortcut_Node});
            this.Menu_Add_Shortcut.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Add_Shortcut.Image")));
            this.Menu_Add_Shortcut.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Add_Shortcut.Name = "Menu_Add_Shortcut";
            this.Menu_Add_Shortcut.Size = new System.Drawing.Size(182, 22);
            this.Menu_Add_Shortcut.Tag = "1";
            this.Menu_Add_Shortcut.Text = "Ajouter un raccourci";
            // 
            // Menu_Add_Shortcut_Root
            // 
            this.Menu_Add_Shortcut_Root.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Add_Shortcut_Root.Image")));
            this.Menu_Add_Shortcut_Root.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Add_Shortcut_Root.Name = "Menu_Add_Shortcut_Root";
            this.Menu_Add_Shortcut_Root.Size = new System.Drawing.Size(224, 22);
            this.Menu_Add_Shortcut_Root.Tag = "1";
            this.Menu_Add_Shortcut_Root.Text = "&A la racine de l\'arborescence";
            // 
            // Menu_Add_Shortcut_Node
            // 
            this.Menu_Add_Shortcut_Node.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Add_Shortcut_Node.Image")));
            this.Menu_Add_Shortcut_Node.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Add_Shortcut_Node.Name = "Menu_Add_Shortcut_Node";
            this.Menu_Add_Shortcut_Node.Size = new System.Drawing.Size(224, 22);
            this.Menu_Add_Shortcut_Node.Tag = "2";
            this.Menu_Add_Shortcut_Node.Text = "&Dans la branche sélectionné";
            // 
            // Menu_Edit
            // 
            this.Menu_Edit.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Edit.Image")));
            this.Menu_Edit.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Edit.Name = "Menu_Edit";
            this.Menu_Edit.Size = new System.Drawing.Size(182, 22);
            this.Menu_Edit.Text = "&Modifier";
            // 
            // Menu_Delete
            // 
            this.Menu_Delete.Image = ((System.Drawing.Image)(resources.GetObject("Menu_Delete.Image")));
            this.Menu_Delete.ImageTransparentColor = System.Drawing.Color.Transparent;
            this.Menu_Delete.Name = "Menu_Delete";
            this.Menu_Delete.Size = new System.Drawing.Size(182, 22);
            this.Menu_Delete.Text = "&Supprimer";
            // 
            // Lab_SoftName
            // 
            this.Lab_SoftName.BackColor = System.Drawing.Color.Transparent;
            this.Lab_SoftName.BorderColor = System.Drawing.Color.Gray;
            this.Lab_SoftName.BorderWidth = 1;
            this.Lab_SoftName.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_SoftName.ForeColor = System.Drawing.Color.DimGray;
            this.Lab_SoftName.GradientBackground.Color1 = System.Drawing.Color.Blue;
            this.Lab_SoftName.GradientBackground.Color2 = System.Drawing.Color.White;
            this.Lab_SoftName.GradientBackground.Enabled = false;
            this.Lab_SoftName.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Horizontal;
            this.Lab_SoftName.LinkActive = false;
            this.Lab_SoftName.LinkFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_SoftName.LinkForeColor = System.Drawing.Color.Gold;
            this.Lab_SoftName.Location = new System.Drawing.Point(161, 24);
            this.Lab_SoftName.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Lab_SoftName.Name = "Lab_SoftName";
            this.Lab_SoftName.ShowBottomBorder = false;
            this.Lab_SoftName.ShowLeftBorder = false;
            this.Lab_SoftName.ShowRightBorder = false;
            this.Lab_SoftName.ShowTopBorder = false;
            this.Lab_SoftName.Size = new System.Drawing.Size(332, 23);
            this.Lab_SoftName.TabIndex = 59;
            this.Lab_SoftName.Text = "Agent ";
            this.Lab_SoftName.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.Lab_SoftName.TextBlink = false;
            this.Lab_SoftName.TextBlinkInterval = 700;
            this.Lab_SoftName.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.Lab_SoftName.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Lab_SoftName.TextShadowDepth = 1;
            this.Lab_SoftName.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // Lab_Version
            // 
            this.Lab_Version.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Version.BorderColor = System.Drawing.Color.Gray;
            this.Lab_Version.BorderWidth = 1;
            this.Lab_Version.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_Version.ForeColor = System.Drawing.Color.Black;
            this.Lab_Version.GradientBackground.Color1 = System.Drawing.Color.Blue;
            this.Lab_Version.GradientBackground.Color2 = System.Drawing.Color.White;
            this.Lab_Version.GradientBackground.Enabled = false;
            this.Lab_Version.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Horizontal;
            this.Lab_Version.LinkActive = false;
            this.Lab_Version.LinkFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_Version.LinkForeColor = System.Drawing.Color.Gold;
            this.Lab_Version.Location = new System.Drawing.Point(162, 52);
            this.Lab_Version.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Lab_Version.Name = "Lab_Version";
            this.Lab_Version.ShowBottomBorder = false;
            this.Lab_Version.ShowLeftBorder = false;
            this.Lab_Version.ShowRightBorder = false;
            this.Lab_Version.ShowTopBorder = false;
            this.Lab_Version.Size = new System.Drawing.Size(101, 15);
            this.Lab_Version.TabIndex = 60;
            this.Lab_Version.Text = "Version ";
            this.Lab_Version.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.Lab_Version.TextBlink = false;
            this.Lab_Version.TextBlinkInterval = 700;
            this.Lab_Version.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.Lab_Version.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Lab_Version.TextShadowDepth = 1;
            this.Lab_Version.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // Lab_Copyright
            // 
            this.Lab_Copyright.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Copyright.BorderColor = System.Drawing.Color.Gray;
            this.Lab_Copyright.BorderWidth = 1;
            this.Lab_Copyright.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_Copyright.ForeColor = System.Drawing.Color.Black;
            this.Lab_Copyright.GradientBackground.Color1 = System.Drawing.Color.Blue;
            this.Lab_Copyright.GradientBackground.Color2 = System.Drawing.Color.White;
            this.Lab_Copyright.GradientBackground.Enabled = false;
            this.Lab_Copyright.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Horizontal;
            this.Lab_Copyright.LinkActive = false;
            this.Lab_Copyright.LinkFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_Copyright.LinkForeColor = System.Drawing.Color.Gold;
            this.Lab_Copyright.Location = new System.Drawing.Point(162, 86);
            this.Lab_Copyright.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Lab_Copyright.Name = "Lab_Copyright";
            this.Lab_Copyright.ShowBottomBorder = false;
            this.Lab_Copyright.ShowLeftBorder = false;
            this.Lab_Copyright.ShowRightBorder = false;
            this.Lab_Copyright.ShowTopBorder = false;
            this.Lab_Copyright.Size = new System.Drawing.Size(231, 15);
            this.Lab_Copyright.TabIndex = 61;
            this.Lab_Copyright.Text = "© VelviRel Software Development,  2014.";
            this.Lab_Copyright.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.Lab_Copyright.TextBlink = false;
            this.Lab_Copyright.TextBlinkInterval = 700;
            this.Lab_Copyright.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.Lab_Copyright.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Lab_Copyright.TextShadowDepth = 1;
            this.Lab_Copyright.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
            // 
            // Lab_WebSite
            // 
            this.Lab_WebSite.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Lab_WebSite.AutoSize = true;
            this.Lab_WebSite.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_WebSite.LinkArea = new System.Windows.Forms.LinkArea(0, 24);
            this.Lab_WebSite.Location = new System.Drawing.Point(161, 105);
            this.Lab_WebSite.Name = "Lab_WebSite";
            this.Lab_WebSite.Size = new System.Drawing.Size(109, 18);
            this.Lab_WebSite.TabIndex = 62;
            this.Lab_WebSite.TabStop = true;
            this.Lab_WebSite.Text = "www.peldenex.com";
            this.Lab_WebSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Lab_WebSite.UseCompatibleTextRendering = true;
            this.Lab_WebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Lab_WebSite_LinkClicked);
            // 
            // Lab_Information
            // 
            this.Lab_Information.BackColor = System.Drawing.Color.Transparent;
            this.Lab_Information.BorderColor = System.Drawing.Color.Gray;
            this.Lab_Information.BorderWidth = 1;
            this.Lab_Information.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_Information.ForeColor = System.Drawing.Color.SteelBlue;
            this.Lab_Information.GradientBackground.Color1 = System.Drawing.Color.Blue;
            this.Lab_Information.GradientBackground.Color2 = System.Drawing.Color.White;
            this.Lab_Information.GradientBackground.Enabled = false;
            this.Lab_Information.GradientBackground.GradientMode = Ctrls.Properties.GradientBackground.Mode.Horizontal;
            this.Lab_Information.LinkActive = false;
            this.Lab_Information.LinkFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Lab_Information.LinkForeColor = System.Drawing.Color.Gold;
            this.Lab_Information.Location = new System.Drawing.Point(26, 156);
            this.Lab_Information.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Lab_Information.Name = "Lab_Information";
            this.Lab_Information.ShowBottomBorder = false;
            this.Lab_Information.ShowLeftBorder = false;
            this.Lab_Information.ShowRightBorder = false;
            this.Lab_Information.ShowTopBorder = false;
            this.Lab_Information.Size = new System.Drawing.Size(477, 41);
            this.Lab_Information.TabIndex = 63;
            this.Lab_Information.Text = "L\'agent est un processus qui doit s\'exécuter en permanence pour fournir les servi" +
                "ces d\'alarme et de veille au logiciel ";
            this.Lab_Information.TextAlignment = System.Drawing.ContentAlignment.MiddleLeft;
            this.Lab_Information.TextBlink = false;
            this.Lab_Information.TextBlinkInterval = 700;
            this.Lab_Information.TextRendering = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.Lab_Information.TextShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Lab_Information.TextShadowDepth = 1;
            this.Lab_Information.TextTrimming = System.Drawing.StringTrimming.EllipsisCharacter;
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
            this.simpleImage1.Location = new System.Drawing.Point(28, 20);
            this.simpleImage1.Name = "simpleImage1";
            this.simpleImage1.Opacity = 100F;
            this.simpleImage1.Size = new System.Drawing.Size(128, 128);
            this.simpleImage1.TabIndex = 58;
            // 
            // Form_About
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(507, 234);
            this.Controls.Add(this.Lab_Information);
            this.Controls.Add(this.Lab_SoftName);
            this.Controls.Add(this.Lab_Version);
            this.Controls.Add(this.Lab_WebSite);
            this.Controls.Add(this.simpleImage1);
            this.Controls.Add(this.Lab_Copyright);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_About";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "A propos de l\'agent de ";
            this.Load += new System.EventHandler(this.Dlg_Load);
            this.Activated += new System.EventHandler(this.Dlg_Activated);
            this.panel1.ResumeLayout(false);
            this.ContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    public class Dialog
    {
        public class Form_About
        {
            public static bool Show()
            {
                bool bResult = false;
                // The full name is needed because the nested class here has the same name as the
                // form.
                AgentPim.Form_About dlg = new AgentPim.Form_About ();

                // Closing the form with the title-bar button gives Cancel, so Show returns false.
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    bResult = true;
                }
                // A form shown with ShowDialog is only hidden when it closes, so it must be
                // disposed here.
                dlg.Dispose();
                return bResult;
            }
        }
    }
}
