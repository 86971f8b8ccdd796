namespace BrandingTool
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveProjectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.actionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.generateMSIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.typicalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.classicClientToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eTPKCS11ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minidriverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.pnlPages = new System.Windows.Forms.Panel();
            this.genSettings = new BrandingTool.GenSettings();
            this.features = new BrandingTool.Features();
            this.admSettings = new BrandingTool.ADMSettings();
            this.signingSettings = new BrandingTool.SigningSettings();
            this.bitmapCustomization = new BrandingTool.BitmapCustomization();
            this.menuStrip1.SuspendLayout();
            this.pnlPages.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.actionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(880, 24);
            this.menuStrip1.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newProjectToolStripMenuItem,
            this.openProjectToolStripMenuItem,
            this.saveProjectToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "&File";
            this.newProjectToolStripMenuItem.Name = "newProjectToolStripMenuItem";
            this.newProjectToolStripMenuItem.Click += new System.EventHandler(this.newProjectToolStripMenuItem_Click);
            this.openProjectToolStripMenuItem.Name = "openProjectToolStripMenuItem";
            this.openProjectToolStripMenuItem.Click += new System.EventHandler(this.openProjectToolStripMenuItem_Click);
            this.saveProjectToolStripMenuItem.Name = "saveProjectToolStripMenuItem";
            this.saveProjectToolStripMenuItem.Click += new System.EventHandler(this.saveProjectToolStripMenuItem_Click);
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // actionsToolStripMenuItem
            // 
            this.actionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.generateMSIToolStripMenuItem,
            new System.Windows.Forms.ToolStripSeparator(),
            this.typicalToolStripMenuItem,
            this.classicClientToolStripMenuItem,
            this.eTPKCS11ToolStripMenuItem,
            this.minidriverToolStripMenuItem});
            this.actionsToolStripMenuItem.Name = "actionsToolStripMenuItem";
            this.actionsToolStripMenuItem.Text = "&Actions";
            this.generateMSIToolStripMenuItem.Name = "generateMSIToolStripMenuItem";
            this.generateMSIToolStripMenuItem.Click += new System.EventHandler(this.generateMSIToolStripMenuItem_Click);
            this.typicalToolStripMenuItem.Name = "typicalToolStripMenuItem";
            this.typicalToolStripMenuItem.Tag = "TypicalProfile";
            this.typicalToolStripMenuItem.Text = "Typical";
            this.typicalToolStripMenuItem.Click += new System.EventHandler(this.profileToolStripMenuItem_Click);
            this.classicClientToolStripMenuItem.Name = "classicClientToolStripMenuItem";
            this.classicClientToolStripMenuItem.Tag = "ClassicProfile";
            this.classicClientToolStripMenuItem.Text = "Classic Client";
            this.classicClientToolStripMenuItem.Click += new System.EventHandler(this.profileToolStripMenuItem_Click);
            this.eTPKCS11ToolStripMenuItem.Name = "eTPKCS11ToolStripMenuItem";
            this.eTPKCS11ToolStripMenuItem.Tag = "eTPKCS11Profile";
            this.eTPKCS11ToolStripMenuItem.Text = "eToken PKCS#11";
            this.eTPKCS11ToolStripMenuItem.Click += new System.EventHandler(this.profileToolStripMenuItem_Click);
            this.minidriverToolStripMenuItem.Name = "minidriverToolStripMenuItem";
            this.minidriverToolStripMenuItem.Tag = "MinidriverProfile";
            this.minidriverToolStripMenuItem.Text = "Minidriver";
            this.minidriverToolStripMenuItem.Click += new System.EventHandler(this.profileToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Text = "&Help";
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // listView1
            // 
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(8, 32);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.ShowItemToolTips = true;
            this.listView1.Size = new System.Drawing.Size(180, 460);
            this.listView1.TabIndex = 1;
            this.listView1.View = System.Windows.Forms.View.List;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // pnlPages
            // 
            this.pnlPages.Controls.Add(this.genSettings);
            this.pnlPages.Controls.Add(this.features);
            this.pnlPages.Controls.Add(this.admSettings);
            this.pnlPages.Controls.Add(this.signingSettings);
            this.pnlPages.Controls.Add(this.bitmapCustomization);
            this.pnlPages.Location = new System.Drawing.Point(196, 28);
            this.pnlPages.Name = "pnlPages";
            this.pnlPages.Size = new System.Drawing.Size(684, 470);
            this.pnlPages.TabIndex = 2;
            this.genSettings.Location = new System.Drawing.Point(0, 0);
            this.features.Location = new System.Drawing.Point(0, 0);
            this.admSettings.Location = new System.Drawing.Point(0, 0);
            this.signingSettings.Location = new System.Drawing.Point(0, 0);
            this.bitmapCustomization.Location = new System.Drawing.Point(0, 0);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 502);
            this.Controls.Add(this.pnlPages);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.pnlPages.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveProjectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem actionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem generateMSIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem typicalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem classicClientToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eTPKCS11ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minidriverToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Panel pnlPages;
        internal GenSettings genSettings;
        internal Features features;
        internal ADMSettings admSettings;
        internal SigningSettings signingSettings;
        internal BitmapCustomization bitmapCustomization;
    }
}
