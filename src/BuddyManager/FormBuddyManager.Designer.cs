namespace com.talnelin.MotorBuddy.BuddyManager
{
    partial class FormBuddyManager
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            if (disposing)
            {
                System.Environment.Exit(0);
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBuddyManager));
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.disableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.lblConnBuddy = new System.Windows.Forms.Label();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenudisableToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenulanguageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenuenglishToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenutradchinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenusimpchinToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenuportugueseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenudetectdeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuhelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenuonlinehelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenuupdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenuhomepageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolmenuregistrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.toolmenuaboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip.SuspendLayout();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyIcon
            // 
            this.notifyIcon.ContextMenuStrip = this.contextMenuStrip;
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "i-Buddy Manager";
            this.notifyIcon.Visible = true;
            this.notifyIcon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon_MouseDoubleClick);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuOpen,
            this.disableToolStripMenuItem,
            this.toolStripMenuExit});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(178, 70);
            // 
            // toolStripMenuOpen
            // 
            this.toolStripMenuOpen.Name = "toolStripMenuOpen";
            this.toolStripMenuOpen.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuOpen.Text = "toolmenu_open";
            this.toolStripMenuOpen.Click += new System.EventHandler(this.toolStripMenuOpen_Click);
            // 
            // disableToolStripMenuItem
            // 
            this.disableToolStripMenuItem.Name = "disableToolStripMenuItem";
            this.disableToolStripMenuItem.Size = new System.Drawing.Size(177, 22);
            this.disableToolStripMenuItem.Text = "toolmenu_disable";
            this.disableToolStripMenuItem.Click += new System.EventHandler(this.toolmenudisableToolStripMenuItem_Click);
            // 
            // toolStripMenuExit
            // 
            this.toolStripMenuExit.Name = "toolStripMenuExit";
            this.toolStripMenuExit.Size = new System.Drawing.Size(177, 22);
            this.toolStripMenuExit.Text = "toolmenu_exit";
            this.toolStripMenuExit.Click += new System.EventHandler(this.toolStripMenuExit_Click);
            // 
            // lblConnBuddy
            // 
            this.lblConnBuddy.AutoSize = true;
            this.lblConnBuddy.Location = new System.Drawing.Point(9, 27);
            this.lblConnBuddy.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblConnBuddy.Name = "lblConnBuddy";
            this.lblConnBuddy.Size = new System.Drawing.Size(88, 12);
            this.lblConnBuddy.TabIndex = 1;
            this.lblConnBuddy.Text = "i-Buddy Manager";
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem,
            this.settingToolStripMenuItem,
            this.menuhelpToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Padding = new System.Windows.Forms.Padding(4, 2, 0, 2);
            this.menuStrip.Size = new System.Drawing.Size(239, 24);
            this.menuStrip.TabIndex = 5;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuToolStripMenuItem
            // 
            this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
            this.menuToolStripMenuItem.Size = new System.Drawing.Size(89, 20);
            this.menuToolStripMenuItem.Text = "menu_menu";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(156, 22);
            this.exitToolStripMenuItem.Text = "toolmenu_exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.toolStripMenuExit_Click);
            // 
            // settingToolStripMenuItem
            // 
            this.settingToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolmenudisableToolStripMenuItem,
            this.toolmenulanguageToolStripMenuItem,
            this.toolmenudetectdeviceToolStripMenuItem});
            this.settingToolStripMenuItem.Name = "settingToolStripMenuItem";
            this.settingToolStripMenuItem.Size = new System.Drawing.Size(95, 20);
            this.settingToolStripMenuItem.Text = "menu_setting";
            // 
            // toolmenudisableToolStripMenuItem
            // 
            this.toolmenudisableToolStripMenuItem.Name = "toolmenudisableToolStripMenuItem";
            this.toolmenudisableToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.toolmenudisableToolStripMenuItem.Text = "toolmenu_disable";
            this.toolmenudisableToolStripMenuItem.Click += new System.EventHandler(this.toolmenudisableToolStripMenuItem_Click);
            // 
            // toolmenulanguageToolStripMenuItem
            // 
            this.toolmenulanguageToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolmenuenglishToolStripMenuItem,
            this.toolmenutradchinToolStripMenuItem,
            this.toolmenusimpchinToolStripMenuItem,
            this.toolmenuportugueseToolStripMenuItem});
            this.toolmenulanguageToolStripMenuItem.Name = "toolmenulanguageToolStripMenuItem";
            this.toolmenulanguageToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.toolmenulanguageToolStripMenuItem.Text = "toolmenu_language";
            // 
            // toolmenuenglishToolStripMenuItem
            // 
            this.toolmenuenglishToolStripMenuItem.Name = "toolmenuenglishToolStripMenuItem";
            this.toolmenuenglishToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.toolmenuenglishToolStripMenuItem.Text = "toolmenu_english";
            this.toolmenuenglishToolStripMenuItem.Click += new System.EventHandler(this.toolmenuenglishToolStripMenuItem_Click);
            // 
            // toolmenutradchinToolStripMenuItem
            // 
            this.toolmenutradchinToolStripMenuItem.Name = "toolmenutradchinToolStripMenuItem";
            this.toolmenutradchinToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.toolmenutradchinToolStripMenuItem.Text = "toolmenu_tradchin";
            this.toolmenutradchinToolStripMenuItem.Visible = false;
            this.toolmenutradchinToolStripMenuItem.Click += new System.EventHandler(this.toolmenutradchinToolStripMenuItem_Click);
            // 
            // toolmenusimpchinToolStripMenuItem
            // 
            this.toolmenusimpchinToolStripMenuItem.Name = "toolmenusimpchinToolStripMenuItem";
            this.toolmenusimpchinToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.toolmenusimpchinToolStripMenuItem.Text = "toolmenu_simpchin";
            this.toolmenusimpchinToolStripMenuItem.Visible = false;
            this.toolmenusimpchinToolStripMenuItem.Click += new System.EventHandler(this.toolmenusimpchinToolStripMenuItem_Click);
            // 
            // toolmenuportugueseToolStripMenuItem
            // 
            this.toolmenuportugueseToolStripMenuItem.Name = "toolmenuportugueseToolStripMenuItem";
            this.toolmenuportugueseToolStripMenuItem.Size = new System.Drawing.Size(201, 22);
            this.toolmenuportugueseToolStripMenuItem.Text = "toolmenu_portuguese";
            this.toolmenuportugueseToolStripMenuItem.Click += new System.EventHandler(this.toolmenuportugueseToolStripMenuItem_Click);
            // 
            // toolmenudetectdeviceToolStripMenuItem
            // 
            this.toolmenudetectdeviceToolStripMenuItem.Name = "toolmenudetectdeviceToolStripMenuItem";
            this.toolmenudetectdeviceToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.toolmenudetectdeviceToolStripMenuItem.Text = "toolmenu_detectdevice";
            this.toolmenudetectdeviceToolStripMenuItem.Click += new System.EventHandler(this.toolmenudetectdeviceToolStripMenuItem_Click);
            // 
            // menuhelpToolStripMenuItem
            // 
            this.menuhelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolmenuonlinehelpToolStripMenuItem,
            this.toolmenuupdateToolStripMenuItem,
            this.toolmenuhomepageToolStripMenuItem,
            this.toolmenuregistrationToolStripMenuItem,
            this.toolStripSeparator,
            this.toolmenuaboutToolStripMenuItem});
            this.menuhelpToolStripMenuItem.Name = "menuhelpToolStripMenuItem";
            this.menuhelpToolStripMenuItem.Size = new System.Drawing.Size(82, 20);
            this.menuhelpToolStripMenuItem.Text = "menu_help";
            // 
            // toolmenuonlinehelpToolStripMenuItem
            // 
            this.toolmenuonlinehelpToolStripMenuItem.Name = "toolmenuonlinehelpToolStripMenuItem";
            this.toolmenuonlinehelpToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toolmenuonlinehelpToolStripMenuItem.Text = "toolmenu_onlinehelp";
            this.toolmenuonlinehelpToolStripMenuItem.Click += new System.EventHandler(this.toolmenuonlinehelpToolStripMenuItem_Click);
            // 
            // toolmenuupdateToolStripMenuItem
            // 
            this.toolmenuupdateToolStripMenuItem.Name = "toolmenuupdateToolStripMenuItem";
            this.toolmenuupdateToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toolmenuupdateToolStripMenuItem.Text = "toolmenu_update";
            this.toolmenuupdateToolStripMenuItem.Click += new System.EventHandler(this.toolmenuupdateToolStripMenuItem_Click);
            // 
            // toolmenuhomepageToolStripMenuItem
            // 
            this.toolmenuhomepageToolStripMenuItem.Name = "toolmenuhomepageToolStripMenuItem";
            this.toolmenuhomepageToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toolmenuhomepageToolStripMenuItem.Text = "toolmenu_homepage";
            this.toolmenuhomepageToolStripMenuItem.Click += new System.EventHandler(this.toolmenuhomepageToolStripMenuItem_Click);
            // 
            // toolmenuregistrationToolStripMenuItem
            // 
            this.toolmenuregistrationToolStripMenuItem.Name = "toolmenuregistrationToolStripMenuItem";
            this.toolmenuregistrationToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toolmenuregistrationToolStripMenuItem.Text = "toolmenu_registration";
            this.toolmenuregistrationToolStripMenuItem.Click += new System.EventHandler(this.toolmenuregistrationToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(197, 6);
            // 
            // toolmenuaboutToolStripMenuItem
            // 
            this.toolmenuaboutToolStripMenuItem.Name = "toolmenuaboutToolStripMenuItem";
            this.toolmenuaboutToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.toolmenuaboutToolStripMenuItem.Text = "toolmenu_about";
            this.toolmenuaboutToolStripMenuItem.Click += new System.EventHandler(this.toolmenuaboutToolStripMenuItem_Click);
            // 
            // FormBuddyManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(239, 438);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.lblConnBuddy);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.Name = "FormBuddyManager";
            this.ShowInTaskbar = false;
            this.Text = "i-Buddy Manager";
            this.Resize += new System.EventHandler(this.FormBuddyManager_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormBuddyManager_FormClosing);
            this.Load += new System.EventHandler(this.FormBuddyManager_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.NotifyIcon notifyIcon;
        private System.Windows.Forms.Label lblConnBuddy;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuOpen;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuExit;
        private System.Windows.Forms.ToolStripMenuItem disableToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem menuhelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenuaboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenudisableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenulanguageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenuenglishToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenutradchinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenusimpchinToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenuupdateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenudetectdeviceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenuhomepageToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenuonlinehelpToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem toolmenuregistrationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolmenuportugueseToolStripMenuItem;
        
    }
}
