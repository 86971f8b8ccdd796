/*
 * A Windows Forms user control that collects three PNG file paths, for the upper banner, the lower
 * banner and the small-window upper banner, and exposes them as string properties backed directly
 * by text boxes. The constructor builds the controls first, then replaces their designer texts
 * with strings from a resource manager and attaches matching help and tooltip text to each box.
 * Each of the three Browse buttons opens a PNG-filtered file dialog and, unless nothing was
 * chosen, writes the path into its own box. Item is a small name/value pair whose display text is
 * its Name.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using BrandingTool.Class;
using System.Reflection;

namespace BrandingTool
{
    /// <summary>
    /// Pairs a display name with a value; ToString returns Name, so a list control showing an Item
    /// displays only the name.
    /// </summary>
    public class Item
    {
        public string Name;
        public string Value;
        public Item( string name, string value)
        {
            Name = name;
            Value = value;
        }
        public override string ToString()
        {
            return Name;
        }
    }
    public class BitmapCustomization : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Read from the assembly that contains Form1 and used only in the constructor for
        /// localized texts.
        /// </summary>
        private ResourceManager resMgr;
        #region inner workings
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpBitmaps;
        private System.Windows.Forms.Label lblSACToolUpperBanner;
        private System.Windows.Forms.Label lblSACSmallWinUpperBanner;
        private System.Windows.Forms.Label lblSACToolLowerBanner;
        private System.Windows.Forms.Button btnBrowse1;
        private System.Windows.Forms.TextBox txtSacLogo;
        private System.Windows.Forms.TextBox txtLowerBanner;
        private System.Windows.Forms.TextBox txtUpperBanner;
        private System.Windows.Forms.Button btnBrowse3;
        private System.Windows.Forms.Button btnBrowse2;
        private System.Windows.Forms.HelpProvider FShelpProvider;
        private ToolTip toolTip1;
        private Label label1;
        #endregion
        public BitmapCustomization()
        {
            InitializeComponent();
            // InitializeComponent must run first because every control field is null until it
            // does; the resource strings then overwrite designer defaults such as "Graphics".
            resMgr = new System.Resources.ResourceManager("BrandingTool.Resources.Resource1", System.Reflection.Assembly.GetAssembly(typeof(Form1)));
            grpBitmaps.Text = resMgr.GetString("listViewItem5Text");
            lblSACToolUpperBanner.Text = resMgr.GetString("lblSACToolUpperBannerText");
            // Enabling ShowHelp makes F1 on the box show the help string, and the same string is
            // set as the hover tooltip, so both show identical text.
            FShelpProvider.SetShowHelp(txtUpperBanner, true);
            FShelpProvider.SetHelpString(txtUpperBanner, resMgr.GetString("SACToolUpperBannerHelpText"));
            toolTip1.SetToolTip(this.txtUpperBanner, resMgr.GetString("SACToolUpperBannerHelpText"));

            lblSACToolLowerBanner.Text = resMgr.GetString("lblSACToolLowerBannerText");
            FShelpProvider.SetShowHelp(txtLowerBanner, true);
            FShelpProvider.SetHelpString(txtLowerBanner, resMgr.GetString("SACToolLowerBannerHelpText"));
            toolTip1.SetToolTip(this.txtLowerBanner, resMgr.GetString("SACToolLowerBannerHelpText"));


            // This third label pairs with the txtSacLogo box, which is filled by btnBrowse3.
            lblSACSmallWinUpperBanner.Text = resMgr.GetString("lblSACSmallWinUpperBannerText");
            FShelpProvider.SetShowHelp(txtSacLogo, true);
            FShelpProvider.SetHelpString(txtSacLogo, resMgr.GetString("SmallWindowUpperBannerHelpText"));
            toolTip1.SetToolTip(this.txtSacLogo, resMgr.GetString("SmallWindowUpperBannerHelpText"));
        }
        /// <summary>
        /// Reads and writes the box text unchecked, so callers get whatever was typed or chosen,
        /// possibly an empty string or a path to a missing file.
        /// </summary>
        public string m_PropSACToolUpperBanner
        {
            get
            {
                return this.txtUpperBanner.Text;
            }
            set
            {
                this.txtUpperBanner.Text = value;
            }
        }
        public string m_PropSACToolLowerBanner
        {
            get
            {
                return this.txtLowerBanner.Text;
            }
            set
            {
                this.txtLowerBanner.Text = value;
            }
        }
        public string m_PropSmallWinUpperBanner
        {
            get
            {
                return this.txtSacLogo.Text;
            }
            set
            {
                this.txtSacLogo.Text = value;
            }
        }
        /// <summary>
        /// The dialog result is not checked; an empty FileName is taken to mean no file was picked,
        /// and the early return leaves the box unchanged while finally still disposes the dialog.
        /// </summary>
        private void btnBrowse1_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            try
            {
                dlgOpen.Filter = "Bitmap files (*.png)|*.png";
                dlgOpen.Title = "Open";
                dlgOpen.ShowDialog();
                if (dlgOpen.FileName.Length == 0)
                {
                    return;
                }
                this.txtUpperBanner.Text = dlgOpen.FileName;
            }
            catch
            {
            }
            finally
            {
                if (dlgOpen != null)
                {
                    dlgOpen.Dispose();
                }

                // Forces a garbage collection after every dialog, whether a file was chosen or
                // not.
                GC.Collect();
            }
        }
        /// <summary>
        /// Same flow as btnBrowse1_Click, but the chosen path goes into the lower banner box.
        /// </summary>
        private void btnBrowse2_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();
            try
            {
                dlgOpen.Filter = "Bitmap files (*.png)|*.png";
                dlgOpen.Title = "Open";
                dlgOpen.ShowDialog();
                if (dlgOpen.FileName.Length == 0)
                {
                    return;
                }
                this.txtLowerBanner.Text = dlgOpen.FileName;
            }
            catch
            {
            }
            finally
            {
                if (dlgOpen != null)
                {
                    dlgOpen.Dispose();
                }

                GC.Collect();
            }

        }
        /// <summary>
        /// Same flow again, writing into txtSacLogo, the small-window upper banner box.
        /// </summary>
        private void btnBrowse3_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog dlgOpen = new OpenFileDialog();

            try
            {

                dlgOpen.Filter = "Bitmap files (*.png)|*.png";
                dlgOpen.Title = "Open";
                dlgOpen.ShowDialog();
                if (dlgOpen.FileName.Length == 0)
                {
                    return;
                }
                this.txtSacLogo.Text = dlgOpen.FileName;

            }


            catch
            {
                
            }
            finally
            {
                if (dlgOpen != null)
                {
                    dlgOpen.Dispose();
                }
                GC.Collect();
            }
        }
        /// <summary>
        /// toolTip1 was created with components as its container, so disposing components also
        /// releases the tooltip; the base call handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

        }

        /// <summary>
        /// Builds the layout with three rows at y of about 152, 194 and 236; layout is suspended
        /// while controls are added and resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BitmapCustomization));
            this.grpBitmaps = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnBrowse3 = new System.Windows.Forms.Button();
            this.btnBrowse2 = new System.Windows.Forms.Button();
            this.btnBrowse1 = new System.Windows.Forms.Button();
            this.txtSacLogo = new System.Windows.Forms.TextBox();
            this.txtLowerBanner = new System.Windows.Forms.TextBox();
            this.txtUpperBanner = new System.Windows.Forms.TextBox();
            this.lblSACSmallWinUpperBanner = new System.Windows.Forms.Label();
            this.lblSACToolLowerBanner = new System.Windows.Forms.Label();
            this.lblSACToolUpperBanner = new System.Windows.Forms.Label();
            this.FShelpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpBitmaps.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBitmaps
            // 
            this.grpBitmaps.Controls.Add(this.label1);
            this.grpBitmaps.Controls.Add(this.btnBrowse3);
            this.grpBitmaps.Controls.Add(this.btnBrowse2);
            this.grpBitmaps.Controls.Add(this.btnBrowse1);
            this.grpBitmaps.Controls.Add(this.txtSacLogo);
            this.grpBitmaps.Controls.Add(this.txtLowerBanner);
            this.grpBitmaps.Controls.Add(this.txtUpperBanner);
            this.grpBitmaps.Controls.Add(this.lblSACSmallWinUpperBanner);
            this.grpBitmaps.Controls.Add(this.lblSACToolLowerBanner);
            this.grpBitmaps.Controls.Add(this.lblSACToolUpperBanner);
            this.grpBitmaps.Location = new System.Drawing.Point(5, 3);
            this.grpBitmaps.Name = "grpBitmaps";
            this.grpBitmaps.Size = new System.Drawing.Size(660, 330);
            this.grpBitmaps.TabIndex = 0;
            this.grpBitmaps.TabStop = false;
            this.grpBitmaps.Text = "Graphics";
            // 
            // label1
            // 
            this.label1.AllowDrop = true;
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(48, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(559, 75);
            this.label1.TabIndex = 12;
            this.label1.Text = resources.GetString("label1.Text");
            // 
            // btnBrowse3
            // 
            this.btnBrowse3.Location = new System.Drawing.Point(539, 236);
            this.btnBrowse3.Name = "btnBrowse3";
            this.btnBrowse3.Size = new System.Drawing.Size(68, 20);
            this.btnBrowse3.TabIndex = 10;
            this.btnBrowse3.Text = "Browse";
            this.btnBrowse3.UseVisualStyleBackColor = true;
            this.btnBrowse3.Click += new System.EventHandler(this.btnBrowse3_Click);
            // 
            // btnBrowse2
            // 
            this.btnBrowse2.Location = new System.Drawing.Point(539, 194);
            this.btnBrowse2.Name = "btnBrowse2";
            this.btnBrowse2.Size = new System.Drawing.Size(68, 20);
            this.btnBrowse2.TabIndex = 9;
            this.btnBrowse2.Text = "Browse";
            this.btnBrowse2.UseVisualStyleBackColor = true;
            this.btnBrowse2.Click += new System.EventHandler(this.btnBrowse2_Click);
            // 
            // btnBrowse1
            // 
            this.btnBrowse1.Location = new System.Drawing.Point(539, 152);
            this.btnBrowse1.Name = "btnBrowse1";
            this.btnBrowse1.Size = new System.Drawing.Size(68, 20);
            this.btnBrowse1.TabIndex = 8;
            this.btnBrowse1.Text = "Browse";
            this.btnBrowse1.UseVisualStyleBackColor = true;
            this.btnBrowse1.Click += new System.EventHandler(this.btnBrowse1_Click);
            // 
            // txtSacLogo
            // 
            this.txtSacLogo.Location = new System.Drawing.Point(246, 233);
            this.txtSacLogo.Name = "txtSacLogo";
            this.txtSacLogo.Size = new System.Drawing.Size(278, 20);
            this.txtSacLogo.TabIndex = 6;
            // 
            // txtLowerBanner
            // 
            this.txtLowerBanner.Location = new System.Drawing.Point(246, 191);
            this.txtLowerBanner.Name = "txtLowerBanner";
            this.txtLowerBanner.Size = new System.Drawing.Size(278, 20);
            this.txtLowerBanner.TabIndex = 5;
            // 
            // txtUpperBanner
            // 
            this.txtUpperBanner.Location = new System.Drawing.Point(246, 152);
            this.txtUpperBanner.Name = "txtUpperBanner";
            this.txtUpperBanner.Size = new System.Drawing.Size(278, 20);
            this.txtUpperBanner.TabIndex = 4;
            // 
            // lblSACSmallWinUpperBanner
            // 
            this.lblSACSmallWinUpperBanner.AutoSize = true;
            this.lblSACSmallWinUpperBanner.Location = new System.Drawing.Point(45, 233);
            this.lblSACSmallWinUpperBanner.Name = "lblSACSmallWinUpperBanner";
            this.lblSACSmallWinUpperBanner.Size = new System.Drawing.Size(181, 13);
            this.lblSACSmallWinUpperBanner.TabIndex = 2;
            this.lblSACSmallWinUpperBanner.Text = "Upper banner for small SAC windows";
            // 
            // lblSACToolLowerBanner
            // 
            this.lblSACToolLowerBanner.AutoSize = true;
            this.lblSACToolLowerBanner.Location = new System.Drawing.Point(45, 194);
            this.lblSACToolLowerBanner.Name = "lblSACToolLowerBanner";
            this.lblSACToolLowerBanner.Size = new System.Drawing.Size(140, 13);
            this.lblSACToolLowerBanner.TabIndex = 1;
            this.lblSACToolLowerBanner.Text = "Lower banner for SAC Tools";
            // 
            // lblSACToolUpperBanner
            // 
            this.lblSACToolUpperBanner.AutoSize = true;
            this.lblSACToolUpperBanner.Location = new System.Drawing.Point(45, 152);
            this.lblSACToolUpperBanner.Name = "lblSACToolUpperBanner";
            this.lblSACToolUpperBanner.Size = new System.Drawing.Size(140, 13);
            this.lblSACToolUpperBanner.TabIndex = 0;
            this.lblSACToolUpperBanner.Text = "Upper banner for SAC Tools";
            // 
            // BitmapCustomization
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBitmaps);
            this.Name = "BitmapCustomization";
            this.Size = new System.Drawing.Size(684, 428);
            this.grpBitmaps.ResumeLayout(false);
            this.grpBitmaps.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
