/*
 * A user control that collects general branding settings (product name, license string,
 * destination folder, support URL and language) and exposes each as a string property that reads
 * or writes its control. The constructor builds the controls and replaces label, tooltip and help
 * texts with strings from the resource file. It shows the license controls only when a registry
 * value turns them on. The license text can be typed or loaded from a .lic file, whose bytes are
 * decoded as ASCII into the license box.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Resources;

using System.ComponentModel;
using System.Drawing;

using System.IO;
using Microsoft.Win32;

namespace BrandingTool
{
    public class GenSettings : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Reads strings from the Resource1 resource set in the assembly that holds Form1; the
        /// constructor and the load handler's error message both use it.
        /// </summary>
        private System.Resources.ResourceManager resMgr;
        private System.ComponentModel.IContainer components;
        private TextBox txtLicenseString;
        private TextBox txtProdName;
        private Label lblURL;
        private GroupBox gpGenSetting;
        private TextBox txtURL;
        private Label lblLicenseString;
        private Label lblDestinationfolder;
        private Label lblProdName;
        private HelpProvider GShelpProvider;
        private Button btnloadfromFile;
        private ComboBox cmbDestinationDir;
        private ToolTip toolTip1;
        private Label lblLanguage;
        private ComboBox cmbLanguage;
        public GenSettings()
        {
            InitializeComponent();

            // This must run after InitializeComponent, because the texts set below overwrite
            // defaults on controls that InitializeComponent creates.
            resMgr = new ResourceManager("BrandingTool.Resources.Resource1",
                Assembly.GetAssembly(typeof(Form1)));
                
            lblProdName.Text = resMgr.GetString("ProdNameLblText");

            // Each input gets the same resource text as its F1 help string and as its tooltip.
            GShelpProvider.SetShowHelp(txtProdName, true);
            GShelpProvider.SetHelpString(txtProdName, resMgr.GetString("ProdNameHelpText"));
            toolTip1.SetToolTip(txtProdName, resMgr.GetString("ProdNameHelpText"));
            
            lblLicenseString.Text = resMgr.GetString("LicenseStringLblText");

            GShelpProvider.SetShowHelp(txtLicenseString, true);
            GShelpProvider.SetHelpString(txtLicenseString, resMgr.GetString("LicenseStringHelpText"));
            toolTip1.SetToolTip(txtLicenseString, resMgr.GetString("LicenseStringHelpText"));
            
            lblDestinationfolder.Text = resMgr.GetString("DestinationfolderLblText");

            GShelpProvider.SetShowHelp(cmbDestinationDir, true);
            GShelpProvider.SetHelpString(cmbDestinationDir, resMgr.GetString("DestinationfolderHelpText"));
            toolTip1.SetToolTip(cmbDestinationDir, resMgr.GetString("DestinationfolderHelpText"));

            lblURL.Text = resMgr.GetString("URLLblText");

            GShelpProvider.SetShowHelp(txtURL, true);
            GShelpProvider.SetHelpString(txtURL, resMgr.GetString("URLHelpText"));
            toolTip1.SetToolTip(txtURL, resMgr.GetString("URLHelpText"));
            
            btnloadfromFile.Text = resMgr.GetString("LoadfromFileBtnCaption");

            gpGenSetting.Text = resMgr.GetString("GenSettingsPanelCaption");

            bool bFlag = false;

            // The key is opened with false and the 32-bit view option; when this yields null,
            // bFlag stays false and the license controls are hidden.
            Microsoft.Win32.RegistryKey rKey = Crypto._openSubKey(Registry.LocalMachine
                    , @"SOFTWARE\NorriTor\Authentication\SACAdmin"
                    , false
                    , Crypto.RegWow64Options.KEY_WOW64_32KEY);
            
    
            if (rKey != null)
            {
                try
                {
                    // A DWORD of 1 converts to true and 0 to false; a string must read "True" or
                    // "False", otherwise the FormatException is caught and the flag stays false.
                    bFlag = Convert.ToBoolean(rKey.GetValue("SupportLicense"));
                }
                catch
                {
                    bFlag = false;
                }
            }

            if (rKey != null)
                rKey.Close();

            if (bFlag)
            {
                btnloadfromFile.Show();
                txtLicenseString.Show();
                lblLicenseString.Show();
            }
            else
            {
                btnloadfromFile.Hide();
                txtLicenseString.Hide();
                lblLicenseString.Hide();
            }

            // With DropDownList style, setting Text selects the matching "English" item;
            // m_propLanguageChanged compares against this same default.
            cmbLanguage.Text = "English";

        }


        #region User defined Properties
        public string m_propProductName
        {
            get
            {
                return txtProdName.Text;
            }
            set
            {
                txtProdName.Text = value;
            }
        }

        public string m_propLicenseString
        {
            get
            {
                return txtLicenseString.Text;
            }
            set
            {
                txtLicenseString.Text = value;
            }
        }

        public string m_propDestinationFolder
        {
            get
            {
                return cmbDestinationDir.Text;
            }
            set
            {
                cmbDestinationDir.Text = value;
            }
        }

        public string m_propURL
        {
            get
            {
                return txtURL.Text;
            }
            set
            {
                txtURL.Text = value;
            }
        }

        public string m_propLanguage
        {
            get
            {
                return cmbLanguage.Text;
            }
            set
            {
                cmbLanguage.Text = value;
            }
        }

        public bool m_propLanguageChanged
        {
            get
            {
                // Any text other than exactly "English" counts as changed, so "French" returns
                // true.
                if (cmbLanguage.Text.CompareTo("English") == 0) { return false; }
                return true;
            }
        }
        
        #endregion

        /// <summary>
        /// Lets the user pick a .lic file and loads its whole content into the license box; if any
        /// step throws, the exception is caught and the box keeps its previous text.
        /// </summary>
        private void btnloadfromFile_Click(object sender, EventArgs e)
        {
            OpenFileDialog fdLicFileDlg = new OpenFileDialog();

            System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding();
            String filename = "";

            byte[] bContent;
            FileStream fs = null;

            int iLen = 0;
            int ibtRead;
            int iCount = 0;

            String str;
            String securStr;

            try{

            fdLicFileDlg.Filter = "License files (*.lic)|*.lic";
            fdLicFileDlg.Title = "Open License File";

            String dirName = Directory.GetCurrentDirectory();

            fdLicFileDlg.InitialDirectory = dirName;

            fdLicFileDlg.ShowDialog();

            // Cancelling the dialog leaves FileName empty, so nothing is loaded.
            if (fdLicFileDlg.FileName.Length == 0) 
            {
                return;
            }

            filename = fdLicFileDlg.FileName;

            // The extension check ignores case: for C:\keys\site.Lic the substring from the last
            // dot is ".Lic", which upper-cases to ".LIC".
            int iLocation = filename.LastIndexOf(".");
            String strPath = filename.Substring(iLocation, filename.Length - iLocation);

            if (strPath.ToUpper() != ".LIC")
            {
                MessageBox.Show(resMgr.GetString("strValidFile"), resMgr.GetString("strError"));
                return;
            }

            fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
            iLen = (int)fs.Length;
            bContent = new byte[iLen];

            // Read may return fewer bytes than requested, so the loop advances iCount until Read
            // returns 0; a 10-byte file read as 6 then 4 bytes ends with iCount at 10.
            while ((ibtRead = fs.Read(bContent, iCount, iLen - iCount)) > 0)
                iCount += ibtRead;
            str = "";

            for (int i = 0; i < bContent.Length; i++)
            {
                str += bContent[i].ToString();
            }

            // ASCII decoding turns any byte above 127 into '?', so only 7-bit characters come
            // through unchanged.
            securStr = enc.GetString(bContent);
            txtLicenseString.Text = securStr;
            }
            catch{}
            finally
            {
                // This runs on every exit path, including the early returns, and releases the
                // dialog and the stream whether or not the read succeeded.
                if (fdLicFileDlg != null)
                    fdLicFileDlg.Dispose();

                if (enc != null)
                    enc = null;

                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }

                GC.Collect();
            }
            
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        /// 

        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes toolTip1, which was created with that container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.txtLicenseString = new System.Windows.Forms.TextBox();
            this.txtProdName = new System.Windows.Forms.TextBox();
            this.lblURL = new System.Windows.Forms.Label();
            this.gpGenSetting = new System.Windows.Forms.GroupBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.cmbDestinationDir = new System.Windows.Forms.ComboBox();
            this.btnloadfromFile = new System.Windows.Forms.Button();
            this.txtURL = new System.Windows.Forms.TextBox();
            this.lblLicenseString = new System.Windows.Forms.Label();
            this.lblDestinationfolder = new System.Windows.Forms.Label();
            this.lblProdName = new System.Windows.Forms.Label();
            this.GShelpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.gpGenSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLicenseString
            // 
            this.txtLicenseString.BackColor = System.Drawing.SystemColors.Window;
            this.txtLicenseString.Location = new System.Drawing.Point(149, 239);
            this.txtLicenseString.Multiline = true;
            this.txtLicenseString.Name = "txtLicenseString";
            this.txtLicenseString.Size = new System.Drawing.Size(266, 127);
            this.txtLicenseString.TabIndex = 8;
            // 
            // txtProdName
            // 
            this.txtProdName.Location = new System.Drawing.Point(149, 40);
            this.txtProdName.MaxLength = 255;
            this.txtProdName.Name = "txtProdName";
            this.txtProdName.Size = new System.Drawing.Size(266, 20);
            this.txtProdName.TabIndex = 2;
            // 
            // lblURL
            // 
            this.lblURL.AutoSize = true;
            this.lblURL.Location = new System.Drawing.Point(45, 134);
            this.lblURL.Name = "lblURL";
            this.lblURL.Size = new System.Drawing.Size(69, 13);
            this.lblURL.TabIndex = 5;
            this.lblURL.Text = "Support URL";
            // 
            // gpGenSetting
            // 
            this.gpGenSetting.Controls.Add(this.lblLanguage);
            this.gpGenSetting.Controls.Add(this.cmbLanguage);
            this.gpGenSetting.Controls.Add(this.cmbDestinationDir);
            this.gpGenSetting.Controls.Add(this.btnloadfromFile);
            this.gpGenSetting.Controls.Add(this.txtURL);
            this.gpGenSetting.Controls.Add(this.txtLicenseString);
            this.gpGenSetting.Controls.Add(this.txtProdName);
            this.gpGenSetting.Controls.Add(this.lblURL);
            this.gpGenSetting.Controls.Add(this.lblLicenseString);
            this.gpGenSetting.Controls.Add(this.lblDestinationfolder);
            this.gpGenSetting.Controls.Add(this.lblProdName);
            this.gpGenSetting.Location = new System.Drawing.Point(5, 3);
            this.gpGenSetting.Name = "gpGenSetting";
            this.gpGenSetting.Size = new System.Drawing.Size(660, 384);
            this.gpGenSetting.TabIndex = 0;
            this.gpGenSetting.TabStop = false;
            this.gpGenSetting.Text = "General Settings";
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(45, 183);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(55, 13);
            this.lblLanguage.TabIndex = 10;
            this.lblLanguage.Text = "Language";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.AllowDrop = true;
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.FormattingEnabled = true;
            this.cmbLanguage.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cmbLanguage.Items.AddRange(new object[] {
            "Chinese",
            "English",
            "French",
            "French (Canada)",
            "German",
            "Italian",
            "Japanese",
            "Korean",
            "Polish",
            "Portuguese",
            "Russian",
            "Spanish",
            "Thai",
            "Czech",
            "Romanian",
            "Hungarian",
            "Vietnamese",
            "Lithuanian",
            "Traditional Chinese",
            "Turkish",
            "Slovak",
            "Slovenian",
            "Serbian",
            "Croatian",
            "Bulgarian",
            "Swedish"});
            this.cmbLanguage.Location = new System.Drawing.Point(149, 183);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(266, 21);
            this.cmbLanguage.TabIndex = 11;
            // 
            // cmbDestinationDir
            // 
            this.cmbDestinationDir.AllowDrop = true;
            this.cmbDestinationDir.DisplayMember = "none";
            this.cmbDestinationDir.FormattingEnabled = true;
            this.cmbDestinationDir.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cmbDestinationDir.Items.AddRange(new object[] {
            "[ProgramFilesFolder]NorriTor\\Authentication",
            "[ProgramFilesFolder]",
            "[ProgramFilesFolder]Common",
            "[SystemFolder]",
            "[WindowsFolder]Profiles\\Desktop",
            "[WindowsFolder]Profiles\\Local Settings\\Application Data",
            "[WindowsFolder]Temp"});
            this.cmbDestinationDir.Location = new System.Drawing.Point(149, 87);
            this.cmbDestinationDir.Name = "cmbDestinationDir";
            this.cmbDestinationDir.Size = new System.Drawing.Size(266, 21);
            this.cmbDestinationDir.TabIndex = 4;
            this.cmbDestinationDir.Text = "[ProgramFilesFolder]NorriTor\\Authentication";
            // 
            // btnloadfromFile
            // 
            this.btnloadfromFile.Location = new System.Drawing.Point(433, 239);
            this.btnloadfromFile.Name = "btnloadfromFile";
            this.btnloadfromFile.Size = new System.Drawing.Size(84, 22);
            this.btnloadfromFile.TabIndex = 8;
            this.btnloadfromFile.Text = "Load from File";
            this.btnloadfromFile.UseVisualStyleBackColor = true;
            this.btnloadfromFile.Click += new System.EventHandler(this.btnloadfromFile_Click);
            // 
            // txtURL
            // 
            this.txtURL.Location = new System.Drawing.Point(149, 135);
            this.txtURL.Name = "txtURL";
            this.txtURL.Size = new System.Drawing.Size(266, 20);
            this.txtURL.TabIndex = 6;
            // 
            // lblLicenseString
            // 
            this.lblLicenseString.AutoSize = true;
            this.lblLicenseString.Location = new System.Drawing.Point(45, 239);
            this.lblLicenseString.Name = "lblLicenseString";
            this.lblLicenseString.Size = new System.Drawing.Size(74, 13);
            this.lblLicenseString.TabIndex = 7;
            this.lblLicenseString.Text = "License String";
            // 
            // lblDestinationfolder
            // 
            this.lblDestinationfolder.AutoSize = true;
            this.lblDestinationfolder.Location = new System.Drawing.Point(45, 87);
            this.lblDestinationfolder.Name = "lblDestinationfolder";
            this.lblDestinationfolder.Size = new System.Drawing.Size(92, 13);
            this.lblDestinationfolder.TabIndex = 3;
            this.lblDestinationfolder.Text = "Destination Folder";
            // 
            // lblProdName
            // 
            this.lblProdName.AutoSize = true;
            this.lblProdName.Location = new System.Drawing.Point(45, 40);
            this.lblProdName.Name = "lblProdName";
            this.lblProdName.Size = new System.Drawing.Size(75, 13);
            this.lblProdName.TabIndex = 0;
            this.lblProdName.Text = "Product Name";
            // 
            // GenSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gpGenSetting);
            this.Name = "GenSettings";
            this.Size = new System.Drawing.Size(673, 396);
            this.gpGenSetting.ResumeLayout(false);
            this.gpGenSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
