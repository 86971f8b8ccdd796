namespace BrandingTool
{
    partial class SigningSettings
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
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnCertPath = new System.Windows.Forms.Button();
            this.txtCertPath = new System.Windows.Forms.TextBox();
            this.lblCertPath = new System.Windows.Forms.Label();
            this.grpSignMSI = new System.Windows.Forms.GroupBox();
            this.lblContainerName = new System.Windows.Forms.Label();
            this.lblProviderName = new System.Windows.Forms.Label();
            this.cmbSigningMethods = new System.Windows.Forms.ComboBox();
            this.cmbContainers = new System.Windows.Forms.ComboBox();
            this.cmbProviders = new System.Windows.Forms.ComboBox();
            this.chkSignMSI = new System.Windows.Forms.CheckBox();
            this.lblSignMethod = new System.Windows.Forms.Label();
            this.SFhelpProvider = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.grpSignMSI.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCertPath
            // 
            this.btnCertPath.Enabled = false;
            this.btnCertPath.Location = new System.Drawing.Point(465, 115);
            this.btnCertPath.Name = "btnCertPath";
            this.btnCertPath.Size = new System.Drawing.Size(59, 20);
            this.btnCertPath.TabIndex = 5;
            this.btnCertPath.Text = "Browse";
            this.btnCertPath.UseVisualStyleBackColor = true;
            this.btnCertPath.Click += new System.EventHandler(this.btnCertPath_Click);
            // 
            // txtCertPath
            // 
            this.txtCertPath.Enabled = false;
            this.txtCertPath.Location = new System.Drawing.Point(149, 115);
            this.txtCertPath.Name = "txtCertPath";
            this.txtCertPath.Size = new System.Drawing.Size(303, 20);
            this.txtCertPath.TabIndex = 4;
            // 
            // lblCertPath
            // 
            this.lblCertPath.AutoSize = true;
            this.lblCertPath.Enabled = false;
            this.lblCertPath.Location = new System.Drawing.Point(42, 115);
            this.lblCertPath.Name = "lblCertPath";
            this.lblCertPath.Size = new System.Drawing.Size(79, 13);
            this.lblCertPath.TabIndex = 3;
            this.lblCertPath.Text = "Certificate Path";
            // 
            // grpSignMSI
            // 
            this.grpSignMSI.Controls.Add(this.lblContainerName);
            this.grpSignMSI.Controls.Add(this.lblProviderName);
            this.grpSignMSI.Controls.Add(this.cmbSigningMethods);
            this.grpSignMSI.Controls.Add(this.cmbContainers);
            this.grpSignMSI.Controls.Add(this.cmbProviders);
            this.grpSignMSI.Controls.Add(this.chkSignMSI);
            this.grpSignMSI.Controls.Add(this.btnCertPath);
            this.grpSignMSI.Controls.Add(this.txtCertPath);
            this.grpSignMSI.Controls.Add(this.lblCertPath);
            this.grpSignMSI.Controls.Add(this.lblSignMethod);
            this.grpSignMSI.Location = new System.Drawing.Point(5, 3);
            this.grpSignMSI.Name = "grpSignMSI";
            this.grpSignMSI.Size = new System.Drawing.Size(660, 330);
            this.grpSignMSI.TabIndex = 0;
            this.grpSignMSI.TabStop = false;
            this.grpSignMSI.Text = "MSI Signing";
            // 
            // lblContainerName
            // 
            this.lblContainerName.AutoSize = true;
            this.lblContainerName.Enabled = false;
            this.lblContainerName.Location = new System.Drawing.Point(42, 183);
            this.lblContainerName.Name = "lblContainerName";
            this.lblContainerName.Size = new System.Drawing.Size(104, 13);
            this.lblContainerName.TabIndex = 8;
            this.lblContainerName.Text = "Key Container Name";
            // 
            // lblProviderName
            // 
            this.lblProviderName.AutoSize = true;
            this.lblProviderName.Enabled = false;
            this.lblProviderName.Location = new System.Drawing.Point(42, 149);
            this.lblProviderName.Name = "lblProviderName";
            this.lblProviderName.Size = new System.Drawing.Size(77, 13);
            this.lblProviderName.TabIndex = 6;
            this.lblProviderName.Text = "Provider Name";
            // 
            // cmbSigningMethods
            // 
            this.cmbSigningMethods.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSigningMethods.Enabled = false;
            this.cmbSigningMethods.FormattingEnabled = true;
            this.cmbSigningMethods.Items.AddRange(new object[] {
            "PFX or P12 file",
            "Smartcard",
            "HSM using certificate file",
            "HSM using certificate store"});
            this.cmbSigningMethods.Location = new System.Drawing.Point(149, 76);
            this.cmbSigningMethods.Name = "cmbSigningMethods";
            this.cmbSigningMethods.Size = new System.Drawing.Size(303, 21);
            this.cmbSigningMethods.TabIndex = 2;
            this.cmbSigningMethods.SelectedIndexChanged += new System.EventHandler(this.cmbSigningMethods_SelectedIndexChanged);
            // 
            // cmbContainers
            // 
            this.cmbContainers.AllowDrop = true;
            this.cmbContainers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbContainers.Enabled = false;
            this.cmbContainers.FormattingEnabled = true;
            this.cmbContainers.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cmbContainers.Location = new System.Drawing.Point(149, 183);
            this.cmbContainers.Name = "cmbContainers";
            this.cmbContainers.Size = new System.Drawing.Size(303, 21);
            this.cmbContainers.TabIndex = 9;
            this.cmbContainers.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbContainers_DrawItem);
            this.cmbContainers.SelectedIndexChanged += new System.EventHandler(this.cmbContainers_SelectedIndexChanged);
            // 
            // cmbProviders
            // 
            this.cmbProviders.AllowDrop = true;
            this.cmbProviders.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbProviders.Enabled = false;
            this.cmbProviders.FormattingEnabled = true;
            this.cmbProviders.ImeMode = System.Windows.Forms.ImeMode.On;
            this.cmbProviders.Location = new System.Drawing.Point(149, 149);
            this.cmbProviders.Name = "cmbProviders";
            this.cmbProviders.Size = new System.Drawing.Size(303, 21);
            this.cmbProviders.TabIndex = 7;
            this.cmbProviders.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbProviders_DrawItem);
            this.cmbProviders.SelectedIndexChanged += new System.EventHandler(this.cmbProviders_SelectedIndexChanged);
            // 
            // chkSignMSI
            // 
            this.chkSignMSI.AutoSize = true;
            this.chkSignMSI.Location = new System.Drawing.Point(45, 37);
            this.chkSignMSI.Name = "chkSignMSI";
            this.chkSignMSI.Size = new System.Drawing.Size(69, 17);
            this.chkSignMSI.TabIndex = 0;
            this.chkSignMSI.Text = "Sign MSI";
            this.chkSignMSI.UseVisualStyleBackColor = true;
            this.chkSignMSI.CheckStateChanged += new System.EventHandler(this.chkSignMSI_CheckStateChanged);
            // 
            // lblSignMethod
            // 
            this.lblSignMethod.Enabled = false;
            this.lblSignMethod.Location = new System.Drawing.Point(42, 76);
            this.lblSignMethod.Name = "lblSignMethod";
            this.lblSignMethod.Size = new System.Drawing.Size(84, 18);
            this.lblSignMethod.TabIndex = 1;
            this.lblSignMethod.Text = "Signing Method";
            // 
            // SigningSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpSignMSI);
            this.Name = "SigningSettings";
            this.Size = new System.Drawing.Size(684, 428);
            this.Load += new System.EventHandler(this.SigningSettings_Load);
            this.grpSignMSI.ResumeLayout(false);
            this.grpSignMSI.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnCertPath;
        private System.Windows.Forms.TextBox txtCertPath;
        private System.Windows.Forms.Label lblCertPath;
        private System.Windows.Forms.GroupBox grpSignMSI;
        private System.Windows.Forms.Label lblSignMethod;
        private System.Windows.Forms.CheckBox chkSignMSI;
        private System.Windows.Forms.HelpProvider SFhelpProvider;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ComboBox cmbContainers;
        private System.Windows.Forms.ComboBox cmbProviders;
        private System.Windows.Forms.ComboBox cmbSigningMethods;
        private System.Windows.Forms.Label lblContainerName;
        private System.Windows.Forms.Label lblProviderName;
    }
}
